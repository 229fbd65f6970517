/*
 * Reads and edits polygons stored in a VectorLayer whose DataSource is a GeometryProvider.
 * ita_geometria indexes its Geometries list, and ity_punkt indexes the exterior-ring vertices of
 * that geometry, which is cast to Polygon. Point_from_Geometry returns a fresh Point with copied
 * coordinates, so moves read a vertex, shift the copy and write it back through Point2Geometry.
 * The hit tests turn vertices into pixels with Map.WorldToImage and compare pixel distances, while
 * w_polu and ClockwiseGeometry work on azimuths from MBMathematics. The centroid, vertex and
 * vertex-count readers return (0,0) or 0 when the layer holds no polygon; the writers have no such
 * guard.
 */
using System.Drawing;
using SharpMap.Geometries;
using SharpMap.Layers;
using SharpMap.Forms;
using System.Windows.Forms;
using SharpMap.Rendering;
using SharpMap.Rendering.Thematics;
using SharpMap.Styles;
using SharpMap.Data.Providers;
using Point = SharpMap.Geometries.Point;

namespace MB4
{
    public class MBSharpMapTools
    {
        /// <summary>
        /// Stateless helper for azimuths and distances, so one instance serves every call.
        /// </summary>
        MBMathematics MBM = new MBMathematics();

        /// <summary>
        /// Shifts every stored vertex of the polygon by p - p0; e.g. p0 (0,0) and p (2,3) add 2 to
        /// each X and 3 to each Y. Each vertex is read as a copy, shifted and written back.
        /// </summary>
        public void Points_move_in_Polygon(Point p0, Point p, VectorLayer wektor_pisak, int ita_geometria)
        {
            Point punkt = new Point(0, 0);
            double dx = p.X - p0.X, dy = p.Y - p0.Y;
            for (int ity_punkt = 0; ity_punkt < Count_points_in_Geometry(wektor_pisak, ita_geometria); ity_punkt++)
            {
                punkt = Point_from_Geometry(ity_punkt, wektor_pisak, ita_geometria);

                punkt.X = punkt.X + dx;
                punkt.Y = punkt.Y + dy;

                Point2Geometry(punkt, ity_punkt, wektor_pisak, ita_geometria);
            }
        }
        /// <summary>
        /// Returns the text form of geometry ita_geometria, or "" when the list is empty.
        /// </summary>
        public string Polygon2text(VectorLayer wektor_pisak, int ita_geometria)
        {
            if(((GeometryProvider)wektor_pisak.DataSource).Geometries.Count != 0)
            {
                return ((GeometryProvider)wektor_pisak.DataSource).Geometries[ita_geometria].ToString();
            }
            return "";
        }
        /// <summary>
        /// Copies the centroid of polygon ita_geometria into a new Point; returns (0,0) when the
        /// layer holds no polygon.
        /// </summary>
        public Point centroid_from_Geomery(VectorLayer wektor_pisak, int ita_geometria)
        {
            Point pcent = new Point(0, 0);
            if (Count_Geometries_in(wektor_pisak) > 0)
            {
                SharpMap.Geometries.Geometry g = ((GeometryProvider)wektor_pisak.DataSource).Geometries[ita_geometria];
                pcent.X = ((Polygon)g).Centroid.X;
                pcent.Y = ((Polygon)g).Centroid.Y;
            }
            return pcent;
        }
        public Point Point_from_Geometry(int ity_punkt, VectorLayer wektor_pisak, int ita_geometria)
        {
            Point p = new Point(0, 0);
            if (Count_Geometries_in(wektor_pisak) > 0)
            {
                SharpMap.Geometries.Geometry g = ((GeometryProvider)wektor_pisak.DataSource).Geometries[ita_geometria];
                p.X = ((Polygon)g).ExteriorRing.Vertices[ity_punkt].X;
                p.Y = ((Polygon)g).ExteriorRing.Vertices[ity_punkt].Y;
            }
            return p;
        }
        /// <summary>
        /// Writes p's coordinates into the stored vertex object itself, so the layer sees the
        /// change at once without the geometry being replaced.
        /// </summary>
        public void Point2Geometry(Point p, int ity_punkt, VectorLayer v, int ita_geometria)
        {
            SharpMap.Geometries.Geometry g = ((GeometryProvider)v.DataSource).Geometries[ita_geometria];
            ((Polygon)g).ExteriorRing.Vertices[ity_punkt].X = p.X;
            ((Polygon)g).ExteriorRing.Vertices[ity_punkt].Y = p.Y;
        }
        public int Count_points_in_Geometry(VectorLayer v, int ita_geometria)
        {
            if (Count_Geometries_in(v) > 0)
            {
                SharpMap.Geometries.Geometry g = ((GeometryProvider)v.DataSource).Geometries[ita_geometria];
                // The geometry type is compared by its name; anything other than a Polygon counts
                // as having no vertices.
                if (g.GeometryType.ToString() == "Polygon")
                {
                    return ((Polygon)g).ExteriorRing.Vertices.Count;
                }
                else return 0;
            }
            else return 0;
        }
        /// <summary>
        /// Counts only Polygon entries, so when other geometry types are in the list the result is
        /// below Geometries.Count.
        /// </summary>
        public int Count_Geometries_in(VectorLayer v)
        {
            int ilp_geometrie = 0;

            for (int ita_geometria = 0; ita_geometria < ((GeometryProvider)v.DataSource).Geometries.Count; ita_geometria++)
            {
                if (((GeometryProvider)v.DataSource).Geometries[ita_geometria].GeometryType.ToString() == "Polygon") ilp_geometrie++;
            }

            return ilp_geometrie;
        }
        /// <summary>
        /// Tells ring direction from the first two vertices. Their azimuths from the centroid are
        /// compared, and a clockwise turn of under 180 degrees from vertex 0 to vertex 1 means
        /// clockwise. E.g. azimuths 350 and 10 give -340, which wraps to 20, so the result is true.
        /// Needs at least two vertices.
        /// </summary>
        public bool ClockwiseGeometry(VectorLayer wektor_pisak, int ita_geometria)
        {
            Point pcentu = centroid_from_Geomery(wektor_pisak, ita_geometria);
            Point ita_wierzcholek = Point_from_Geometry(0, wektor_pisak, ita_geometria);
            Point ita_wierzcholek_1 = Point_from_Geometry(1, wektor_pisak, ita_geometria);

            double f0, f1;

            f0 = MBM.azymut(pcentu, ita_wierzcholek);
            f1 = MBM.azymut(pcentu, ita_wierzcholek_1);



            return (do360(f1 - f0) < 180);
        }
        /// <summary>
        /// Wraps by one turn only: -30 becomes 330 and 370 becomes 10. Differences of two azimuths
        /// lie between -360 and 360, so one wrap covers them.
        /// </summary>
        public double do360(double a)
        {
            if (a < 0) return 360 + a;
            else
                if (a > 360) return a - 360;
                else
                return a;
        }
        /// <summary>
        /// Point-in-polygon test by corners. At the middle vertex of each three consecutive
        /// vertices it takes the bearings to the previous vertex (a), the next vertex (b1) and p
        /// (c). p must fall within the angle between the two edges, measured from b1 for clockwise
        /// rings and from a otherwise. One failing corner returns false at once; true needs lp &gt;
        /// 0, punkt equal to -1 and every corner passed.
        /// </summary>
        public bool w_polu(Point p, VectorLayer wektor_pisak, int ita_geometria, int punkt)
        {
            bool b = false;
            int lp = Count_points_in_Geometry(wektor_pisak, ita_geometria);
            bool cw = ClockwiseGeometry(wektor_pisak, ita_geometria);

            if (lp > 0 && punkt == -1)
            {
                for (int z = 0; z < lp - 2; z++)
                {
                    Point ita_wierzcholek = Point_from_Geometry(z, wektor_pisak, ita_geometria);
                    Point ita_wierzcholek_1 = Point_from_Geometry(z + 1, wektor_pisak, ita_geometria);
                    Point ita_wierzcholek_2 = Point_from_Geometry(z + 2, wektor_pisak, ita_geometria);

                    double a, b1, c, f0, f1;

                    a = MBM.azymut(ita_wierzcholek_1, ita_wierzcholek);
                    b1 = MBM.azymut(ita_wierzcholek_1, ita_wierzcholek_2);
                    c = MBM.azymut(ita_wierzcholek_1, p);

                    if (cw)
                    {
                        f0 = do360(c - b1);
                        f1 = do360(a - b1);
                    }
                    else
                    {
                        f0 = do360(c - a);
                        f1 = do360(b1 - a);
                    }

                    // In the clockwise square (0,1),(1,1),(1,0),(0,0), the corner at (1,1) has a
                    // 270 and b1 180. p (0.5,0.5) at 225 gives f0 45, not above f1 90, so it
                    // passes. p (2,0.5) at about 116.6 gives f0 about 296.6 and falls outside.
                    if (f0 > f1) return b;
                }
                b = true;
            }

            return b;
        }
        /// <summary>
        /// Returns the index of the first geometry whose polygon contains p according to w_polu, or
        /// -1. punkt is passed through, and any value other than -1 makes every test fail.
        /// </summary>
        public int check_id_geometry(Point p, VectorLayer wektor_pisak, int punkt)
        {
            for (int ia = 0; ia < Count_Geometries_in(wektor_pisak); ia++)
            {
                if (w_polu(p, wektor_pisak, ia, punkt)) return ia;
            }
            return -1;
        }
        /// <summary>
        /// Vertex hit test in pixels: each vertex goes through Map.WorldToImage, and the first one
        /// closer to p than d is returned; -1 when none is.
        /// </summary>
        public int Detect_PointS(System.Drawing.PointF p, VectorLayer wektor_pisak, int ita_geometria, float d, SharpMap.Forms.MapBox mapBox1)
        {
            Point punkt = new Point(0, 0);

            for (int ity_punkt = 0; ity_punkt < Count_points_in_Geometry(wektor_pisak, ita_geometria); ity_punkt++)
            {
                punkt = Point_from_Geometry(ity_punkt, wektor_pisak, ita_geometria);
                PointF pw = mapBox1.Map.WorldToImage(punkt);

                if (MBM.odlegloscF(p, pw) < d)
                {
                    return ity_punkt;
                }
            }
            return -1;
        }
        /// <summary>
        /// Edge hit test. For the edge from vertex i to i+1, |p-a| + |p-b| - |a-b| is zero on the
        /// segment and grows as p moves off it, so d acts as a pixel tolerance. E.g. a (0,0), b
        /// (10,0) and p (5,3) give about 5.83 + 5.83 - 10 = 1.66. Returns the start vertex index,
        /// or -1.
        /// </summary>
        public int Detect_LineS(System.Drawing.PointF p, VectorLayer wektor_pisak, int ita_geometria, float d, SharpMap.Forms.MapBox mapBox1)
        {
            Point skad = new Point(0, 0);
            Point dokad = new Point(0, 0);

            for (int ity_punkt = 0; ity_punkt < Count_points_in_Geometry(wektor_pisak, ita_geometria) - 1; ity_punkt++)
            {
                skad = Point_from_Geometry(ity_punkt, wektor_pisak, ita_geometria);
                dokad = Point_from_Geometry(ity_punkt + 1, wektor_pisak, ita_geometria);

                PointF pskad = mapBox1.Map.WorldToImage(skad);
                PointF pdokad = mapBox1.Map.WorldToImage(dokad);

                if (MBM.odlegloscF(p, pskad) + MBM.odlegloscF(p, pdokad) - MBM.odlegloscF(pdokad, pskad) < d)
                {
                    return ity_punkt;
                }
            }
            return -1;
        }
        /// <summary>
        /// Inserts after ity_punkt, so an edge index from Detect_LineS places p between that edge's
        /// two vertices.
        /// </summary>
        public void Point_insert_to_Geometry(Point p, VectorLayer wektor_pisak, int ita_geometria, int ity_punkt)
        {
            SharpMap.Geometries.Geometry g = ((GeometryProvider)wektor_pisak.DataSource).Geometries[ita_geometria];
            ((Polygon)g).ExteriorRing.Vertices.Insert(ity_punkt + 1, p);
        }
        public void Point_delete_in_Geometry(VectorLayer wektor_pisak, int ita_geometria, int ity_punkt)
        {
            SharpMap.Geometries.Geometry g = ((GeometryProvider)wektor_pisak.DataSource).Geometries[ita_geometria];
            ((Polygon)g).ExteriorRing.Vertices.RemoveAt(ity_punkt);
        }
        /// <summary>
        /// Appends p after the last vertex.
        /// </summary>
        public void Point_add_to_Geometry(Point p, VectorLayer wektor_pisak, int ita_geometria)
        {
            SharpMap.Geometries.Geometry g = ((GeometryProvider)wektor_pisak.DataSource).Geometries[ita_geometria];
            ((Polygon)g).ExteriorRing.Vertices.Add(p);
        }
        /// <summary>
        /// Shifts only vertex i by p - p0.
        /// </summary>
        public void PointMove(Point p0, Point p, VectorLayer wektor_pisak, int ita_geometria, int i)
        {
            Point punkt = new Point(0, 0);
            double dx = p.X - p0.X, dy = p.Y - p0.Y;

            punkt = Point_from_Geometry(i, wektor_pisak, ita_geometria);

            punkt.X = punkt.X + dx;
            punkt.Y = punkt.Y + dy;

            Point2Geometry(punkt, i, wektor_pisak, ita_geometria);
            // Moving vertex 0 also moves the last vertex by the same offset, which keeps a ring
            // whose last vertex repeats the first closed.
            if (i == 0)
            {
                i = Count_points_in_Geometry(wektor_pisak, ita_geometria) - 1;
                punkt = Point_from_Geometry(i, wektor_pisak, ita_geometria);

                punkt.X = punkt.X + dx;
                punkt.Y = punkt.Y + dy;

                Point2Geometry(punkt, i, wektor_pisak, ita_geometria);
            }
        }
    }
}
