/*
 * Stateless WinForms helpers: one drags a control with the mouse, and one draws a compass arrow
 * into a new bitmap.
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

namespace MB4
{
    public class MBTools
    {
        /// <summary>
        /// e.X and e.Y are relative to the control. Within 200 pixels of its top-left corner the
        /// cursor becomes a hand, and when Myszka is "Left" the control moves by that offset, which
        /// puts its corner under the pointer.
        /// </summary>
        public void ControlMove(Control p, MouseEventArgs e, string Myszka)
        {
            int d = 200;

            if ((e.X > -d) & (e.X < d) & (e.Y > -d) & (e.Y < d))
            {
                Cursor.Current = Cursors.Hand;

                if (Myszka == "Left")
                {
                    p.Location = new System.Drawing.Point(p.Location.X + e.X, p.Location.Y + e.Y);
                }
            }
            else
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Draws a black arrow on a transparent 120x120 bitmap, centred at (60,60) and turned ka
        /// degrees clockwise from up: ka 0 puts the tip at (60,10), and ka 90 puts it at (110,60).
        /// The shaft runs from 50 pixels behind the centre to 20 pixels ahead. The head's base
        /// corners sit 30 pixels out at ±15 degrees. The caller owns the returned bitmap.
        /// </summary>
        public Bitmap kompas(double ka)
        {
            Bitmap btm = new Bitmap(120, 120);
            using (Graphics g = Graphics.FromImage(btm))
            {
                g.Clear(Color.Transparent);
                double k = ka * Math.PI / 180;

                double al = 15 * Math.PI / 180;

                int x0t = (int)(60 - 50 * Math.Sin(k));
                int y0t = (int)(60 + 50 * Math.Cos(k));

                int x1t = (int)(60 + 20 * Math.Sin(k));
                int y1t = (int)(60 - 20 * Math.Cos(k));

                int x2t = (int)(60 + (50) * Math.Sin(k));
                int y2t = (int)(60 - (50) * Math.Cos(k));

                int x3t = (int)(60 + (30) * Math.Sin(k - al));
                int y3t = (int)(60 - (30) * Math.Cos(k - al));

                int x4t = (int)(60 + (30) * Math.Sin(k + al));
                int y4t = (int)(60 - (30) * Math.Cos(k + al));

                SolidBrush brush = new SolidBrush(Color.Black);

                Pen pen = new Pen(brush, 10);
                pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Miter;

                g.FillEllipse(brush, new RectangleF(50, 50, 20, 20));

                g.DrawLine(pen, x0t, y0t, x1t, y1t);

                PointF[] p= { new PointF(x3t, y3t), new PointF(x2t, y2t), new PointF(x4t, y4t), new PointF(x3t, y3t) } ;
                
                g.FillPolygon(brush, p);
                // The 10-pixel mitred outline thickens the filled head.
                g.DrawPolygon(pen, p);
                pen.Dispose();
                brush.Dispose();

                // A 10-pixel white dot over the 20-pixel black hub leaves a black ring.
                brush = new SolidBrush(Color.White);
                g.FillEllipse(brush, new RectangleF(55, 55, 10, 10));
                brush.Dispose();
            }
            return btm;
        }
    }
}
