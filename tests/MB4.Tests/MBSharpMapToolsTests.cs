/*
 * Warstwy builds small layers and a fixed map view, and the tests check MBSharpMapTools reading,
 * locating, picking and editing polygons by index. xUnit creates a new class instance for each
 * test, so each test gets a fresh v and no edit carries into another test. The expected WKT
 * strings trace the edits step by step.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SharpMap.Data.Providers;
using SharpMap.Forms;
using SharpMap.Geometries;
using SharpMap.Layers;
using Xunit;
using Point = SharpMap.Geometries.Point;

namespace MB4.Tests
{
    static class Warstwy
    {
        /// <summary>
        /// A polygon through the x, y pairs, closed by a copy of the first vertex.
        /// </summary>
        internal static Polygon Wielokat(params double[] xy)
        {
            List<Point> v = new List<Point>();
            // The loop runs one pair past the end, where the modulo wraps back to the first pair
            // and closes the ring: (20,0,26,0,20,6) gives four vertices ending at (20,0). With no
            // numbers the modulo by zero throws.
            for (int i = 0; i <= xy.Length; i += 2) v.Add(new Point(xy[i % xy.Length], xy[(i + 1) % xy.Length]));
            return new Polygon(new LinearRing(v));
        }

        internal static VectorLayer Warstwa(params Geometry[] g)
        {
            return new VectorLayer { DataSource = new GeometryProvider(g.ToList()) };
        }

        /// <summary>
        /// 200 by 100 pixels over the world (0,0) to (100,50).
        /// </summary>
        internal static MapBox Mapa()
        {
            // Setting Size first lets MapBox copy it into Map.Size, which Envelope needs for its
            // height of 50.
            return new MapBox { Size = new Size(200, 100), Map = { Center = new Point(50, 25), Zoom = 100 } };
        }
    }

    public class MBSharpMapToolsTests
    {
        readonly MBSharpMapTools MBS = new MBSharpMapTools();

        // With Y up, the square runs clockwise and the triangle counter-clockwise; the point is no polygon.
        readonly VectorLayer v = Warstwy.Warstwa(Warstwy.Wielokat(0, 0, 0, 10, 10, 10, 10, 0), Warstwy.Wielokat(20, 0, 26, 0, 20, 6), new Point(1, 1));

        [Fact]
        public void Reads_polygons_vertices_centroid_and_text()
        {
            // The layer holds three geometries, but the point is not counted; the square's 5
            // vertices include the closing copy.
            Assert.Equal(2, MBS.Count_Geometries_in(v));
            Assert.Equal(5, MBS.Count_points_in_Geometry(v, 0));
            Assert.Equal(4, MBS.Count_points_in_Geometry(v, 1));
            Assert.Equal(0, MBS.Count_points_in_Geometry(v, 2));
            // The vertex index comes first here, unlike the other calls; vertex 2 of the square is
            // (10,10).
            MBMathematicsTests.Rowne(10, 10, MBS.Point_from_Geometry(2, v, 0));
            // The triangle (20,0), (26,0), (20,6) has its centroid at the mean of its corners,
            // (22,2).
            MBMathematicsTests.Rowne(22, 2, MBS.centroid_from_Geomery(v, 1));
            Assert.Equal("POLYGON ((0 0, 0 10, 10 10, 10 0, 0 0))", MBS.Polygon2text(v, 0));
        }

        [Fact]
        public void An_empty_layer_gives_no_text_no_vertices_and_the_origin()
        {
            VectorLayer pusta = Warstwy.Warstwa();
            // Index 0 of an empty layer gives empty text, no vertices and the origin rather than
            // an exception.
            Assert.Equal("", MBS.Polygon2text(pusta, 0));
            Assert.Equal(0, MBS.Count_points_in_Geometry(pusta, 0));
            MBMathematicsTests.Rowne(0, 0, MBS.centroid_from_Geomery(pusta, 0));
            MBMathematicsTests.Rowne(0, 0, MBS.Point_from_Geometry(0, pusta, 0));
        }

        [Fact]
        public void Finds_orientation_and_the_polygon_holding_a_point()
        {
            Assert.True(MBS.ClockwiseGeometry(v, 0));
            Assert.False(MBS.ClockwiseGeometry(v, 1));
            Assert.Equal(0, MBS.check_id_geometry(new Point(5, 5), v, -1));
            Assert.Equal(1, MBS.check_id_geometry(new Point(21, 1), v, -1));
            // (15,5) falls in the gap between the square and the triangle.
            Assert.Equal(-1, MBS.check_id_geometry(new Point(15, 5), v, -1));
        }

        [Fact]
        public void W_polu_holds_only_with_punkt_minus_1_and_do360_folds_one_turn()
        {
            // (5,5) lies in polygon 0, yet with 0 as the last argument the answer is false.
            Assert.False(MBS.w_polu(new Point(5, 5), v, 0, 0));
            Assert.Equal(330, MBS.do360(-30));
            Assert.Equal(40, MBS.do360(400));
            Assert.Equal(200, MBS.do360(200));
        }

        [Fact]
        public void Picks_a_vertex_and_an_edge_at_a_screen_point()
        {
            // The square's corners (0,10) and (10,10) stand at the pixels (0,80) and (20,80).
            MapBox mapa = Warstwy.Mapa();
            // (19,81) is about 1.4 pixels from the corner at (20,80), inside 3; (10,90) is 10
            // pixels from every corner.
            Assert.Equal(2, MBS.Detect_PointS(new PointF(19, 81), v, 0, 3, mapa));
            Assert.Equal(-1, MBS.Detect_PointS(new PointF(10, 90), v, 0, 3, mapa));
            // (10,80.5) is half a pixel off the edge from vertex 1 to vertex 2, reported by its
            // first vertex.
            Assert.Equal(1, MBS.Detect_LineS(new PointF(10, 80.5f), v, 0, 1, mapa));
            Assert.Equal(-1, MBS.Detect_LineS(new PointF(10, 90), v, 0, 1, mapa));
        }

        [Fact]
        public void Edits_vertices()
        {
            // Point2Geometry sets vertex 1 outright, while PointMove shifts by target minus
            // source: vertex 2 goes from (10,10) to (12,11).
            MBS.Point2Geometry(new Point(1, 11), 1, v, 0);
            MBS.PointMove(new Point(0, 0), new Point(2, 1), v, 0, 2);
            // Moving vertex 0 moves the closing copy with it.
            MBS.PointMove(new Point(0, 0), new Point(-1, -1), v, 0, 0);
            Assert.Equal("POLYGON ((-1 -1, 1 11, 12 11, 10 0, -1 -1))", MBS.Polygon2text(v, 0));

            MBS.Point_insert_to_Geometry(new Point(5, 12), v, 0, 1);
            // The insert leaves (-1,-1), (1,11), (5,12), (12,11), (10,0), (-1,-1); deleting index
            // 4 drops (10,0), and the add appends after the closing copy.
            MBS.Point_delete_in_Geometry(v, 0, 4);
            MBS.Point_add_to_Geometry(new Point(-1, -1), v, 0);
            Assert.Equal("POLYGON ((-1 -1, 1 11, 5 12, 12 11, -1 -1, -1 -1))", MBS.Polygon2text(v, 0));
        }

        [Fact]
        public void Moves_a_whole_polygon()
        {
            // Each triangle vertex, the closing copy included, shifts once by (3,-2); the square
            // is untouched.
            MBS.Points_move_in_Polygon(new Point(1, 1), new Point(4, -1), v, 1);
            Assert.Equal("POLYGON ((23 -2, 29 -2, 23 4, 23 -2))", MBS.Polygon2text(v, 1));
            Assert.Equal("POLYGON ((0 0, 0 10, 10 10, 10 0, 0 0))", MBS.Polygon2text(v, 0));
        }
    }
}
