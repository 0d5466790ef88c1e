/*
 * Holds one page's recorded pen samples and turns them into Microsoft Ink strokes. Each
 * CreateInkStrokes overload walks Data in order and copies Down and Move coordinates into a buffer
 * indexed like Data. At every Up it cuts a stroke out of that buffer. One overload rotates the
 * coordinates, and another also records per-stroke timing and bounding boxes through
 * LoadStrokeInfo. Every stroke is scaled by the shared static PenToInkTranformMatrix.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Ink;
using System.Linq;
using iScribe.PlayStrokes;

namespace iScribe.PageNoteData
{
    public class PageNote
    {
        public Int32 NoteNumber;
        public Int32 PageNumber;
        public DateTime NoteDateTime;

        public Bitmap NoteImage;

        /// <summary>
        /// Samples in recording order. The stroke builders rely on each stroke being a run of
        /// Down/Move entries closed by an Up entry.
        /// </summary>
        public List<PointState> Data = new List<PointState>();

        public Strokes CreateInkStrokes(Ink ink)
        {
            Strokes strokes = ink.CreateStrokes();
            // The buffer has one slot per Data entry and uses the same index. An Up entry leaves
            // its slot empty, and the next stroke starts after it.
            Point[] points = new Point[Data.Count];
            int i = 0; 
            // Index of the Up entry that closed the last stroke. A value of -1 means the next
            // stroke starts at index 0.
            var j = -1; 
            foreach (var pointState in Data)
            {
                if (pointState.State == (int)TriggerType.Down)
                {
                    points[i].X = pointState.X;
                    points[i].Y = pointState.Y;
                }
                else if (pointState.State == (int)TriggerType.Move)
                {
                    points[i].X = pointState.X;
                    points[i].Y = pointState.Y;
                }
                else if (pointState.State == (int)TriggerType.Up)
                {
                    // The stroke is slots j+1 to i-1. For Down, Move, Move, Up at indices 0–3 with
                    // j = -1, i = 3 gives length 3 starting at 0, and j then becomes 3.
                    Point[] points1 = new Point[i - j - 1];
                    Array.Copy(points, j + 1, points1, 0, i - j - 1);
                    // An empty slice makes no stroke and leaves j unchanged.
                    if (points1.Count() != 0)
                    {
                        Stroke str = ink.CreateStroke(points1);
                        str.DrawingAttributes.Width = 20;
                        str.DrawingAttributes.Color = Color.FromArgb(pointState.PenColor);
                        // Scales the stroke's points with the shared matrix built from Scale_X and
                        // Scale_Y.
                        str.Transform(PenToInkTranformMatrix);
                        strokes.Add(str);
                        j = i;
                    }
                }
                i++;
            }
            return strokes;
        }
        /// <summary>
        /// Works like the first overload, but turns each point a quarter turn: new X = Y and new Y
        /// = m_nDeviceW − X. With a width of 1000, the sample (100, 300) becomes (300, 900).
        /// </summary>
        public Strokes CreateInkStrokes(Ink ink, int m_nDeviceW)
        {
            Strokes strokes = ink.CreateStrokes();
            Point[] points = new Point[Data.Count];
            int i = 0;
            var j = -1;
            foreach (var pointState in Data)
            {
                if (pointState.State == (int)TriggerType.Down)
                {
                    points[i].X = pointState.Y;
                    points[i].Y = m_nDeviceW - pointState.X;
                }
                else if (pointState.State == (int)TriggerType.Move)
                {
                    points[i].X = pointState.Y;
                    points[i].Y = m_nDeviceW - pointState.X;
                }
                else if (pointState.State == (int)TriggerType.Up)
                {
                    Point[] points1 = new Point[i - j - 1];
                    Array.Copy(points, j + 1, points1, 0, i - j - 1);
                    if (points1.Count() != 0)
                    {
                        Stroke str = ink.CreateStroke(points1);
                        str.DrawingAttributes.Width = 20;
                        str.DrawingAttributes.Color = Color.FromArgb(pointState.PenColor);
                        str.Transform(PenToInkTranformMatrix);
                        strokes.Add(str);
                        j = i;
                    }
                }
                i++;
            }
            return strokes;
        }
        /// <summary>
        /// Built once and shared by every PageNote. Scale_X and Scale_Y are read only when it is
        /// first created.
        /// </summary>
        private static System.Drawing.Drawing2D.Matrix penToInkTranformMatrix;
        private static float Scale_X = 1;
        private static float Scale_Y = 1;

        internal static System.Drawing.Drawing2D.Matrix PenToInkTranformMatrix
        {
            get
            {
                if (penToInkTranformMatrix == null)
                {
                    penToInkTranformMatrix = new System.Drawing.Drawing2D.Matrix();
                    penToInkTranformMatrix.Scale(Scale_X, Scale_Y);
                }
                return penToInkTranformMatrix;
            }
        }

        public Strokes CreateInkStrokes(Ink ink, ref List<cNoteStats.StrokeInfo> StrokeInfoStats, ref TimeSpan TotalWritingTime)
        {
            Strokes strokes = ink.CreateStrokes();
            Point[] points = new Point[Data.Count];
            int i = 0;
            var j = -1;
            DateTime StrokeStartTime = DateTime.Now;
            DateTime StrokeEndTime = DateTime.Now;
            DateTime PrevStrokeEndTime = DateTime.Now;

            foreach (var pointState in Data)
            {
                if (pointState.State == (int)TriggerType.Down)
                {
                    points[i].X = pointState.X;
                    points[i].Y = pointState.Y;
                    StrokeStartTime = pointState.PointDateTime;
                }
                else if (pointState.State == (int)TriggerType.Move)
                {
                    points[i].X = pointState.X;
                    points[i].Y = pointState.Y;
                }
                else if (pointState.State == (int)TriggerType.Up)
                {
                    Point[] points1 = new Point[i - j - 1];
                    Array.Copy(points, j + 1, points1, 0, i - j - 1);
                    if (points1.Count() != 0)
                    {
                        Stroke str = ink.CreateStroke(points1);
                        str.DrawingAttributes.Width = 20;
                        str.DrawingAttributes.Color = Color.FromArgb(pointState.PenColor);
                        str.Transform(PenToInkTranformMatrix);
                        strokes.Add(str);
                        j = i;

                        StrokeEndTime = pointState.PointDateTime;
                        // This test looks at the list count, so it applies only when the caller
                        // passes an empty list. It makes the first stroke's wait zero.
                        if (StrokeInfoStats.Count == 0)
                            PrevStrokeEndTime = StrokeStartTime;//First Stroke
                        // Example: Down at 1.0 s and Up at 2.5 s give a duration of 1.5 s. If the
                        // next Down comes at 3.0 s, that stroke's wait is 0.5 s. The ref total
                        // grows by each duration.
                        StrokeInfoStats.Add(LoadStrokeInfo(StrokeStartTime, StrokeEndTime, PrevStrokeEndTime, points1,ref TotalWritingTime));
                        PrevStrokeEndTime = StrokeEndTime;
                    }
                }
                i++;
            }
            return strokes;
        }

        private cNoteStats.StrokeInfo LoadStrokeInfo(DateTime StrokeStartTime, DateTime StrokeEndTime, DateTime PrevStrokeEndTime, Point[] StrokePointsArray, ref TimeSpan TotalWritingTime)
        {
            cNoteStats.StrokeInfo stkinfoTobeAdded = new cNoteStats.StrokeInfo();
            // The caller passes only non-empty arrays, which Min and Max need because they throw
            // on an empty sequence.
            stkinfoTobeAdded.MinX = StrokePointsArray.Min(a => a.X);
            stkinfoTobeAdded.MinY = StrokePointsArray.Min(a => a.Y);
            stkinfoTobeAdded.MaxX = StrokePointsArray.Max(a => a.X);
            stkinfoTobeAdded.MaxY = StrokePointsArray.Max(a => a.Y);
            stkinfoTobeAdded.StrokeDuration = (StrokeEndTime.Subtract(StrokeStartTime));
            TotalWritingTime = TotalWritingTime + stkinfoTobeAdded.StrokeDuration;
            stkinfoTobeAdded.WaitTimeAfterPrevStroke = StrokeStartTime.Subtract(PrevStrokeEndTime);
            return stkinfoTobeAdded;
        }

    }

}
