// Stands in for the Calveren CAD's plug-in API (Calveren.Plugin), a host program that can't be had here:
// a plain in-memory drawing that keeps what a plug-in draws, so that it can be read back.
using System;
using System.Collections.Generic;

namespace Calveren.Plugin
{
    public struct Point
    {
        public double X, Y, Z;

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    /// <summary>
    /// One object of the drawing: a polyline has one section, a lofted solid one per profile.
    /// </summary>
    public class DrawingObject
    {
        public string Kind;
        public bool Closed;
        public List<Point[]> Sections = new List<Point[]>();
        public List<KeyValuePair<string, string>> XData = new List<KeyValuePair<string, string>>();
        public int R, G, B;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, DrawingObject> Drawing = new Dictionary<ulong, DrawingObject>();
        private static ulong lastId;

        private static ulong Add(DrawingObject drawingObject)
        {
            Drawing.Add(++lastId, drawingObject);
            return lastId;
        }

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            Point[] points = new Point[count];
            fixed (Point* p = &first)
            {
                for (int i = 0; i < count; i++)
                    points[i] = p[i];
            }
            DrawingObject pline = new DrawingObject { Kind = "Polyline", Closed = closed };
            pline.Sections.Add(points);
            return Add(pline);
        }

        public static unsafe ulong LoftSolid(ref ulong first, int count)
        {
            DrawingObject solid = new DrawingObject { Kind = "Solid" };
            fixed (ulong* ids = &first)
            {
                for (int i = 0; i < count; i++)
                    solid.Sections.Add((Point[])Drawing[ids[i]].Sections[0].Clone());
            }
            return Add(solid);
        }

        public static void ObjectDelete(ulong id)
        {
            Drawing.Remove(id);
        }

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            Map(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to)
        {
            Map(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));
        }

        private static void Map(ulong id, Func<Point, Point> change)
        {
            foreach (Point[] section in Drawing[id].Sections)
            {
                for (int i = 0; i < section.Length; i++)
                    section[i] = change(section[i]);
            }
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value)
        {
            CCreateObject.Drawing[id].XData.Add(new KeyValuePair<string, string>(key, value));
        }

        public static void SetObjectColor(ulong id, int r, int g, int b)
        {
            DrawingObject drawingObject = CCreateObject.Drawing[id];
            drawingObject.R = r;
            drawingObject.G = g;
            drawingObject.B = b;
        }
    }
}
