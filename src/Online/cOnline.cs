/*
 * Turns a stream of pen samples (status plus device x, y) into stored point records and on-screen
 * ink. DrawStrokes picks the current page note, creating one if none is selected, and routes each
 * sample to OnPenDown, OnPenMove or OnPenUp according to iFlags. Those methods append a PointState
 * to the page's Data, and down and move also draw a segment through DrawInkStrokeGraphics. The
 * instance keeps stroke state between calls in iFlags, PenDown and PreviousPoint, so samples must
 * arrive in order on one instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Ink;
using iScribe;
using iScribe.PageNoteData;

namespace iScribe.Online

{
    public class cOnline
    {
        /// <summary>
        /// Is 0 while the pen is up and 1 once a down sample has been seen; it decides whether a
        /// down sample starts a stroke or continues it.
        /// </summary>
        private int iFlags = 0;
        /// <summary>
        /// Device width used to flip device x into screen y.
        /// </summary>
        private short m_nDeviceW = 29700;

        /// <summary>
        /// End of the last drawn segment; each new point is joined to it.
        /// </summary>
        private System.Drawing.Point PreviousPoint = new Point();
        private bool PenDown = false;
        private float PointScale = 1.0f;

        public void DrawStrokes(int iPenStatus, int x, int y, ref NoteBook CurrentNoteBook, ref int CurrentPageIndex, ref InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {
            // With no page selected, a page note numbered page 1, note 1 is appended and its index
            // written back through the ref, so later calls reuse it.
            if (CurrentPageIndex == -1)
            {
                iScribe.PageNoteData.PageNote tempPageNote = new iScribe.PageNoteData.PageNote();
                tempPageNote.NoteDateTime = DateTime.Now;
                tempPageNote.PageNumber = 1;
                tempPageNote.NoteNumber = 1;

                CurrentNoteBook.PageNotes.Add(tempPageNote);
                CurrentPageIndex = CurrentNoteBook.PageNotes.Count - 1;
            }

            // Any nonzero status counts as pen down.
            if (iPenStatus == 0)//Pen up
            {
                if (iFlags == 1)
                {
                    OnPenUp(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1, PenColor);
                }
                else
                {
                    OnPenUp(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1, PenColor);
                }
                // Reset so the next down sample starts a new stroke.
                iFlags = 0;
            }
            else//Pen down
            {
                if (iFlags == 0)//定位Pen的位置
                {
                    iFlags = 1;
                    OnPenDown(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1, PenColor);
                }
                else
                {
                    OnPenMove(x, y, CurrentNoteBook.PageNotes[CurrentPageIndex], ref oInkOverlay, ref PictureBoxlabel1, PenColor);
                }
            }
        }

        private void OnPenDown(int x, int y, PageNote oPageNote, ref InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {
            PointState tmpPointState = new PointState();
            tmpPointState.State = (int)TriggerType.Down;
            tmpPointState.X = x;
            tmpPointState.Y = y;
            tmpPointState.PointDateTime = DateTime.Now;
            tmpPointState.PenColor = PenColor;

            oPageNote.Data.Add(tmpPointState);

            {
                // Axes are rotated: screen x is device y and screen y is m_nDeviceW minus device
                // x, so x=1000, y=500 gives (500, 28700) at PointScale 1.0.
                int tempPX = y;
                int tempPY = m_nDeviceW - (short)x;
                PenDown = true;
                // PreviousPoint is set to the current point first, so the first segment has zero
                // length and the new stroke is not joined to the previous stroke's end.
                PreviousPoint = new Point((int)(tempPX * PointScale), (int)(tempPY * PointScale));
                DrawInkStrokeGraphics(new Point((int)(tempPX * PointScale), (int)(tempPY * PointScale)), ref oInkOverlay, ref PictureBoxlabel1, PenColor);
            }
        }

        private void OnPenMove(int x, int y, PageNote oPageNote, ref InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {
            {
                int tempPX, tempPY;

                tempPX = y;
                tempPY = m_nDeviceW - (short)x;


                PointState tmpPointState = new PointState();
                tmpPointState.State = (int)TriggerType.Move;
                // Raw device coordinates are stored, not the rotated screen ones.
                tmpPointState.X = x;
                tmpPointState.Y = y;
                tmpPointState.PointDateTime = DateTime.Now;
                tmpPointState.PenColor = PenColor;

                oPageNote.Data.Add(tmpPointState);

                DrawInkStrokeGraphics(new Point((int)(tempPX * PointScale), (int)(tempPY * PointScale)), ref oInkOverlay, ref PictureBoxlabel1, PenColor);
            }
        }

        private void OnPenUp(int x, int y, PageNote oPageNote, ref InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {
            // An Up is recorded only once per stroke, because PenDown is set again only by
            // OnPenDown; nothing is drawn on pen up.
            if (PenDown)
            {
                PointState tmpPointState = new PointState();
                tmpPointState.State = (int)TriggerType.Up;
                tmpPointState.X = x;
                tmpPointState.Y = y;
                tmpPointState.PointDateTime = DateTime.Now;
                tmpPointState.PenColor = PenColor;

                oPageNote.Data.Add(tmpPointState);

                {
                    PenDown = false;
                }
            }
        }

        private void DrawInkStrokeGraphics(Point CurrentPoint, ref InkOverlay oInkOverlay, ref System.Windows.Forms.Label PictureBoxlabel1, int PenColor)
        {

            // Each sample becomes its own two-point Stroke in the overlay's Ink, and PreviousPoint
            // advances so the next segment starts here.
            Point[] ptPoints = new Point[] { PreviousPoint, CurrentPoint };
            Stroke newStroke = oInkOverlay.Ink.CreateStroke(ptPoints);
            PreviousPoint = CurrentPoint;

            // Draws straight onto the label's surface with a temporary Graphics that is disposed
            // right after.
            Graphics g = PictureBoxlabel1.CreateGraphics();
            DrawingAttributes da = new DrawingAttributes();
            // PenColor is read as a packed ARGB integer.
            da.Color = System.Drawing.Color.FromArgb(PenColor);
            oInkOverlay.Renderer.Draw(g, newStroke, da);
            g.Dispose();
        }
    }
}
