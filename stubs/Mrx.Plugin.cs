// Stand-in for the Mrx CAD's plug-in API (Mrx.Plugin), which is not here: an in-memory drawing keyed by
// the ids it hands out, holding each object's points (a lofted solid holds those of its sections), XData and colour.
using System;
using System.Collections.Generic;
using System.Linq;

// In the global namespace, so that it is not ambiguous with System.Drawing.Point.
public struct Point
{
    public double X, Y, Z;
    public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    public override string ToString() => $"({X}, {Y}, {Z})";
}

namespace Mrx.Plugin
{
    public class DrawnObject
    {
        public List<Point> Points;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (int R, int G, int B)? Color;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, DrawnObject> Drawing = new Dictionary<ulong, DrawnObject>();
        static ulong lastId;

        public static ulong CreatePline(ref Point first, int count, bool closed) => Add(Read(ref first, count));

        public static ulong LoftSolid(ref ulong firstId, int count) => Add(Read(ref firstId, count).SelectMany(id => Drawing[id].Points));

        public static void ObjectDelete(ulong id) => Drawing.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle) =>
            Map(id, p => new Point(p.X * Math.Cos(angle) - p.Y * Math.Sin(angle), p.X * Math.Sin(angle) + p.Y * Math.Cos(angle), p.Z));

        public static void ObjectMove(ulong id, Point from, Point to) =>
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));

        static ulong Add(IEnumerable<Point> points)
        {
            Drawing[++lastId] = new DrawnObject { Points = points.ToList() };
            return lastId;
        }

        static void Map(ulong id, Func<Point, Point> move) => Drawing[id].Points = Drawing[id].Points.Select(move).ToList();

        // A ref to the first element and a count hand over an array, as to native code.
        static unsafe T[] Read<T>(ref T first, int count) where T : unmanaged
        {
            var items = new T[count];
            fixed (T* p = &first)
                for (int i = 0; i < count; i++) items[i] = p[i];
            return items;
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string name, string value) => CCreateObject.Drawing[id].XData[name] = value;

        public static void SetObjectColor(ulong id, int r, int g, int b) => CCreateObject.Drawing[id].Color = (r, g, b);
    }
}
