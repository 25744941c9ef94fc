/*
 * Registers one drawing routine under the key LBT_3LB_Z_CT_0 and builds it as a 3D solid. The
 * returned action reads dimensions from the numeric dictionary and lays out the same stepped
 * outline in the XY plane at two depths. It then lofts the two outlines into a solid, deletes the
 * outlines, and rotates, moves, tags and colours the solid. Every key read by index must be
 * present, or the action throws KeyNotFoundException.
 */
using Calveren.Plugin;
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace DrawMethod_LBT_3LB_Z_CT_0
{
    public class DrawMethod_LBT_3LB_Z_CT_0 : MainFormWithIterface.IDrawMethod
    {
        /// <summary>
        /// 第一个tuple指此DrawMethod确定的Key
        /// 第二个Action按一个公式绘制图形
        /// </summary>
        /// <returns></returns>
        public (string[], Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>>) DrawMethod()
        {
            string[] keys = new string[]
            {
                "LBT_3LB_Z_CT_0"
            };
            // s must contain color, and d must contain the CT dimensions plus a, x, y, z and 北偏角.
            return (keys, (Dictionary<string, string> s, Dictionary<string, double> d, List<ulong> tempIds) =>
            {
                //abd: CT : Channel type（槽钢）
                double CTH1 = d["CTH1"];//高度(宽度)
                double CTH2 = d["CTH2"];//两凸块长=LBT梁长
                double CTL1 = d["CTL1"];//(第1个中轴线)至凸块最低点距离
                double CTL2 = d["CTL2"];//上凸块高度
                double CTL3 = d["CTL3"];//交点距下凸块高度
                double CTW1 = d["CTW1"];//第１段宽度
                double CTW2 = d["CTW2"];//下凸块宽度
                double CTW3 = d["CTW3"];//第３段宽度
                // 公式
                // 变量转换
                double a = d["a"] * Math.PI / 180;
                // Dividing by sin(a) stretches the spans as a moves away from 90 degrees: with a =
                // 90, l1 = CTW1; with a = 30, sin is 0.5, so CTW1 = 10 gives l1 = 20.
                double l1 = CTW1 / Math.Sin(a);
                double l3 = CTW3 / Math.Sin(a);

                double x = d["x"];
                double y = d["y"];
                double z = d["z"];
                // a is already in radians here, while d["北偏角"] is added as read; with a at 90
                // degrees the two extra terms cancel and only 北偏角 remains.
                double beipianjiao = d["北偏角"] + a - Math.PI / 2;


                // Outline at z = -CTH1, ending at x = -l1: three CTW2-wide blocks span the full
                // height from -CTL1 to 2*CTL2+CTL3-CTL1, and the two l3-wide spans between them
                // are cut in by CTL2 at both bottom and top. With CTW1=10, CTW2=5, CTW3=20 and
                // a=90, x runs from -65 to -10. The last vertex sits above the first, so the
                // closing edge is the left side.
                Point[] points1 =
                {
                    new Point(-l1-CTW2-l3-CTW2-l3-CTW2, -CTL1, -CTH1),    // 起点
                    new Point(-l1-CTW2-l3-CTW2-l3, -CTL1, -CTH1),
                    new Point(-l1-CTW2-l3-CTW2-l3, CTL2-CTL1, -CTH1),
                    new Point(-l1-CTW2-l3-CTW2, CTL2-CTL1, -CTH1),
                    new Point(-l1-CTW2-l3-CTW2, -CTL1, -CTH1),
                    new Point(-l1-CTW2-l3, -CTL1, -CTH1),
                    new Point(-l1-CTW2-l3, CTL2-CTL1, -CTH1),
                    new Point(-l1-CTW2, CTL2-CTL1, -CTH1),
                    new Point(-l1-CTW2, -CTL1, -CTH1),
                    new Point(-l1, -CTL1, -CTH1),
                    new Point(-l1, CTL2+CTL3+CTL2-CTL1, -CTH1),
                    new Point(-l1-CTW2, CTL2+CTL3+CTL2-CTL1, -CTH1),
                    new Point(-l1-CTW2, CTL2+CTL3-CTL1, -CTH1),
                    new Point(-l1-CTW2-l3, CTL2+CTL3-CTL1, -CTH1),
                    new Point(-l1-CTW2-l3, CTL2+CTL3+CTL2-CTL1, -CTH1),
                    new Point(-l1-CTW2-l3-CTW2, CTL2+CTL3+CTL2-CTL1, -CTH1),
                    new Point(-l1-CTW2-l3-CTW2, CTL2+CTL3-CTL1, -CTH1),
                    new Point(-l1-CTW2-l3-CTW2-l3, CTL2+CTL3-CTL1, -CTH1),
                    new Point(-l1-CTW2-l3-CTW2-l3, CTL2+CTL3+CTL2-CTL1, -CTH1),
                    new Point(-l1-CTW2-l3-CTW2-l3-CTW2, CTL2+CTL3+CTL2-CTL1, -CTH1)
                };
                // These are the same 20 vertices shifted by -CTH2 in z, so the loft gives a prism
                // CTH2 deep; both arrays must keep matching vertex order.
                Point[] points2 =
                {
                    new Point(-l1-CTW2-l3-CTW2-l3-CTW2, -CTL1, -CTH1-CTH2),    // 起点
                    new Point(-l1-CTW2-l3-CTW2-l3, -CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3-CTW2-l3, CTL2-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3-CTW2, CTL2-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3-CTW2, -CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3, -CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3, CTL2-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2, CTL2-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2, -CTL1, -CTH1-CTH2),
                    new Point(-l1, -CTL1, -CTH1-CTH2),
                    new Point(-l1, CTL2+CTL3+CTL2-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2, CTL2+CTL3+CTL2-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2, CTL2+CTL3-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3, CTL2+CTL3-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3, CTL2+CTL3+CTL2-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3-CTW2, CTL2+CTL3+CTL2-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3-CTW2, CTL2+CTL3-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3-CTW2-l3, CTL2+CTL3-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3-CTW2-l3, CTL2+CTL3+CTL2-CTL1, -CTH1-CTH2),
                    new Point(-l1-CTW2-l3-CTW2-l3-CTW2, CTL2+CTL3+CTL2-CTL1, -CTH1-CTH2)
                };
                // The call receives the first element by reference plus the count, not the array
                // itself.
                ulong pl1Id = CCreateObject.CreatePline(ref points1[0], points1.Length, true);
                ulong pl2Id = CCreateObject.CreatePline(ref points2[0], points2.Length, true);
                ulong[] pline = new ulong[2] { pl1Id, pl2Id };
                // The loft runs between the two outlines in array order, and the resulting id is
                // what every later step acts on.
                var id = CCreateObject.LoftSolid(ref pline[0], pline.Length);
                // The outlines are only construction geometry and are removed once the solid
                // exists.
                CCreateObject.ObjectDelete(pl1Id);
                CCreateObject.ObjectDelete(pl2Id);


                // The rotation comes before the move, so it acts on the solid while it is still
                // placed by the profile coordinates.
                CCreateObject.ObjectTransform_Z(id, beipianjiao);

                // 移动设备到结算点坐标
                CCreateObject.ObjectMove(id, default(Point), new Point(x, y, z));

                // 添加Xdata
                foreach (var keyValuePair in s)
                {
                    // Every string parameter, including color, is stored on the solid as extended
                    // data.
                    Tools.AddXData(id, keyValuePair.Key, keyValuePair.Value);
                }
                foreach (var keyValuePair in d)
                {
                    // Numbers are stored as text using double.ToString with current-culture
                    // formatting.
                    Tools.AddXData(id, keyValuePair.Key, keyValuePair.Value.ToString());
                }
                // 设置颜色
                System.Drawing.Color color = (System.Drawing.Color)new WebColorConverter().ConvertFromString(s["color"]);
                Tools.SetObjectColor(id, color.R, color.G, color.B);
            });
        }
        
    }
}
