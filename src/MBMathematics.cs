/*
 * Plane-geometry and number helpers for a map editor: bearings in degrees measured clockwise from
 * the +Y axis, distances, offsetting points along a bearing, mapping map coordinates to control
 * pixels, intersecting a line with a family of parallel lines, and rotating points. The text
 * helpers convert between doubles and strings that use periods by swapping period and comma before
 * parsing or after formatting. azymut and normalny share one convention, with 0° along +Y and 90°
 * along +X, so a bearing from one can be fed to the other. Peak and Turn2Head take their angles in
 * radians instead. The class holds no state.
 */
using System;
using System.Drawing;
using SharpMap.Geometries;
using SharpMap.Layers;
using SharpMap.Forms;
using System.Windows.Forms;
using SharpMap.Rendering;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;
using Point = SharpMap.Geometries.Point;

namespace MB4
{
    public class MBMathematics
    {
        /// <summary>
        /// Returns 360 minus the bearing and adds 360 when that goes negative: 90 gives 270, 400
        /// gives -40 and then 320, and 0 gives 360 rather than 0.
        /// </summary>
        public double azymut2alfa(double azymut)
        {
            double alfa = 360 - azymut;
            if (alfa < 0)
            {
                alfa = 360 + alfa;
            }
            return alfa;
        }
        /// <summary>
        /// Key filter for numeric text boxes. Digits from either row, comma, period, numpad
        /// decimal, Enter, Backspace and Delete pass; any other key gets SuppressKeyPress, so it
        /// never reaches the box.
        /// </summary>
        public void cyfry(KeyEventArgs e)
        {
            if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) | (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9) | (e.KeyCode == Keys.Oemcomma) | (e.KeyCode == Keys.Enter) | (e.KeyCode == Keys.OemPeriod) | (e.KeyCode == Keys.Back) | (e.KeyCode == Keys.Delete) | (e.KeyCode == Keys.Decimal))
            {
            }
            else
            {
                e.SuppressKeyPress = true;
            }
        }
        /// <summary>
        /// Returns 0 for an empty string or "a". Otherwise periods become commas before
        /// double.Parse runs with the current culture, so "12.5" is parsed as "12,5"; text that is
        /// not a number makes Parse throw.
        /// </summary>
        public double T2D(string T)
        {
            if (T != "" & T != "a")
            {
                double wynik = double.Parse(T.Replace(".", ","));
                return wynik;
            }
            else return 0;
        }
        /// <summary>
        /// Formats D with the format string p and turns every comma into a period, e.g. 12.5 with
        /// "0.00" yields "12,50" under a comma culture and comes back as "12.50".
        /// </summary>
        public string D2T(double D, String p)
        {
            string wynik = D.ToString(p).Replace(",", ".");
            return wynik;
        }
        public double odleglosc(Point p1, Point p2)
        {
            // Euclidean distance in map units.
            double d = Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
            return d;
        }
        public float odlegloscF(PointF p1, PointF p2)
        {
            float d = (float)Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
            return d;
        }
        public int odlegloscI(System.Drawing.Point p1, System.Drawing.Point p2)
        {
            // The cast truncates toward zero, e.g. (0,0) to (1,1) gives 1 rather than 1.414.
            int d = (int)Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
            return d;
        }
        /// <summary>
        /// Same distance as odleglosc, but from four strings, each with periods swapped for commas
        /// before parsing; unlike T2D there is no fallback for empty text.
        /// </summary>
        public double odlg(string x1, string y1, string x2, string y2)
        {
            double x11 = double.Parse(x1.Replace(".", ","));
            double y11 = double.Parse(y1.Replace(".", ","));
            double x22 = double.Parse(x2.Replace(".", ","));
            double y22 = double.Parse(y2.Replace(".", ","));
            double d = Math.Sqrt((x11 - x22) * (x11 - x22) + (y11 - y22) * (y11 - y22));
            return d;
        }
        /// <summary>
        /// Bearing from p1 to p2 in degrees, clockwise from +Y, in [0,360). The angle is first
        /// taken as atan(|dy|/|dx|) and then placed by quadrant: with dx=1, dy=1 gives 45 and dy=-1
        /// gives 135; with dx=-1, dy=-1 gives 225 and dy=1 gives 315. A zero dy gives 90 or 270.
        /// </summary>
        public double azymut(Point p1, Point p2)
        {
            double azymut, xx, yy;
            xx = p2.X - p1.X;
            yy = p2.Y - p1.Y;

            // Equal X would divide by zero in the atan ratio, so vertical cases are answered
            // directly.
            if (p2.X != p1.X)
            {
                azymut = Math.Atan(Math.Abs(yy) / Math.Abs(xx));
                azymut = azymut * 180 / Math.PI;

                if (xx > 0 && yy >= 0)
                {
                    azymut = (90 - azymut);
                }
                if (xx > 0 && yy < 0)
                {
                    azymut = (90 + azymut);
                }
                if (xx < 0 && yy <= 0)
                {
                    azymut = 270 - azymut;
                }
                if (xx < 0 && yy > 0)
                {
                    azymut = 270 + azymut;
                }
            }
            else
            {
                // Straight up gives 0; straight down gives 180, and so does p1 equal to p2.
                if (yy > 0)
                {
                    azymut = 0;
                }
                else
                {
                    azymut = 180;
                }
            }

            return azymut;
        }
        /// <summary>
        /// Moves p by distance l along the bearing wind - 180, i.e. opposite to wind, with sin for
        /// X and cos for Y as in azymut; e.g. wind 90 moves p l units toward -X.
        /// </summary>
        public Point normalny(Point p, double wind, double l)
        {
            Point punkt = new Point(0, 0);
            double a = (wind - 180) * Math.PI / 180;
            punkt.X = p.X + l * Math.Sin(a);
            punkt.Y = p.Y + l * Math.Cos(a);
            return punkt;
        }
        /// <summary>
        /// Places a map coordinate in the MapBox by its fraction across the current envelope. Y is
        /// negated and offset by the height because screen Y grows downward: the envelope centre
        /// lands at (Width/2, Height/2) and Min lands at (0, Height). Convert.ToInt64 rounds each
        /// value to a whole pixel.
        /// </summary>
        public PointF PointGeo2Screen(Point p, MapBox o)
        {
            PointF w = new PointF(0, 0);
            double x1 = (p.X - o.Map.Envelope.Min.X) / (o.Map.Envelope.Max.X - o.Map.Envelope.Min.X);
            double y1 = -(p.Y - o.Map.Envelope.Min.Y) / (o.Map.Envelope.Max.Y - o.Map.Envelope.Min.Y);

            w.X = Convert.ToInt64(o.Size.Width * x1);
            w.Y = o.Size.Height + Convert.ToInt64(o.Size.Height * y1);

            return w;
        }
        /// <summary>
        /// Finds where the n-th of a set of parallel lines spaced l apart meets the line through
        /// (x1,y1) and (x2,y2). The parallels run at b = 180 - normalna degrees through (x0,y0). ik
        /// = l / cos(b) is their vertical step, which gives a perpendicular spacing of l, so line n
        /// is y = A(x - x0) + y0 + n*ik.
        /// </summary>
        public Point N_punkt(int n, double l, double normalna, double x0, double y0, double x1, double y1, double x2, double y2)
        {
            Point p = new Point(0, 0);

            double b = (180 - normalna) * Math.PI / 180;
            double A = Math.Tan(b);

            double a, bx, ik;

            // For normalna 0, 180 or 360 the parallels are horizontal, so the n-th one is a Y
            // value: y0 + n*l for 180, and y0 - n*l for 0 or 360. With y0 10, n 2 and l 5 that
            // gives 20 or 0. X then comes from the given line, or is x1 when that line is
            // vertical.
            if (normalna == 360 || normalna == 180 || normalna == 0)
            {
                p.Y = y0 + n * l;

                if (normalna == 0 || normalna == 360)
                {
                    p.Y = y0 - n * l;
                }

                if (x1 != x2)
                {
                    a = (y1 - y2) / (x1 - x2);
                    bx = (y2 * x1 - y1 * x2) / (x1 - x2);
                    p.X = (p.Y - bx) / a;

                    return p;
                }
                else
                {
                    p.X = x1;

                    return p;
                }
            }
            else
            {
                ik = l / Math.Cos(b);

                if (x1 != x2)
                {
                    a = (y1 - y2) / (x1 - x2);
                    bx = (y2 * x1 - y1 * x2) / (x1 - x2);
                    // Solves a*x + bx = A*(x - x0) + y0 + n*ik for x.
                    p.X = (bx - n * ik - y0 + A * x0) / (A - a);
                    p.Y = a * p.X + bx;
                    return p;
                }
                else
                {
                    p.X = x1;
                    // For a vertical given line, X is fixed at x1 and Y comes from the parallel.
                    // The tangent of 360 - normalna degrees equals A, because tangent repeats
                    // every 180 degrees.
                    p.Y = Math.Tan(azymut2alfa(normalna) * Math.PI / 180) * (p.X - x0) + y0 + n * ik;
                    return p;
                }
            }
        }
        /// <summary>
        /// Computes an X,Y offset from w, f, s, d and the roll and pitch angles. Roll and pitch go
        /// straight into Math.Sin, Cos and Tan, so they must be in radians. znakx and znaky
        /// multiply whole terms, so their sign flips those terms.
        /// </summary>
        public Point Peak(double w, double f, double s, double d, double roll, double pitch, double znakx, double znaky)
        {
            Point p1 = new Point(0, 0);

            p1.X = znakx * w * Math.Sqrt(4 * f * f + s * s / 10000) / (2 * f * Math.Cos(pitch) - znaky * s / 100 * Math.Sin(pitch)) * (s / (200 * Math.Sqrt(f * f + d * d / 40000)) - znakx * Math.Tan(roll)) / (1 - s / (200 * Math.Sqrt(f * f + d * d / 40000)) * Math.Tan(roll));
            p1.Y = (znaky * w * Math.Sqrt(4 * f * f + d * d / 10000) / (2 * f * Math.Cos(roll) - znaky * d / 100 * Math.Sin(roll))) * (d / (200 * Math.Sqrt(f * f + s * s / 40000)) + znaky * Math.Tan(pitch)) / (1 - d / (200 * Math.Sqrt(f * f + s * s / 40000)) * Math.Tan(pitch));

            return p1;
        }
        /// <summary>
        /// Rotates p about the origin by head radians, clockwise in a Y-up plane: a head of π/2
        /// turns (1,0) into (0,-1).
        /// </summary>
        public Point Turn2Head(Point p, double head)
        {
            Point p1 = new Point(0, 0);
            p1.X = (p.Y * Math.Sin(head)) + (p.X * Math.Cos(head));
            p1.Y = (p.Y * Math.Cos(head)) - (p.X * Math.Sin(head));
            return p1;
        }
    }
}
