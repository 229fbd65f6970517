// Stand-in for the SharpMap library, which no registry here serves: the geometries that MB4 edits.
// The centroid and the WKT text hand on to NetTopologySuite.
using System.Collections.Generic;
using System.Linq;
using Nts = NetTopologySuite.Geometries;

namespace SharpMap.Geometries
{
    public abstract class Geometry
    {
        protected static readonly Nts.GeometryFactory Factory = new Nts.GeometryFactory();

        /// <summary>
        /// The name of the geometry's class, such as "Polygon" or "Point".
        /// </summary>
        public string GeometryType { get { return GetType().Name; } }

        internal abstract Nts.Geometry ToNts();

        /// <summary>
        /// The WKT text of the geometry.
        /// </summary>
        public override string ToString() { return ToNts().AsText(); }
    }

    public class Point : Geometry
    {
        public Point(double x, double y) { X = x; Y = y; }

        public double X { get; set; }
        public double Y { get; set; }

        internal override Nts.Geometry ToNts() { return Factory.CreatePoint(new Nts.Coordinate(X, Y)); }
    }

    public class LinearRing
    {
        public LinearRing(IEnumerable<Point> vertices) { Vertices = vertices.ToList(); }

        public List<Point> Vertices { get; private set; }
    }

    public class Polygon : Geometry
    {
        public Polygon(LinearRing exteriorRing) { ExteriorRing = exteriorRing; }

        public LinearRing ExteriorRing { get; private set; }

        /// <summary>
        /// The area centroid; the ring must be closed.
        /// </summary>
        public Point Centroid { get { Nts.Point c = ToNts().Centroid; return new Point(c.X, c.Y); } }

        internal override Nts.Geometry ToNts()
        {
            return Factory.CreatePolygon(ExteriorRing.Vertices.Select(v => new Nts.Coordinate(v.X, v.Y)).ToArray());
        }
    }

    public class BoundingBox
    {
        public BoundingBox(Point min, Point max) { Min = min; Max = max; }

        public Point Min { get; private set; }
        public Point Max { get; private set; }
    }
}
