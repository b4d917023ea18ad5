/*
 * Registers a drawing routine under the key "ZSD_Y_WDK" that builds a solid from user parameters.
 * The returned action reads sizes and angles from the numeric dictionary and builds two four-point
 * outlines at y = ±DKL/2. It lofts a solid between them and deletes the outlines. It then passes
 * the solid to ObjectTransform_Z with angle B, moves it to (x, y, z), stores every string and
 * numeric parameter on it and colours it from s["color"].
 */
using System.Drawing;
using System.Drawing.Imaging;
using Mrx.Plugin;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.Win32.SafeHandles;
using Microsoft.Win32;

namespace DrawMethod_ZSD_Y_WDK
{
    public class DrawMethod_ZSD_Y_WDK : MainFormWithIterface.IDrawMethod
    {
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            return (new string[] { "ZSD_Y_WDK" },
                (s, d, tempIds) =>
                {
                    //获取已输入的参数
                    double DKH = d["DKH"];
                    double DKL = d["DKL"];
                    double DKW1 = d["DKW1"];
                    double DKW2 = d["DKW2"];
                    double DKW3 = d["DKW3"];
                    // P and a are entered in degrees and turned into radians here, because
                    // Math.Sin, Cos and Tan take radians.
                    double P = d["P"] * Math.PI / 180;
                    double W = d["W"];
                    // Hc is fixed at 4 rather than read from input; Hc2 subtracts W from it.
                    double Hc = 4;
                    double a = d["a"] * Math.PI / 180;

                    //计算系数
                    double K = DKW1 / Math.Sin(a);
                    // Dividing each width by sin(a) stretches it for the skew angle: a = 90° keeps
                    // DKW2, while a = 30° doubles it.
                    double N2 = DKW2 / Math.Sin(a);
                    double N3 = DKW3 / Math.Sin(a);
                    double N = N2 + N3;



                    // tan(π/2 − a) is cot(a), so L2 and L1 shift K by half of DKL·cot(a) in
                    // opposite directions. M1 and M2 do the same to Hc1.
                    double L2 = K + (DKL * Math.Tan(Math.PI / 2 - a) / 2);
                    double L1 = K - (DKL * Math.Tan(Math.PI / 2 - a) / 2);
                    double Hc1 = Hc / Math.Sin(a);
                    double Hc2 = (Hc - W) / Math.Sin(a);
                    double M1 = Hc1+ (DKL * Math.Tan(Math.PI / 2 - a) / 2);
                    double M2 = Hc1 - (DKL * Math.Tan(Math.PI / 2 - a) / 2);
                    double x = d["x"];
                    double y = d["y"];
                    double z = d["z"];
                    // 北偏角 is used without degree conversion; when a = 90°, B equals 北偏角.
                    double B = d["北偏角"] + a - Math.PI / 2;
                    //获取两侧端面必要的关键点
                    Point[] p1 = new Point[] {
                                new Point((L2), 0.5 * DKL,  DKH / Math.Cos(P) - ((L2 - M1 + Hc2) * Math.Tan(P))),
                                new Point((L2), 0.5 * DKL, -(L2 - M1 + Hc2) * Math.Tan(P)),
                                new Point((L2 - N), 0.5 * DKL, -(L2 - M1 + Hc2 - N)* Math.Tan(P)),
                                new Point((L2 - N2), 0.5 * DKL, DKH / Math.Cos(P) - (L2 - M1 + Hc2 - N2) * Math.Tan(P))
                    };
                    // Mirrors p1 at y = −DKL/2 using L1 and M2, with the points in the same order.
                    // Each top point sits DKH/cos(P) above its bottom point.
                    Point[] p2 = new Point[] {
                                new Point((L1), -0.5 * DKL , DKH / Math.Cos(P) -((L1  - M2 + Hc2) * Math.Tan(P))),
                                new Point((L1), -0.5 * DKL , -(L1  - M2 + Hc2) * Math.Tan(P)),
                                new Point((L1  - N), -0.5 * DKL ,- (L1  - M2 + Hc2 - N) * Math.Tan(P)),
                                new Point((L1 - N2), -0.5 * DKL , DKH / Math.Cos(P) -((L1  - M2 + Hc2 - N2) * Math.Tan(P)))};

                    // 由两侧端面放样生成实体

                    ulong pl1 = CCreateObject.CreatePline(ref p1[0], p1.Length, true);
                    ulong pl2 = CCreateObject.CreatePline(ref p2[0], p2.Length, true);
                    ulong[] plIds = { pl1, pl2 };
                    ulong solid = CCreateObject.LoftSolid(ref plIds[0], plIds.Length);

                    // Only the lofted solid is kept, so both outlines are deleted.
                    CCreateObject.ObjectDelete(pl1);
                    CCreateObject.ObjectDelete(pl2);
                    // 对放样实体进行坐标变换
                    CCreateObject.ObjectTransform_Z(solid, B);
                    // The move comes after the transform, so the solid is placed at (x, y, z) with
                    // B already applied.
                    CCreateObject.ObjectMove(solid, new Point(0, 0, 0), new Point(x, y, z));


                    foreach (KeyValuePair<string, string> kv in s)
                    {
                        //图纸上记录参数值
                        Tools.AddXData(solid, kv.Key, kv.Value);
                    }
                    // d is never changed, so P and a are stored as entered, in degrees.
                    foreach (KeyValuePair<string, double> kv in d)
                    {
                        //图纸上记录参数值
                        Tools.AddXData(solid, kv.Key, kv.Value.ToString());
                    }
                    // 设置实体颜色
                    Color myColor = (Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(s["color"]);
                    Tools.SetObjectColor(solid, myColor.R, myColor.G, myColor.B);

                }
            );
        }
    }
}
