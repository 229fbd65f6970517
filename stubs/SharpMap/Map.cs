// Stand-in for the SharpMap library, which no registry here serves: the map view and the control that
// shows it.
using System;
using System.Drawing;
using System.Windows.Forms;
using SharpMap.Geometries;
using Point = SharpMap.Geometries.Point;

namespace SharpMap
{
    public class Map
    {
        /// <summary>
        /// The world point at the middle of the image.
        /// </summary>
        public Point Center { get; set; } = new Point(0, 0);

        /// <summary>
        /// The world width across the image; the world height follows the image's aspect.
        /// </summary>
        public double Zoom { get; set; }

        /// <summary>
        /// The image size in pixels.
        /// </summary>
        public Size Size { get; set; }

        public BoundingBox Envelope
        {
            get
            {
                double w = Zoom / 2, h = Zoom * Size.Height / Size.Width / 2;
                return new BoundingBox(new Point(Center.X - w, Center.Y - h), new Point(Center.X + w, Center.Y + h));
            }
        }

        /// <summary>
        /// The pixel of a world point, with Y growing downwards from the envelope's top.
        /// </summary>
        public PointF WorldToImage(Point p)
        {
            BoundingBox e = Envelope;
            double skala = Size.Width / Zoom;
            return new PointF((float)((p.X - e.Min.X) * skala), (float)((e.Max.Y - p.Y) * skala));
        }
    }
}

namespace SharpMap.Forms
{
    public class MapBox : Control
    {
        public Map Map { get; } = new Map();

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Map.Size = Size;
        }
    }
}
