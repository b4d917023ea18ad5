using System;
using System.Collections.Generic;
using System.Linq;
using Mrx.Plugin;
using Xunit;

public class DrawMethodTest
{
    [Fact]
    public void DrawsTheTurnedAndMovedSolidWithItsXDataAndColour()
    {
        MainFormWithIterface.IDrawMethod method = new DrawMethod_ZSD_Y_WDK.DrawMethod_ZSD_Y_WDK();
        var (names, action) = method.DrawMethod();
        var d = new Dictionary<string, double>
        {
            ["DKH"] = 2, ["DKL"] = 10, ["DKW1"] = 8, ["DKW2"] = 2, ["DKW3"] = 3, ["P"] = 45, ["W"] = 1,
            ["a"] = 90, ["x"] = 100, ["y"] = 200, ["z"] = 30, ["北偏角"] = Math.PI / 2,
        };
        action(new Dictionary<string, string> { ["color"] = "#FF8000" }, d, new List<ulong>());

        // a = 90: the faces stand at y = ±5, x from 8 back to 3; P = 45 puts the bottom at z = -(x - Hc + Hc - W) = 1 - x, the top 2√2 higher.
        // Turned by 90° about Z, (x, y) becomes (-y, x); then moved by (100, 200, 30).
        double r = 2 * Math.Sqrt(2);
        var expected = new[] { 95.0, 105 }.SelectMany(x => new[] {
            new[] { x, 208, 23 + r }, new[] { x, 208, 23 }, new[] { x, 203, 28 }, new[] { x, 206, 25 + r } });
        Assert.Equal(new[] { "ZSD_Y_WDK" }, names);
        // A single object shows that both section outlines were deleted after the loft.
        var solid = Assert.Single(CCreateObject.Drawing).Value;
        // Points are compared within 1e-9 because the sines and cosines are not exact.
        Assert.Equal(expected, solid.Points.Select(p => new[] { p.X, p.Y, p.Z }), (e, a) => e.Zip(a, (u, v) => Math.Abs(u - v) < 1e-9).All(ok => ok));
        // The double 2 is stored as "2" by ToString.
        Assert.Equal("2", solid.XData["DKH"]);
        Assert.Equal((255, 128, 0), solid.Color);
    }
}
