/*
 * Checks PageNote, cOnline, cPlayStrokes and cNoteStats directly, outside the main window, in the
 * ui collection so they never run alongside the window tests. Each test gets a fresh unshown label
 * with an InkOverlay attached, and P times points in seconds after the fixed T0, so waits and
 * durations come out exact.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using iScribe.PageNoteData;
using iScribe.PlayStrokes;
using Microsoft.Ink;
using Xunit;

namespace iScribe.Tests
{
    /// <summary>The rules the jobs rest on: stroke splitting, live points, replay and pause marks.</summary>
    [Collection("ui")]
    public class RuleTests : IDisposable
    {
        static readonly DateTime T0 = new DateTime(2026, 1, 1, 10, 0, 0);
        Label page = new Label { Size = new Size(400, 560) };
        InkOverlay overlay;

        public RuleTests()
        {
            overlay = new InkOverlay(page);
        }

        public void Dispose()
        {
            page.Dispose();
        }

        static PointState P(int state, int x, int y, double seconds = 0, int color = 0)
        {
            return new PointState { State = state, X = x, Y = y, PointDateTime = T0.AddSeconds(seconds), PenColor = color };
        }

        /// <summary>Two strokes: 0-1 s, then a wait of 2 s, then 3-5 s; the second one red.</summary>
        static PageNote TwoStrokes()
        {
            PageNote note = new PageNote();
            note.Data.AddRange(new[] { P(1, 10, 20, 0), P(2, 30, 40, 1), P(3, 30, 40, 1),
                                       P(1, 100, 200, 3), P(2, 300, 400, 5), P(3, 300, 400, 5, Color.Red.ToArgb()) });
            return note;
        }

        [Fact]
        public void PageNote_SplitsStrokesAtPenUp()
        {
            PageNote note = TwoStrokes();
            note.Data.Insert(0, P(3, 0, 0));                 // a pen-up with no points before it
            Ink ink = new Ink();
            Strokes strokes = note.CreateInkStrokes(ink);
            Assert.Equal(2, strokes.Count);
            // The second stroke holds only its pen-down and move points; the pen-up point ends it
            // without adding a point.
            Assert.Equal(new[] { new Point(100, 200), new Point(300, 400) }, strokes[1].GetPoints());
            Assert.Equal(Color.Red.ToArgb(), strokes[1].DrawingAttributes.Color.ToArgb());   // from the pen-up point
            Assert.Equal(20, strokes[1].DrawingAttributes.Width);

            // With a height of 1000 each point is turned: y becomes X and x becomes Y counted down
            // from 1000, so (10, 20) gives (20, 990) and (30, 40) gives (40, 970).
            Strokes turned = TwoStrokes().CreateInkStrokes(new Ink(), 1000);
            Assert.Equal(new[] { new Point(20, 990), new Point(40, 970) }, turned[0].GetPoints());
        }

        [Fact]
        public void PageNote_StatsGiveWaitsAndTotalWritingTime()
        {
            List<cNoteStats.StrokeInfo> stats = new List<cNoteStats.StrokeInfo>();
            TimeSpan total = TimeSpan.Zero;
            TwoStrokes().CreateInkStrokes(new Ink(), ref stats, ref total);
            // The first stroke has no wait; the second waits from the first pen-up at 1 s to its
            // own pen-down at 3 s.
            Assert.Equal(new[] { TimeSpan.Zero, TimeSpan.FromSeconds(2) }, stats.Select(s => s.WaitTimeAfterPrevStroke));
            // Writing time adds each stroke's pen-down to pen-up span: 1 s for the first plus 2 s
            // for the second.
            Assert.Equal(TimeSpan.FromSeconds(3), total);
            Assert.Equal(new[] { 100, 300, 200, 400 }, new[] { stats[1].MinX, stats[1].MaxX, stats[1].MinY, stats[1].MaxY });
        }

        [Fact]
        public void Online_StoresRawStatesAndDrawsTurnedSegments()
        {
            Online.cOnline online = new Online.cOnline();
            NoteBook book = new NoteBook();
            int index = -1;
            // DrawStrokes takes 1 for a touching sample and 0 for a lifted one; a pen-up with no
            // stroke open still makes the first page (index goes from -1 to 0) but stores nothing.
            online.DrawStrokes(0, 5, 5, ref book, ref index, ref overlay, ref page, 7);    // a lone pen-up
            Assert.Equal(0, index);
            Assert.Empty(book.PageNotes[0].Data);
            foreach (int[] s in new[] { new[] { 17, 1000, 500 }, new[] { 17, 2000, 600 }, new[] { 0, 2000, 600 } })
                online.DrawStrokes(s[0] == 17 ? 1 : 0, s[1], s[2], ref book, ref index, ref overlay, ref page, 7);
            Assert.Single(book.PageNotes);
            // Stored points keep the raw device x and the states 1, 2, 3, with the given colour on
            // every point.
            Assert.Equal(new[] { 1, 2, 3 }, book.PageNotes[0].Data.Select(p => p.State));
            Assert.Equal(new[] { 1000, 2000, 2000 }, book.PageNotes[0].Data.Select(p => p.X));
            Assert.All(book.PageNotes[0].Data, p => Assert.Equal(7, p.PenColor));
            // Strokes[1] is the segment from the first to the second touching sample: device
            // (1000, 500) is drawn at (500, 28700) and (2000, 600) at (600, 27700).
            Assert.Equal(new[] { new Point(500, 28700), new Point(600, 27700) }, overlay.Ink.Strokes[1].GetPoints());
        }

        [Fact]
        public void PlayStrokes_1xAPointACall_2xAStrokeACall_PauseHolds()
        {
            PageNote note = TwoStrokes();
            bool done = false;
            cPlayStrokes player = new cPlayStrokes();
            // At normal speed each call plays one point: the pen-down adds a stroke and the move
            // adds the segment from it, at the stored coordinates.
            player.PlayStrokes(note, ref overlay, ref page, ref done);
            player.PlayStrokes(note, ref overlay, ref page, ref done);
            Assert.Equal(2, overlay.Ink.Strokes.Count);
            Assert.Equal(new[] { new Point(10, 20), new Point(30, 40) }, overlay.Ink.Strokes[1].GetPoints());
            player.pause = true;
            // While paused a call neither draws nor advances.
            player.PlayStrokes(note, ref overlay, ref page, ref done);
            Assert.Equal(2, overlay.Ink.Strokes.Count);
            player.pause = false;
            // These four calls play up, down, move and up; only down and move draw, giving four
            // strokes, and done waits for one more call after the last point.
            for (int call = 0; call < 4; call++) player.PlayStrokes(note, ref overlay, ref page, ref done);
            Assert.Equal(4, overlay.Ink.Strokes.Count);
            Assert.False(done);
            player.PlayStrokes(note, ref overlay, ref page, ref done);
            Assert.True(done);

            overlay.Ink.DeleteStrokes();
            done = false;
            player = new cPlayStrokes();
            // With the last argument true each call plays a whole stroke, adding the same two ink
            // strokes, and the third call finds nothing left and sets done.
            player.PlayStrokes(note, ref overlay, ref page, ref done, true);
            Assert.Equal(2, overlay.Ink.Strokes.Count);
            player.PlayStrokes(note, ref overlay, ref page, ref done, true);
            Assert.Equal(4, overlay.Ink.Strokes.Count);
            player.PlayStrokes(note, ref overlay, ref page, ref done, true);
            Assert.True(done);
        }

        static cNoteStats.StrokeInfo Waited(int seconds)
        {
            return new cNoteStats.StrokeInfo { MinX = 10, MaxX = 20, MinY = 10, MaxY = 20, WaitTimeAfterPrevStroke = TimeSpan.FromSeconds(seconds) };
        }

        [Fact]
        public void NoteStats_MarksWaitsInTheBandAndClearsOnlyTheMarks()
        {
            Stroke mine = overlay.Ink.CreateStroke(new[] { new Point(1, 1), new Point(2, 2) });
            var stats = new List<cNoteStats.StrokeInfo> { Waited(0), Waited(45), Waited(60), Waited(240), Waited(300) };
            cNoteStats marks = new cNoteStats();
            // The band from 30 s to 59 s marks only the stroke that waited 45 s, adding one mark
            // stroke; 0 s and 60 s fall outside it.
            marks.DrawGraphicsHighlightStroke(TimeSpan.FromSeconds(30), TimeSpan.FromSeconds(59), stats, page, overlay);
            Assert.Equal(2, overlay.Ink.Strokes.Count);      // 45 s only
            // Clearing removes only the marks it added, so the stroke created beforehand stays.
            marks.ClearAddedStrokes(page, overlay);
            Assert.Same(mine, overlay.Ink.Strokes.Single());
            // With zero as the upper bound, the 240 s wait, exactly the lower bound, is left
            // unmarked.
            marks.DrawGraphicsHighlightStroke(TimeSpan.FromMinutes(4), TimeSpan.Zero, stats, page, overlay);
            Assert.Equal(2, overlay.Ink.Strokes.Count);      // 5 m only: the open band is above 4 m
            marks.ClearAddedStrokes(page, overlay);
            Assert.Same(mine, overlay.Ink.Strokes.Single());
        }
    }
}
