/*
 * Replays a page note's samples onto a label, drawing each pen movement as a short ink segment.
 * Both PlayStrokes overloads resume from the currentid cursor, which the object keeps between
 * calls, so repeated calls step through one note. The first overload advances one sample per call
 * and the second one whole stroke per call. PreviousPoint carries the last drawn position into
 * DrawInkStrokeGraphics. IsPlayCompleted is set once the cursor reaches the end of Data.
 */
using System;
using System.Linq;
using Microsoft.Ink;
using System.Drawing;
using System.Windows.Forms;
using iScribe.PageNoteData;

namespace iScribe.PlayStrokes
{
    public class cPlayStrokes
    {
        /// <summary>
        /// Index of the next sample to play. No method of this class resets it.
        /// </summary>
        private Int32 currentid = 0;
        /// <summary>
        /// While this is true, both overloads return without drawing or advancing.
        /// </summary>
        public Boolean pause = false;
        Point PreviousPoint = new Point();
        /// <summary>
        /// Every coordinate is multiplied by this before the int cast, which truncates. At 1,
        /// points pass through unchanged.
        /// </summary>
        float PointScale = 1;

        public void PlayStrokes(iScribe.PageNoteData.PageNote oPageNote, ref InkOverlay oInkOverlay,ref System.Windows.Forms.Label PictureBoxlabel1, ref Boolean IsPlayCompleted)
        {
            if (currentid != oPageNote.Data.Count)
            {
                if (pause == false)
                {
                        for (Int32 index = currentid; index <= oPageNote.Data.Count - 1; index++)
                    {
                        if (oPageNote.Data[index].State == (int)TriggerType.Down)//inkpointer down event
                        {
                            // A Down first sets PreviousPoint to itself, so the segment drawn for
                            // it has zero length and the new stroke does not join the last one.
                            PreviousPoint = new Point((int)(oPageNote.Data[index].X * PointScale), (int)(oPageNote.Data[index].Y * PointScale));
                            DrawInkStrokeGraphics(new Point((int)(oPageNote.Data[index].X * PointScale), (int)(oPageNote.Data[index].Y * PointScale)),
                                ref oInkOverlay, ref PictureBoxlabel1, oPageNote.Data[index].PenColor);
                        }
                        else if (oPageNote.Data[index].State == (int)TriggerType.Move)//InkMove event, state = 2 indicates move event, draw ink
                        {
                            DrawInkStrokeGraphics(new Point((int)(oPageNote.Data[index].X * PointScale), (int)(oPageNote.Data[index].Y * PointScale)),
                                ref oInkOverlay, ref PictureBoxlabel1, oPageNote.Data[index].PenColor);
                        }

                        currentid = currentid + 1;

                        // The loop always stops after its first pass, so each call handles exactly
                        // one sample. Up samples only move the cursor.
                        break;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                IsPlayCompleted = true;
            }

        }
        // For smoothing the strokes and faster stroke display after cursor from main form is move to new point location.
        public void PlayStrokes(iScribe.PageNoteData.PageNote oPageNote, ref InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, ref Boolean IsPlayCompleted,Boolean b2xPlay)
        {
            if (currentid != oPageNote.Data.Count)
            {
                if (pause == false)
                {
                    for (Int32 index = currentid; index < oPageNote.Data.Count; index++)
                    {
                        if (oPageNote.Data[index].State == (int)TriggerType.Down)// inkpointerdown event
                        {
                            PreviousPoint = new Point((int)(oPageNote.Data[index].X * PointScale), (int)(oPageNote.Data[index].Y * PointScale));
                            DrawInkStrokeGraphics(new Point((int)(oPageNote.Data[index].X * PointScale), (int)(oPageNote.Data[index].Y * PointScale)),
                                ref oInkOverlay, ref PictureBoxlabel1, oPageNote.Data[index].PenColor);
                        }
                        else if (oPageNote.Data[index].State == (int)TriggerType.Move)// inkpointermove event
                        {
                            DrawInkStrokeGraphics(new Point((int)(oPageNote.Data[index].X * PointScale), (int)(oPageNote.Data[index].Y * PointScale)),
                                ref oInkOverlay, ref PictureBoxlabel1, oPageNote.Data[index].PenColor);
                        }
                        else if (oPageNote.Data[index].State == (int)TriggerType.Up)//InkPointerup event
                        {
                            // The Up is consumed before breaking, so the next call starts at the
                            // following stroke's Down.
                            currentid = currentid + 1;
                            break;                 
                        }

                        // Down and Move samples advance the cursor here. If no Up follows, the
                        // loop runs to the end of Data in this call.
                        currentid = currentid + 1;
                    }
           
                }
                else
                {
                    return;
                }
            }
            else
            {
                IsPlayCompleted = true;
            }
        }

        private void DrawInkStrokeGraphics(Point p, ref InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1,Int32 PenColor)
        {
            Point[] plist = new Point[]   {
				PreviousPoint,
				p
			};
            // The two-point stroke is created in the overlay's Ink and also drawn directly on the
            // label's surface in the sample's colour.
            Stroke stk = oInkOverlay.Ink.CreateStroke(plist);
            // PreviousPoint is updated right away, so the next sample's segment starts where this
            // one ended.
            PreviousPoint = p;
            Graphics g = PictureBoxlabel1.CreateGraphics();
            Microsoft.Ink.DrawingAttributes attr1 = new Microsoft.Ink.DrawingAttributes();
            attr1.Color = Color.FromArgb(PenColor);
            oInkOverlay.Renderer.Draw(g, stk, attr1);
            g.Dispose();
        }
        
    }
}
