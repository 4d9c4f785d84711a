/*
 * These xUnit tests run the UT_Z_QQJ_R_N plug-in against the in-memory Drawing. One test checks
 * that a full parameter set yields a single object: its 16 points, rotation, displacement, XData
 * and colour. The other checks that a missing numeric key throws and leaves Drawing empty.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class DrawTests
    {
        readonly Dictionary<string, string> s = new Dictionary<string, string> { { "color", "#3366CC" }, { "name", "UT_Z_QQJ_R_N" } };
        readonly Dictionary<string, double> sd = new Dictionary<string, double>
        {
            { "BQH2", 1 }, { "BQL1", 2 }, { "H", 10 }, { "JCJBW", 0.5 }, { "TMH1", 1 }, { "QQL1", 3 },
            { "QQW1", 4 }, { "QQW2", 2 }, { "QQJH1", 1.5 }, { "BP", 0.5 }, { "W", 6 }, { "a", 90 }, { "P", 45 },
            { "x", 100 }, { "y", 200 }, { "z", 30 }, { "北偏角", 0.5 },
        };

        public DrawTests()
        {
            // Drawing is static and shared by all tests, so it is cleared here. xUnit builds a new
            // instance for each test, so each test starts with it empty; without this, objects
            // from an earlier test would break Assert.Single and Assert.Empty.
            CCreateObject.Drawing.Clear();
        }

        static void Draw(Dictionary<string, string> s, Dictionary<string, double> sd)
        {
            IDrawMethod plugin = new DrawMethod_UT_Z_QQJ_R_N.DrawMethod_UT_Z_QQJ_R_N();
            var (names, draw) = plugin.DrawMethod();
            // The plug-in must report exactly one name, "UT_Z_QQJ_R_N".
            Assert.Equal(new[] { "UT_Z_QQJ_R_N" }, names);
            draw(s, sd, new List<ulong>());
        }

        static void AssertPoint(double x, double y, double z, Point p)
        {
            // Precision 9 compares after rounding to nine decimals, which absorbs floating-point
            // error from the trigonometry.
            Assert.Equal(x, p.X, 9);
            Assert.Equal(y, p.Y, 9);
            Assert.Equal(z, p.Z, 9);
        }

        [Fact]
        public void DrawsOneUnitedSolidPlacedAndTagged()
        {
            Draw(s, sd);

            var solid = Assert.Single(CCreateObject.Drawing).Value;
            Assert.Equal(16, solid.Points.Count);
            // a = 90° and P = 45°: PC = 7, k4 = 25, JCHX = 12.5; PB = 6.5, k1 = 24.5, QD = 11.
            AssertPoint(-7, 25, -12.5, solid.Points[1]);
            AssertPoint(-6.5, 24.5, -11, solid.Points[9]);
            // Rotation must equal the 北偏角 value passed in sd.
            Assert.Equal(0.5, solid.Rotation);
            // Displacement must equal x, y and z: 100, 200 and 30.
            AssertPoint(100, 200, 30, solid.Displacement);
            foreach (var item in s)
            {
                Assert.Equal(item.Value, solid.XData[item.Key]);
            }
            foreach (var item in sd)
            {
                // The expected text comes from double.ToString() in the current culture, so 0.5 is
                // compared in that culture's format.
                Assert.Equal(item.Value.ToString(), solid.XData[item.Key]);
            }
            // "#3366CC" must give the bytes 0x33, 0x66 and 0xCC.
            Assert.Equal(((byte)0x33, (byte)0x66, (byte)0xCC), solid.Color);
        }

        [Fact]
        public void MissingNumericParameterThrowsAndDrawsNothing()
        {
            // sd is an instance field, so removing this entry affects only this test.
            sd.Remove("北偏角");

            Assert.Throws<KeyNotFoundException>(() => Draw(s, sd));
            // No object may remain in Drawing once the exception has propagated.
            Assert.Empty(CCreateObject.Drawing);
        }
    }
}
