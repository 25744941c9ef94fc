/*
 * Runs the draw method once on known parameters and checks the result. Exactly one new solid must
 * remain, with two 20-point sections at fixed heights and profile points turned and moved as
 * expected. The solid's extended data must echo the parameters, and its color must be taken from
 * the hex string.
 */
using System.Collections.Generic;
using System.Linq;
using Calveren.Plugin;
using Xunit;

namespace MainFormWithIterface.Tests
{
    public class DrawMethodTests
    {
        [Fact]
        public void DrawsOneTurnedAndMovedChannelSolidWithXDataAndColor()
        {
            IDrawMethod method = new DrawMethod_LBT_3LB_Z_CT_0.DrawMethod_LBT_3LB_Z_CT_0();
            var (keys, draw) = method.DrawMethod();
            Assert.Equal(new[] { "LBT_3LB_Z_CT_0" }, keys);

            var s = new Dictionary<string, string> { ["color"] = "#336699", ["name"] = "LB1" };
            // a = 30: l1 = CTW1 / sin a = 2, l3 = CTW3 / sin a = 4; 北偏角 = 4π/3 turns the solid by π
            var d = new Dictionary<string, double>
            {
                ["CTH1"] = 13, ["CTH2"] = 17, ["CTL1"] = 5, ["CTL2"] = 7, ["CTL3"] = 11,
                ["CTW1"] = 1, ["CTW2"] = 3, ["CTW3"] = 2, ["a"] = 30,
                ["x"] = 100, ["y"] = 200, ["z"] = 300, ["北偏角"] = 4 * System.Math.PI / 3
            };
            // Drawing is static and shared across the process, so new objects are found by
            // comparing against this snapshot of keys.
            var before = CCreateObject.Drawing.Keys.ToList();
            draw(s, d, new List<ulong>());

            var solid = Assert.Single(CCreateObject.Drawing, o => !before.Contains(o.Key)).Value;
            // The count grows by exactly one, so any helper objects made while drawing must have
            // been deleted again.
            Assert.Equal(before.Count + 1, CCreateObject.Drawing.Count);
            Assert.Equal(2, solid.Sections.Count);
            Assert.All(solid.Sections, section => Assert.Equal(20, section.Length));
            // 287 and 270 match z − CTH1 = 300 − 13 and z − CTH1 − CTH2 = 300 − 13 − 17.
            Assert.All(solid.Sections[0], p => Assert.Equal(287, p.Z, 9));
            Assert.All(solid.Sections[1], p => Assert.Equal(270, p.Z, 9));
            // start (-19, -5) and corner (-2, 20) of the profile, turned by π, moved by (100, 200)
            AssertAt(119, 205, solid.Sections[0][0]);
            // The profile corner (-2, 20) turned by π gives (2, -20), and moving it by (100, 200)
            // gives (102, 180).
            AssertAt(102, 180, solid.Sections[0][10]);
            // A point at (-19, 20) turned by π gives (19, -20), which the move takes to (119,
            // 180).
            AssertAt(119, 180, solid.Sections[1][19]);

            // Equal compares sequences in order, so the text entries must come first, then each
            // number rendered by ToString().
            var expected = s.Concat(d.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString())));
            Assert.Equal(expected, solid.XData);
            // Hex 33, 66 and 99 are 51, 102 and 153.
            Assert.Equal((51, 102, 153), (solid.R, solid.G, solid.B));
        }

        /// <summary>
        /// Precision 9 compares X and Y after rounding to nine decimals, which absorbs floating
        /// error from the rotation.
        /// </summary>
        private static void AssertAt(double x, double y, Point p)
        {
            Assert.Equal(x, p.X, 9);
            Assert.Equal(y, p.Y, 9);
        }
    }
}
