/*
 * Reads a parameter file named by the first argument, runs the UT_Z_QQJ_R_N plug-in's draw action
 * on those parameters, and prints every object left in the static CCreateObject.Drawing. Each line
 * is "key=value": values that parse as numbers go into sd, and all others go into s, so the action
 * receives both maps at once.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            IDrawMethod plugin = new DrawMethod_UT_Z_QQJ_R_N.DrawMethod_UT_Z_QQJ_R_N();
            // DrawMethod returns a pair, and the list of names in it is discarded here.
            var (_, draw) = plugin.DrawMethod();
            var s = new Dictionary<string, string>();
            var sd = new Dictionary<string, double>();
            foreach (var line in File.ReadAllLines(args[0]))
            {
                // A count of 2 keeps any later '=' inside the value. A line with no '=' has no
                // pair[1], so reading it throws.
                var pair = line.Split(new[] { '=' }, 2);
                // Invariant culture makes "0.5" parse the same on every locale. "H=10" lands in
                // sd, while "color=#3366CC" fails to parse and lands in s. A repeated key keeps
                // its last value.
                if (double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                {
                    sd[pair[0]] = number;
                }
                else
                {
                    s[pair[0]] = pair[1];
                }
            }

            draw(s, sd, new List<ulong>());

            foreach (var item in CCreateObject.Drawing)
            {
                var drawn = item.Value;
                Console.WriteLine("Object " + item.Key);
                Console.WriteLine("  points: " + string.Join(" ", drawn.Points.Select(Text)));
                Console.WriteLine("  rotation: " + drawn.Rotation.ToString(CultureInfo.InvariantCulture));
                Console.WriteLine("  displacement: " + Text(drawn.Displacement));
                Console.WriteLine("  XData: " + string.Join(", ", drawn.XData.Select(x => x.Key + "=" + x.Value)));
                Console.WriteLine("  colour: " + drawn.Color);
            }
        }

        static string Text(Point p)
        {
            // "0.###" keeps at most three decimals and drops trailing zeros, so (100, 200, 30)
            // prints without ".000".
            return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", p.X, p.Y, p.Z);
        }
    }
}
