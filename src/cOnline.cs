/*
 * Turns a stream of pen samples into a page's list of recorded points and into live ink drawn over
 * a label. Each DrawStrokes call takes a status, where zero means the pen is lifted and any other
 * value means it is touching. It uses iFlags to send the sample to a down, move or up handler. The
 * down and move handlers store the raw sample, remap it into ink coordinates and draw a two-point
 * segment from PreviousPoint. The up handler only records the sample. The second overload also
 * stores and draws a pen colour, and it shares all fields with the first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Ink;
using System.Xml.Serialization;


using iScribe;
using ePenGateway;

namespace iScribe{
    /// <summary>
    /// Keeps per-pen state between calls, so one instance should receive one pen's samples in the
    /// order they arrive.
    /// </summary>
    public class cOnline{
        /// <summary>
        /// Holds 0 while the pen is lifted and 1 after the first touching sample, which tells a
        /// stroke start from a continuation.
        /// </summary>
        int iFlags = 0;
        /// <summary>
        /// The raw x is subtracted from this value to flip that axis when mapping into ink
        /// coordinates.
        /// </summary>
        private short m_nDeviceW = 29700;
        public void DrawStrokes(int iPenStatus, int x, int y, ref PageNoteData.NoteBook CurrentNoteBook, ref int CurrentPageIndex, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1)
        {

            // An index of -1 means no page is selected yet. A first page numbered 1 is appended,
            // and the caller's index is set through the ref to point at it, so later calls reuse
            // that page.
            if (CurrentPageIndex == -1)
            {
                PageNoteData.PageNote poPageNote = new PageNoteData.PageNote();
                poPageNote.NoteDateTime = System.DateTime.Now;
                poPageNote.PageNumber = 1;
                poPageNote.NoteNumber = 1;
                CurrentNoteBook.PageNotes.Add(poPageNote);
                CurrentPageIndex = CurrentNoteBook.PageNotes.Count - 1;
            }

            // A lift sample is recorded as an up point only if a down was recorded first.
            if (iPenStatus == 0)
            {
                if (iFlags == 1)
                {
                    OnPenUp(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1);
                }
                else
                {
                    OnPenUp(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1);
                }
                // Resetting the flag makes the next touching sample start a new stroke.
                iFlags = 0;
            }
            else
            {
                // The first touching sample after a lift starts a stroke, and each later one
                // extends it.
                if (iFlags == 0)
                {
                    iFlags = 1;
                    OnPenDown(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref  oInkOverlay, ref PictureBoxlabel1);
                }
                else
                {
                    OnPenMove(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1);
                }
            }
        }

        /// <summary>
        /// Stores the raw device coordinates, then draws a zero-length segment at the start point,
        /// because PreviousPoint is set to that same point before drawing.
        /// </summary>
        private void OnPenDown(int x, int y, PageNoteData.PageNote OpageNote, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1)
        {
            PageNoteData.PointState PointS = new PageNoteData.PointState();
            PointS.State = (int)PageNoteData.TriggerType.Down;
            PointS.X = x;
            PointS.Y = y;
            PointS.PointDateTime = DateTime.Now;

            OpageNote.Data.Add(PointS);
            // Swaps the axes and flips the device x. For example, x = 1000 and y = 500 give the
            // ink point (500, 28700).
            int nX = y;
            int nY = (short)(m_nDeviceW - (short)x);
            PenDown = true;
            PreviousPoint = new Point(nX, nY);
            DrawInkStrokeGraphics(new Point(nX, nY), ref oInkOverlay, ref PictureBoxlabel1);
        }

        private void OnPenMove(int x, int y, PageNoteData.PageNote OpageNote, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1)
        {
            PageNoteData.PointState PointS = new PageNoteData.PointState();
            PointS.State = (int)PageNoteData.TriggerType.Move;
            PointS.X = x;
            PointS.Y = y;
            PointS.PointDateTime = DateTime.Now;
            OpageNote.Data.Add(PointS);
            int nX = y;
            int nY = (short)(m_nDeviceW - (short)x);
            DrawInkStrokeGraphics(new Point(nX, nY), ref oInkOverlay, ref PictureBoxlabel1);
        }

        /// <summary>
        /// Records the lift at the raw position without drawing anything. An up with no down before
        /// it adds nothing.
        /// </summary>
        private void OnPenUp(int x, int y, PageNoteData.PageNote OpageNote, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1)
        {
            if (PenDown)
            {
                PageNoteData.PointState PointS = new PageNoteData.PointState();
                PointS.State = (int)PageNoteData.TriggerType.Up;
                PointS.X = x;
                PointS.Y = y;
                PointS.PointDateTime = DateTime.Now;
                OpageNote.Data.Add(PointS);
                PenDown = false;
            }
        }

        /// <summary>
        /// Each call adds a new two-point stroke to the overlay's Ink, so a drawn line is stored as
        /// many short strokes. It then paints just that segment onto the label.
        /// </summary>
        private void DrawInkStrokeGraphics(Point CurrentPoint, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1)
        {
            Point[] points = { PreviousPoint, CurrentPoint };
            Stroke oStroke = oInkOverlay.Ink.CreateStroke(points);
            // The points array already holds the old start, so updating PreviousPoint here only
            // changes where the next segment begins.
            PreviousPoint = CurrentPoint;
            // A Graphics object is created for each segment and disposed right after the draw.
            System.Drawing.Graphics oGraphics = PictureBoxlabel1.CreateGraphics();
            oInkOverlay.Renderer.Draw(oGraphics, oStroke);
            oGraphics.Dispose();
        }

        /// <summary>
        /// Holds the last ink-space point drawn, which becomes the start of the next segment.
        /// </summary>
        private Point PreviousPoint = new Point();
        /// <summary>
        /// True between a recorded down and its up. It stops OnPenUp from recording a lift twice or
        /// without a touch.
        /// </summary>
        private bool PenDown = false;

        /// <summary>
        /// Follows the same flow as the first overload, but stores PenColor on every recorded point
        /// and uses it for drawing. It shares iFlags, PenDown and PreviousPoint with the first
        /// overload, so the two overloads should not be interleaved for different pens.
        /// </summary>
        public void DrawStrokes(int iPenStatus, int x, int y, ref PageNoteData.NoteBook CurrentNoteBook, ref int CurrentPageIndex, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {
            if (CurrentPageIndex == -1)
            {
                PageNoteData.PageNote poPageNote = new PageNoteData.PageNote();
                poPageNote.NoteDateTime = System.DateTime.Now;
                poPageNote.PageNumber = 1;
                poPageNote.NoteNumber = 1;
                CurrentNoteBook.PageNotes.Add(poPageNote);
                CurrentPageIndex = CurrentNoteBook.PageNotes.Count - 1;
            }

            if (iPenStatus == 0)
            {
                if (iFlags == 1)
                {
                    OnPenUp(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1, PenColor);
                }
                else
                {
                    OnPenUp(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1, PenColor);
                }
                
                iFlags = 0;
            }
            else
            {
                if (iFlags == 0)
                {
                    iFlags = 1;
                    OnPenDown(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref  oInkOverlay, ref PictureBoxlabel1, PenColor);
                }
                else
                {
                    OnPenMove(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1, PenColor);
                }
            }
        }

        private void OnPenDown(int x, int y, PageNoteData.PageNote OpageNote, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {
            PageNoteData.PointState PointS = new PageNoteData.PointState();
            PointS.State = (int)PageNoteData.TriggerType.Down;
            PointS.X = x;
            PointS.Y = y;
            PointS.PointDateTime = DateTime.Now;
            
            // The colour is kept with each point, so a replay can redraw it without knowing the
            // pen state.
            PointS.PenColor = PenColor;
            OpageNote.Data.Add(PointS);
            int nX = y;
            int nY = (short)(m_nDeviceW - (short)x);
            PenDown = true;
            PreviousPoint = new Point(nX, nY);
            DrawInkStrokeGraphics(new Point(nX, nY), ref oInkOverlay, ref PictureBoxlabel1, PenColor);
        }

        private void OnPenMove(int x, int y, PageNoteData.PageNote OpageNote, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {
            PageNoteData.PointState PointS = new PageNoteData.PointState();
            PointS.State = (int)PageNoteData.TriggerType.Move;
            PointS.X = x;
            PointS.Y = y;
            PointS.PointDateTime = DateTime.Now;
            PointS.PenColor = PenColor;
            OpageNote.Data.Add(PointS);
            int nX = y;
            int nY = (short)(m_nDeviceW - (short)x);
            DrawInkStrokeGraphics(new Point(nX, nY), ref oInkOverlay, ref PictureBoxlabel1, PenColor);
        }

        private void OnPenUp(int x, int y, PageNoteData.PageNote OpageNote, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {
            if (PenDown)
            {
                PageNoteData.PointState PointS = new PageNoteData.PointState();
                PointS.State = (int)PageNoteData.TriggerType.Up;
                PointS.X = x;
                PointS.Y = y;
                PointS.PointDateTime = DateTime.Now;
                PointS.PenColor = PenColor;
                OpageNote.Data.Add(PointS);
                PenDown = false;
            }
        }

        /// <summary>
        /// Differs from the other overload only in rendering with a DrawingAttributes object
        /// carrying the pen colour. The stroke itself is created with the overlay's defaults.
        /// </summary>
        private void DrawInkStrokeGraphics(Point CurrentPoint, ref Microsoft.Ink.InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {
            Point[] points = { PreviousPoint, CurrentPoint };
            Stroke oStroke = oInkOverlay.Ink.CreateStroke(points);
            PreviousPoint = CurrentPoint;
            System.Drawing.Graphics oGraphics = PictureBoxlabel1.CreateGraphics();

            DrawingAttributes da = new DrawingAttributes();
            // The int is read as packed ARGB, so its top byte is alpha. For example, -16777216
            // (0xFF000000) draws opaque black, while 0 gives a fully transparent colour.
            da.Color = System.Drawing.Color.FromArgb(PenColor);
            oInkOverlay.Renderer.Draw(oGraphics, oStroke, da);
            oGraphics.Dispose();
        }
    }
}
