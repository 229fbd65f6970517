/*
 * Builds a layer of two 10 by 10 squares and a view of 2 pixels a unit, then runs MBSharpMapTools
 * calls in the order a map-editing form uses them. It finds the polygon under a point, reads each
 * polygon, picks a vertex and an edge of polygon 1 at screen points, and edits through those
 * picked indices. The edits depend on the picks returning 1, the index of vertex (20,10) and of
 * its top edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using SharpMap.Data.Providers;
using SharpMap.Forms;
using SharpMap.Geometries;
using SharpMap.Layers;
using Point = SharpMap.Geometries.Point;

namespace MB4.Example
{
    /// <summary>
    /// What a map-editing form does with MB4: finds, reads and edits the polygons of a layer, and draws
    /// a compass arrow.
    /// </summary>
    class Program
    {
        /// <summary>
        /// The ring goes up, right, down and back to its first vertex, so with Y up it runs
        /// clockwise: Kwadrat(20, 0, 10) gives (20,0), (20,10), (30,10), (30,0), (20,0).
        /// </summary>
        static Polygon Kwadrat(double x, double y, double a)
        {
            return new Polygon(new LinearRing(new[] { new Point(x, y), new Point(x, y + a), new Point(x + a, y + a), new Point(x + a, y), new Point(x, y) }));
        }

        static void Main()
        {
            MBSharpMapTools MBS = new MBSharpMapTools();

            // 200 by 100 pixels over the world (0,0) to (100,50).
            MapBox mapBox1 = new MapBox { Size = new Size(200, 100), Map = { Center = new Point(50, 25), Zoom = 100 } };
            VectorLayer wektor_pisak = new VectorLayer { DataSource = new GeometryProvider(new List<Geometry> { Kwadrat(0, 0, 10), Kwadrat(20, 0, 10) }) };

            // (25,5) lies only inside the second square, so index 1 is expected.
            Console.WriteLine("(25, 5) lies in polygon " + MBS.check_id_geometry(new Point(25, 5), wektor_pisak, -1));
            for (int ita_geometria = 0; ita_geometria < MBS.Count_Geometries_in(wektor_pisak); ita_geometria++)
            {
                Point pcent = MBS.centroid_from_Geomery(wektor_pisak, ita_geometria);
                Console.WriteLine("{0}: {1}, centroid ({2}, {3}), clockwise {4}", ita_geometria, MBS.Polygon2text(wektor_pisak, ita_geometria),
                    pcent.X, pcent.Y, MBS.ClockwiseGeometry(wektor_pisak, ita_geometria));
            }

            // The corners (20,10) and (30,10) of polygon 1 stand at the pixels (40,80) and (60,80).
            int ity_punkt = MBS.Detect_PointS(new PointF(41, 79), wektor_pisak, 1, 5, mapBox1);
            // (50,81) is one pixel off the edge from pixel (40,80) to (60,80), within 2, and the
            // edge is reported by its first vertex, 1.
            int ita_krawedz = MBS.Detect_LineS(new PointF(50, 81), wektor_pisak, 1, 2, mapBox1);
            Console.WriteLine("vertex picked: {0}, edge picked: {1}", ity_punkt, ita_krawedz);

            // The vertex shifts by (-2, 2), from (20,10) to (18,12); it is not vertex 0, so the
            // closing copy stays.
            MBS.PointMove(new Point(20, 10), new Point(18, 12), wektor_pisak, 1, ity_punkt);
            // Inserting after vertex 1 should give (20,0), (18,12), (25,11), (30,10), (30,0),
            // (20,0).
            MBS.Point_insert_to_Geometry(new Point(25, 11), wektor_pisak, 1, ita_krawedz);
            Console.WriteLine("1 after editing: " + MBS.Polygon2text(wektor_pisak, 1));

            new MBTools().kompas(45).Save("compass.png", ImageFormat.Png);
            Console.WriteLine("compass.png written");
        }
    }
}
