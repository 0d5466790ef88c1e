/*
 * Keeps per-stroke timing and bounding-box records and uses them to mark chosen pauses between
 * strokes. DrawGraphicsHighlightStroke adds a marker stroke to the overlay's Ink for each matching
 * gap, renders it straight onto a label, and counts the markers in AddedStrokesCount.
 * ClearAddedStrokes relies on that count to delete the markers from the end of the Ink's stroke
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Microsoft.Ink;
using System.Drawing;


namespace iScribe.PlayStrokes
{
    public class cNoteStats
    {
        public struct StrokeInfo
        {

            public Int32 MinX;
            public Int32 MaxX;
            public Int32 MinY;
            public Int32 MaxY;
            public TimeSpan StrokeDuration;
            public TimeSpan WaitTimeAfterPrevStroke;
        }        

        private Int32 AddedStrokesCount = 0;
        internal void DrawGraphicsHighlightStroke(TimeSpan StartSpan, TimeSpan EndSpan, List<StrokeInfo> StrokeInfoStats, System.Windows.Forms.Label PictureBoxlabel1, InkOverlay oInkOverlay)
        {
            AddedStrokesCount = 0;
            // Starts at 1 because each gap is measured against the stroke before it.
            for (Int32 a = 1; a < StrokeInfoStats.Count(); a++)
            {

                // A gap matches if it lies between the two spans, inclusive. An EndSpan of zero
                // means no upper bound, so with a StartSpan of 2 s every wait over 2 s matches.
                if ((StrokeInfoStats[a].WaitTimeAfterPrevStroke >= StartSpan && StrokeInfoStats[a].WaitTimeAfterPrevStroke <= EndSpan) || (StrokeInfoStats[a].WaitTimeAfterPrevStroke > StartSpan && EndSpan == TimeSpan.Zero))
                {
                    // The Y term reduces to MaxY, so the marker runs from the previous stroke's
                    // lower-left corner to this stroke's lower-right corner.
                    Point p = new Point(StrokeInfoStats[a - 1].MinX, StrokeInfoStats[a - 1].MinY + (StrokeInfoStats[a - 1].MaxY - StrokeInfoStats[a - 1].MinY));
                    Point p1 = new Point(StrokeInfoStats[a].MaxX, StrokeInfoStats[a].MaxY);

                    Point[] plist = new Point[]   {
				        p,
				        p1
			        };

                    Stroke stk = oInkOverlay.Ink.CreateStroke(plist);
                    Graphics g = PictureBoxlabel1.CreateGraphics();
                    Microsoft.Ink.DrawingAttributes attr1 = new Microsoft.Ink.DrawingAttributes();
                    attr1.Color = Color.Blue;
                    attr1.Width = 100;
                    oInkOverlay.Renderer.Draw(g, stk, attr1);
                    g.Dispose();
                    AddedStrokesCount++;
                }
            }
        }
        internal void ClearAddedStrokes(System.Windows.Forms.Label PictureBoxlabel1, InkOverlay oInkOverlay)
        {
            if (AddedStrokesCount != 0)
            {
                Int32 FirstMarkerIndex = (oInkOverlay.Ink.Strokes.Count - AddedStrokesCount);

                if (FirstMarkerIndex >= 0)
                {
                    for (Int32 a = oInkOverlay.Ink.Strokes.Count - 1; a >= FirstMarkerIndex; a-- )
                        {
                        oInkOverlay.Ink.DeleteStroke(oInkOverlay.Ink.Strokes[a]);
                    }
                }
                PictureBoxlabel1.Refresh();
                AddedStrokesCount = 0;
            } 
            
		}

    }
}
