/*
 * Runs one draw method the way a host would. It prints the method's keys, then sorts the
 * `name=value` arguments into numeric and text parameters and calls the draw action. Finally it
 * lists every object in the shared static drawing with its kind, color, point sections and
 * extended data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Calveren.Plugin;
using MainFormWithIterface;

namespace DrawMethodHost
{
    /// <summary>
    /// 做宿主的一份: 按 name=value 参数绘制一个设备, 再打印图中的对象
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            IDrawMethod method = new DrawMethod_LBT_3LB_Z_CT_0.DrawMethod_LBT_3LB_Z_CT_0();
            var (keys, draw) = method.DrawMethod();
            Console.WriteLine("keys: " + string.Join(", ", keys));

            var s = new Dictionary<string, string>();
            var d = new Dictionary<string, double>();
            foreach (string arg in args)
            {
                // The limit of 2 keeps any later '=' in the value, so `t=a=b` gives name `t` and
                // value `a=b`.
                string[] nameValue = arg.Split(new[] { '=' }, 2);
                // Invariant culture makes `1.5` parse the same on every machine. Text that doesn't
                // parse, such as `color=#336699`, goes to the string dictionary, and a repeated
                // name keeps its last value.
                if (double.TryParse(nameValue[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double number))
                    d[nameValue[0]] = number;
                else
                    s[nameValue[0]] = nameValue[1];
            }
            draw(s, d, new List<ulong>());

            // Drawing is static, so this lists everything drawn in the process so far, not only
            // this call's objects.
            foreach (var idObject in CCreateObject.Drawing)
            {
                DrawingObject o = idObject.Value;
                Console.WriteLine($"{idObject.Key} {o.Kind} color {o.R},{o.G},{o.B}");
                foreach (Point[] section in o.Sections)
                    Console.WriteLine("  section: " + string.Join(" ", section.Select(p => $"({p.X:0.###}, {p.Y:0.###}, {p.Z:0.###})")));
                foreach (var xData in o.XData)
                    Console.WriteLine($"  xdata {xData.Key}={xData.Value}");
            }
        }
    }
}
