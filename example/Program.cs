// Does the loading program's part: offers the draw method its parameters (key=value on the command line,
// numbers into d, the rest into s), calls its action and prints what the drawing then holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using Mrx.Plugin;

class Program
{
    static void Main(string[] args)
    {
        // Each argument is split at its first '=' only, so a value may itself contain '='.
        MainFormWithIterface.IDrawMethod method = new DrawMethod_ZSD_Y_WDK.DrawMethod_ZSD_Y_WDK();
        var (names, action) = method.DrawMethod();
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (string arg in args)
        {
            string[] kv = arg.Split(new[] { '=' }, 2);
            // Invariant culture makes "1.5" parse the same on every machine; any value that parses
            // as a number lands in d, and a key given twice keeps its last value.
            if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) d[kv[0]] = number;
            else s[kv[0]] = kv[1];
        }
        Console.WriteLine("Draw method: " + string.Join(", ", names));
        // The action reads its named keys from d and "color" from s.
        action(s, d, new List<ulong>());
        foreach (var o in CCreateObject.Drawing)
        {
            Console.WriteLine($"Object {o.Key}, colour {o.Value.Color}");
            o.Value.Points.ForEach(p => Console.WriteLine("  " + p));
            foreach (var x in o.Value.XData) Console.WriteLine($"  XData {x.Key} = {x.Value}");
        }
    }
}
