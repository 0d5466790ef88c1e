// Stand-in for Microsoft.Ink, Windows' Tablet PC ink library, which does not run here. It holds
// only the members iScribe calls. Ink coordinates are HIMETRIC (0.01 mm): the renderer applies its
// view transform, then turns ink units into pixels by the Graphics' DPI (px = himetric * dpi / 2540).
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.Ink
{
    public class DrawingAttributes
    {
        public Color Color = Color.Black;
        public float Width = 53;
    }

    public class Stroke
    {
        private Point[] points;
        public DrawingAttributes DrawingAttributes = new DrawingAttributes();

        internal Stroke(Point[] points)
        {
            this.points = (Point[])points.Clone();
        }

        public Point[] GetPoints()
        {
            return (Point[])points.Clone();
        }

        public void Transform(Matrix matrix)
        {
            matrix.TransformPoints(points);
        }
    }

    public class Strokes : IEnumerable<Stroke>
    {
        private readonly List<Stroke> list = new List<Stroke>();

        public int Count { get { return list.Count; } }
        public Stroke this[int index] { get { return list[index]; } }

        public void Add(Stroke stroke) { list.Add(stroke); }
        internal void Remove(Stroke stroke) { list.Remove(stroke); }
        internal void Clear() { list.Clear(); }

        public IEnumerator<Stroke> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class Ink : System.IDisposable
    {
        public Strokes Strokes { get; } = new Strokes();

        public Strokes CreateStrokes()
        {
            return new Strokes();
        }

        public Stroke CreateStroke(Point[] points)
        {
            Stroke stroke = new Stroke(points);
            Strokes.Add(stroke);
            return stroke;
        }

        public void DeleteStroke(Stroke stroke) { Strokes.Remove(stroke); }
        public void DeleteStrokes() { Strokes.Clear(); }

        /// <summary>The library frees its native ink here; this managed stand-in holds none.</summary>
        public void Dispose() { }
    }

    public class Renderer
    {
        private Matrix viewTransform = new Matrix();

        public void SetViewTransform(Matrix matrix)
        {
            viewTransform = matrix.Clone();
        }

        public void Draw(Graphics g, Stroke stroke)
        {
            Draw(g, stroke, stroke.DrawingAttributes);
        }

        public void Draw(Graphics g, Stroke stroke, DrawingAttributes attributes)
        {
            Point[] inkPoints = stroke.GetPoints();
            if (inkPoints.Length == 0) return;
            PointF[] pts = new PointF[inkPoints.Length == 1 ? 2 : inkPoints.Length];
            for (int i = 0; i < pts.Length; i++)
                pts[i] = inkPoints[i < inkPoints.Length ? i : 0];
            viewTransform.TransformPoints(pts);
            for (int i = 0; i < pts.Length; i++)
                pts[i] = new PointF(pts[i].X * g.DpiX / 2540f, pts[i].Y * g.DpiY / 2540f);
            float width = attributes.Width * viewTransform.Elements[0] * g.DpiX / 2540f;
            using (Pen pen = new Pen(attributes.Color, width < 1 ? 1 : width))
            {
                pen.StartCap = pen.EndCap = LineCap.Round;
                g.DrawLines(pen, pts);
            }
        }
    }

    /// <summary>Holds an Ink and repaints all its strokes whenever the attached control paints.</summary>
    public class InkOverlay
    {
        public Ink Ink { get; } = new Ink();
        public Renderer Renderer { get; } = new Renderer();

        /// <summary>
        /// Unlike Microsoft.Ink's InkOverlay, which collects pen and mouse input as ink on the
        /// control once Enabled is set, this stub collects nothing: strokes appear only through
        /// Ink.CreateStroke, and it just redraws them on each Paint.
        /// </summary>
        public InkOverlay(Control control)
        {
            control.Paint += (sender, e) =>
            {
                foreach (Stroke stroke in Ink.Strokes)
                    Renderer.Draw(e.Graphics, stroke);
            };
        }
    }
}
