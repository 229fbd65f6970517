/*
 * Checks the MBMathematics helpers against hand-worked numbers: key filtering for numeric boxes,
 * number parsing that accepts either separator, distances, bearings measured clockwise from +Y,
 * offset-line crossings, projection through the view that Warstwy.Mapa builds, and a camera
 * corner. Rowne is shared with MBSharpMapToolsTests for comparing points.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Xunit;
using Point = SharpMap.Geometries.Point;

namespace MB4.Tests
{
    public class MBMathematicsTests
    {
        readonly MBMathematics MBM = new MBMathematics();

        /// <summary>
        /// Both coordinates are compared to 9 decimal places, so rounding noise from trigonometry
        /// passes.
        /// </summary>
        internal static void Rowne(double x, double y, Point p)
        {
            Assert.Equal(x, p.X, 9);
            Assert.Equal(y, p.Y, 9);
        }

        [Fact]
        public void Cyfry_keeps_digits_separators_and_editing_keys_only()
        {
            foreach (Keys k in new[] { Keys.D0, Keys.D9, Keys.NumPad0, Keys.NumPad9, Keys.Oemcomma, Keys.OemPeriod, Keys.Decimal, Keys.Enter, Keys.Back, Keys.Delete })
            {
                KeyEventArgs e = new KeyEventArgs(k);
                MBM.cyfry(e);
                Assert.False(e.SuppressKeyPress, k.ToString());
            }
            // Both minus keys are suppressed, so a filtered box takes no negative sign.
            foreach (Keys k in new[] { Keys.A, Keys.Space, Keys.OemMinus, Keys.Subtract })
            {
                KeyEventArgs e = new KeyEventArgs(k);
                MBM.cyfry(e);
                Assert.True(e.SuppressKeyPress, k.ToString());
            }
        }

        [Fact]
        public void T2D_and_D2T_read_and_print_either_separator_in_Polish_culture()
        {
            // pl-PL makes the comma the current thread's decimal separator; both spellings must
            // still read as 12.5, and D2T must print a period.
            CultureInfo.CurrentCulture = new CultureInfo("pl-PL");
            Assert.Equal(12.5, MBM.T2D("12.5"));
            Assert.Equal(12.5, MBM.T2D("12,5"));
            Assert.Equal("12.50", MBM.D2T(12.5, "0.00"));
            // Empty text and "a" give 0, but "b" throws, so not every unreadable text falls back
            // to 0.
            Assert.Equal(0, MBM.T2D(""));
            Assert.Equal(0, MBM.T2D("a"));
            Assert.Throws<FormatException>(() => MBM.T2D("b"));
        }

        [Fact]
        public void Distances_between_map_screen_pixel_and_typed_points()
        {
            CultureInfo.CurrentCulture = new CultureInfo("pl-PL");
            // Each pair lies 3 and 4 apart on the axes, giving 5; odlegloscI expects 3 where the
            // exact length is about 3.61, so its result is cut down, not rounded.
            Assert.Equal(5, MBM.odleglosc(new Point(1, 1), new Point(4, 5)), 9);
            Assert.Equal(5f, MBM.odlegloscF(new PointF(1, 1), new PointF(-2, -3)));
            Assert.Equal(3, MBM.odlegloscI(new System.Drawing.Point(0, 0), new System.Drawing.Point(2, 3)));
            // The texts mix both separators and read as the points (1.5, 0) and (4.5, 4), 3 and 4
            // apart.
            Assert.Equal(5, MBM.odlg("1.5", "0", "4,5", "4"), 9);
        }

        [Fact]
        public void Bearings_directions_and_turning()
        {
            Assert.Equal(45, MBM.azymut(new Point(0, 0), new Point(1, 1)), 9);
            Assert.Equal(270, MBM.azymut(new Point(0, 0), new Point(-1, 0)), 9);
            // 90 gives 360 - 90 = 270; 0 gives 360, not 0; 450 first folds to 90.
            Assert.Equal(270, MBM.azymut2alfa(90));
            Assert.Equal(360, MBM.azymut2alfa(0));
            Assert.Equal(270, MBM.azymut2alfa(450));
            Rowne(-2, 0, MBM.normalny(new Point(0, 0), 90, 2));
            // (1,2) turned a quarter turn clockwise becomes (2,-1).
            Rowne(2, -1, MBM.Turn2Head(new Point(1, 2), Math.PI / 2));
        }

        [Fact]
        public void Azymut_in_every_quadrant_and_for_vertical_and_zero_length_vectors()
        {
            Point o = new Point(0, 0);
            Assert.Equal(90, MBM.azymut(o, new Point(2, 0)), 9);
            Assert.Equal(135, MBM.azymut(o, new Point(1, -1)), 9);
            Assert.Equal(225, MBM.azymut(o, new Point(-1, -1)), 9);
            Assert.Equal(315, MBM.azymut(o, new Point(-1, 1)), 9);
            // Vertical vectors are compared exactly; a zero-length vector gives 180, the same as
            // straight down.
            Assert.Equal(0, MBM.azymut(o, new Point(0, 3)));
            Assert.Equal(180, MBM.azymut(o, new Point(0, -3)));
            Assert.Equal(180, MBM.azymut(o, o));
        }

        [Fact]
        public void PointGeo2Screen_gives_the_pixel_that_the_map_draws()
        {
            // 200 by 100 pixels over the world (0,0) to (100,50): 2 pixels a unit, Y down.
            SharpMap.Forms.MapBox mapa = Warstwy.Mapa();
            PointF w = MBM.PointGeo2Screen(new Point(25, 10), mapa);
            // (25,10) is 25 units right of the envelope's left edge and 40 below its top, at 2
            // pixels a unit: (50, 80).
            Assert.Equal(new PointF(50, 80), w);
            Assert.Equal(mapa.Map.WorldToImage(new Point(25, 10)), w);
        }

        [Fact]
        public void N_punkt_crosses_a_line_with_the_offset_line()
        {
            // Bearing 45 and offset sqrt(2): the offset line is y = -x - 2, crossing y = x at (-1,-1).
            Rowne(-1, -1, MBM.N_punkt(1, Math.Sqrt(2), 45, 0, 0, 0, 0, 1, 1));
        }

        [Fact]
        public void N_punkt_at_0_180_and_360_and_for_a_vertical_line()
        {
            // Bearings 0 and 360 give the same point, so a full turn folds away; the fourth case
            // uses the vertical line x = 3 through (3,0) and (3,1).
            Rowne(2, 2, MBM.N_punkt(1, 2, 180, 0, 0, 0, 0, 1, 1));
            Rowne(-2, -2, MBM.N_punkt(1, 2, 0, 0, 0, 0, 0, 1, 1));
            Rowne(-2, -2, MBM.N_punkt(1, 2, 360, 0, 0, 0, 0, 1, 1));
            Rowne(3, 2, MBM.N_punkt(1, 2, 180, 0, 0, 3, 0, 3, 1));
            // Bearing 405 is bearing 45: the offset line y = -x - 2 meets x = 3 at y = -5.
            Rowne(3, -5, MBM.N_punkt(1, Math.Sqrt(2), 405, 0, 0, 3, 0, 3, 1));
        }

        /// <summary>
        /// 40 * 1000 / (200 * 100) = 2, how far each coordinate of (-2, 2) lies from the origin.
        /// </summary>
        [Fact]
        public void Peak_of_a_level_camera()
        {
            // With no roll or pitch and s = d, the corner lies w * s / (200 * f) out on each axis.
            Rowne(-2, 2, MBM.Peak(1000, 100, 40, 40, 0, 0, -1, 1));
        }
    }
}
