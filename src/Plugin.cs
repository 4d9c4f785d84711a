/*
 * Reads numeric parameters from a dictionary, derives offsets with trigonometry, and builds one
 * solid from two lofted pairs of rectangular profiles. The two lofts are unioned and the four
 * profile polylines deleted. The union is then rotated about Z, moved to the given point, tagged
 * with every input entry as XData, and coloured from the string dictionary.
 */
using MainFormWithIterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DrawMethod_UT_Z_QQJ_R_N
{
    public class DrawMethod_UT_Z_QQJ_R_N : IDrawMethod
    {

        /// <summary>
        /// The tuple pairs the names this routine answers to with the action that draws it.
        /// </summary>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            // Every key read below must exist in sd, and "color" must exist in s, since the
            // Dictionary indexer throws KeyNotFoundException for a missing key.
            return (new string[] { "UT_Z_QQJ_R_N" }, (s, sd, ids) =>
          {
              double H1 = sd["BQH2"];
              double KLW = sd["BQL1"];
              double QD1 = sd["H"];
              double JCJ = sd["JCJBW"];
              double TMsH = sd["TMH1"];
              // QD adds TMH1 to H, so QD - TMsH in QX gives back H.
              double QD = QD1 + TMsH;
              double QQSGD = sd["QQL1"];
              double QQKD1 = sd["QQW1"];
              double QQKD2 = sd["QQW2"];
              double JCHD = sd["QQJH1"];
              double BP = sd["BP"];
              double KD = sd["W"];

              // Angles arrive in degrees and are converted to radians. Below, |π/2 - a1| is how
              // far a is from 90°: a = 60 gives 30°, cos ≈ 0.866 and tan ≈ 0.577, while a = 90
              // makes each tan term 0 and each cos divisor 1.
              double a1 = sd["a"] * Math.PI / 180;
              double P1 = sd["P"] * Math.PI / 180;

              // PA, PB and PC are X offsets, with PB and PC each one JCJBW further out than the
              // last.
              double PA = QQKD1 + QQKD2;
              double PB = PA + JCJ;
              double PC = PB + JCJ;
              // QX raises H by slope P over W - QQW1, stretched by 1/cos of the skew. QY removes
              // the part over QQW2, so QY ≤ QX when QQW2 and tan(P1) are non-negative.
              double QX = (QD - TMsH) + (KD - QQKD1) / Math.Cos(Math.Abs(Math.PI / 2 - a1)) * Math.Tan(P1);
              double QY = QX - (PA - QQKD1) / Math.Cos(Math.Abs(Math.PI / 2 - a1)) * Math.Tan(P1);
              double JCHX = QD + JCHD;
              double QQSX = QQKD1 * Math.Tan(Math.Abs(Math.PI / 2 - a1));
              double OZ = PB * Math.Tan(Math.Abs(Math.PI / 2 - a1));
              double HZ = (QQSGD + JCJ) / Math.Cos(Math.Abs(Math.PI / 2 - a1));
              // BP divides here, so it must be nonzero. When a is near 0° or 180°, the cos
              // divisors approach zero and k1 and k2 grow without bound.
              double k2 = (KLW + JCJ) / Math.Cos(Math.Abs(Math.PI / 2 - a1)) + (QX + H1) / (BP * Math.Cos(Math.Abs(Math.PI / 2 - a1)));
              double k1 = (KLW + JCJ) / Math.Cos(Math.Abs(Math.PI / 2 - a1)) + (QY + H1) / (BP * Math.Cos(Math.Abs(Math.PI / 2 - a1)));
              double HZ1 = HZ + JCJ / Math.Cos(Math.Abs(Math.PI / 2 - a1));
              double k3 = k2 + JCJ / Math.Cos(Math.Abs(Math.PI / 2 - a1));
              double HX = PC * Math.Tan(Math.Abs(Math.PI / 2 - a1));
              double k4 = k1 + JCJ / Math.Cos(Math.Abs(Math.PI / 2 - a1));


              double x = sd["x"];//水平方向ZX的X
              double y = sd["y"];//水平方向ZX的Y
              double z = sd["z"];//拱顶标高
              double BPJ = sd["北偏角"];

              //绘制矩形
              var p5 = new Mrx.Plugin.Point(-PC, -HX - HZ1, -JCHX);
              var p6 = new Mrx.Plugin.Point(-PC, -HX + k4, -JCHX);
              var p7 = new Mrx.Plugin.Point(-PC, -HX + k4, -JCHX - JCHD);
              var p8 = new Mrx.Plugin.Point(-PC, -HX - HZ1, -JCHX - JCHD);
              var rect2 = new[] { p5, p6, p7, p8 };
              // Each profile lies in a plane of constant X. It spans Y from the skewed offset
              // minus the back extent to the offset plus k, and runs downward in Z by QQJH1.
              var ringId2 = Mrx.Plugin.CCreateObject.CreatePline(ref rect2[0], rect2.Length, true);

              // This pair's top sits at -JCHX = -(QD + QQJH1), exactly the bottom of the second
              // pair, so the two lofts touch. HZ1, k3 and k4 widen it by JCJBW/cos on each side.
              var p1 = new Mrx.Plugin.Point(-QQKD1, -QQSX - HZ1, -JCHX);
              var p2 = new Mrx.Plugin.Point(-QQKD1, -QQSX + k3, -JCHX);
              var p3 = new Mrx.Plugin.Point(-QQKD1, -QQSX + k3, -JCHX - JCHD);
              var p4 = new Mrx.Plugin.Point(-QQKD1, -QQSX - HZ1, -JCHX - JCHD);
              var rect1 = new[] { p1, p2, p3, p4 };
              var ringId1 = Mrx.Plugin.CCreateObject.CreatePline(ref rect1[0], rect1.Length, true);

              var p9 = new Mrx.Plugin.Point(-PB, -OZ - HZ, -QD);
              var p10 = new Mrx.Plugin.Point(-PB, -OZ + k1, -QD);
              var p11 = new Mrx.Plugin.Point(-PB, -OZ + k1, -QD - JCHD);
              var p12 = new Mrx.Plugin.Point(-PB, -OZ - HZ, -QD - JCHD);
              var rect3 = new[] { p9, p10, p11, p12 };
              var ringId3 = Mrx.Plugin.CCreateObject.CreatePline(ref rect3[0], rect3.Length, true);

              var p13 = new Mrx.Plugin.Point(-QQKD1, -QQSX - HZ, -QD);
              var p14 = new Mrx.Plugin.Point(-QQKD1, -QQSX + k2, -QD);
              var p15 = new Mrx.Plugin.Point(-QQKD1, -QQSX + k2, -QD - JCHD);
              var p16 = new Mrx.Plugin.Point(-QQKD1, -QQSX - HZ, -QD - JCHD);
              var rect4 = new[] { p13, p14, p15, p16 };
              var ringId4 = Mrx.Plugin.CCreateObject.CreatePline(ref rect4[0], rect4.Length, true);



              //创建两个实体
              var SYTid1 = new[] { ringId2, ringId1 };
              var SYTid2 = new[] { ringId3, ringId4 };

              // Each loft joins its two profiles in array order, from the outer X plane toward X =
              // -QQW1.
              var SYT1 = Mrx.Plugin.CCreateObject.LoftSolid(ref SYTid1[0], SYTid1.Length);
              var SYT2 = Mrx.Plugin.CCreateObject.LoftSolid(ref SYTid2[0], SYTid2.Length);

              //布尔运算
              var SYTID = new[] { SYT1, SYT2 };

              var unionId = Mrx.Plugin.CCreateObject.BoolUnion(ref SYTID[0], SYTID.Length);

              // The profiles are deleted only after both lofts and the union exist. The body is
              // then rotated by 北偏角 about Z while still in local coordinates, and moved by the
              // vector from (0,0,0) to (x,y,z).
              Mrx.Plugin.CCreateObject.ObjectDelete(ringId1);
              Mrx.Plugin.CCreateObject.ObjectDelete(ringId2);
              Mrx.Plugin.CCreateObject.ObjectDelete(ringId3);
              Mrx.Plugin.CCreateObject.ObjectDelete(ringId4);

              //旋转
              Mrx.Plugin.CCreateObject.ObjectTransform_Z(unionId, BPJ);

              //移动到相应位置
              Mrx.Plugin.CCreateObject.ObjectMove(unionId, new Mrx.Plugin.Point(0, 0, 0), new Mrx.Plugin.Point(x, y, z));




              //添加XData
              foreach (var item in s)
              {
                  // String entries, including color, are stored unchanged.
                  Mrx.Plugin.Tools.AddXData(unionId, item.Key, item.Value);
              }

              foreach (var item in sd)
              {
                  // Numeric entries are stored as ToString text, so x, y, z and 北偏角 also travel
                  // with the solid.
                  Mrx.Plugin.Tools.AddXData(unionId, item.Key, item.Value.ToString());
              }

              //添加显示颜色
              Color color = (Color)new WebColorConverter().ConvertFromString(s["color"]);
              // WebColorConverter parses s["color"], so "Red" gives 255, 0, 0. Only RGB is passed;
              // alpha is dropped.
              Mrx.Plugin.Tools.SetObjectColor(unionId, color.R, color.G, color.B);
          });
        }
    }
}
