// Stand-in for the CAD system's API Mrx.Plugin: it keeps the drawing in memory, in CCreateObject.Drawing, and has no geometry kernel.
using System.Collections.Generic;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public class DrawnObject
    {
        public List<Point> Points = new List<Point>();
        public double Rotation;
        public Point Displacement;
        public Dictionary<string, string> XData = new Dictionary<string, string>();
        public (byte R, byte G, byte B) Color;
    }

    public static class CCreateObject
    {
        public static Dictionary<ulong, DrawnObject> Drawing = new Dictionary<ulong, DrawnObject>();
        static ulong lastId;

        static ulong Add(DrawnObject item)
        {
            Drawing.Add(++lastId, item);
            return lastId;
        }

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            var item = new DrawnObject();
            fixed (Point* points = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    item.Points.Add(points[i]);
                }
            }
            return Add(item);
        }

        public static ulong LoftSolid(ref ulong first, int count)
        {
            return Add(Join(ref first, count, false));
        }

        public static ulong BoolUnion(ref ulong first, int count)
        {
            return Add(Join(ref first, count, true));
        }

        static unsafe DrawnObject Join(ref ulong first, int count, bool remove)
        {
            var item = new DrawnObject();
            fixed (ulong* ids = &first)
            {
                for (int i = 0; i < count; i++)
                {
                    item.Points.AddRange(Drawing[ids[i]].Points);
                    if (remove)
                    {
                        Drawing.Remove(ids[i]);
                    }
                }
            }
            return item;
        }

        public static void ObjectDelete(ulong id)
        {
            Drawing.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            Drawing[id].Rotation = angle;
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Drawing[id].Displacement = new Point(to.X - from.X, to.Y - from.Y, to.Z - from.Z);
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Drawing[id].XData[key] = value;
        }

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            CCreateObject.Drawing[id].Color = (r, g, b);
        }
    }
}
