/*
 * Runs the main window end to end against notebooks written into a fresh temporary folder. The
 * constructor writes two notebooks, points the OutputPath setting at that folder and starts the
 * form, and Dispose stops it again. Each test presses buttons and clicks grid cells by name
 * through the App helpers, then checks grid rows, the ink strokes, pixels of the drawn page, the
 * messages shown, or the files written. View loads the saved notebooks into the grid, and ShowPage
 * builds on it to expand a notebook and open one page row. Playback tests stop the form's timer
 * and call its tick handler themselves, so every step is counted exactly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iScribe.Properties;
using Xunit;

namespace iScribe.Tests
{
    /// <summary>The main window, and the notebooks saved in the data source.</summary>
    [Collection("ui")]
    public class SavedNotebookTests : IDisposable
    {
        /// <summary>
        /// Base time for every point written here; the offsets from it set stroke durations and the
        /// pause between Bob's strokes.
        /// </summary>
        static readonly DateTime T0 = new DateTime(2026, 1, 1, 10, 0, 0);
        /// <summary>
        /// Folder and file name of a notebook; the grid lists it by the part after the first
        /// underscore, as ShowPage and the row lookups below rely on.
        /// </summary>
        const string Alice = "0A1B2C3D4E5F_alice_01012026100000";
        const string Bob = "0A1B2C3D4E5F_bob_02012026100000";
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own empty folder.
        /// </summary>
        readonly string folder = App.TempFolder();
        readonly frmMaster form;

        public SavedNotebookTests()
        {
            // Alice: two pages, a red stroke through the page's centre (ink 10500, 14850) and a blue one.
            App.Notebook(folder, Alice,
                new[] { App.Point(1, 14850, 9500, T0, Color.Red), App.Point(2, 14850, 11500, T0.AddSeconds(1), Color.Red), App.Point(3, 14850, 11500, T0.AddSeconds(1), Color.Red) },
                new[] { App.Point(1, 5000, 5000, T0, Color.Blue), App.Point(2, 6000, 5000, T0.AddSeconds(2), Color.Blue), App.Point(3, 6000, 5000, T0.AddSeconds(2), Color.Blue) });
            // Bob: one page, two strokes with a 45 s pause between them.
            App.Notebook(folder, Bob,
                new[] { App.Point(1, 3000, 3000, T0, Color.Black), App.Point(2, 3000, 4000, T0.AddSeconds(1), Color.Black), App.Point(3, 3000, 4000, T0.AddSeconds(1), Color.Black),
                        App.Point(1, 8000, 3000, T0.AddSeconds(46), Color.Black), App.Point(2, 8000, 4000, T0.AddSeconds(47), Color.Black), App.Point(3, 8000, 4000, T0.AddSeconds(47), Color.Black) });
            // The form reads its saved notebooks from this setting, so it must be set before the
            // form starts.
            Settings.Default.OutputPath = folder;
            form = App.Start();
        }

        public void Dispose()
        {
            // Stops the form created in the constructor, so the next test can start its own.
            App.Stop(form);
        }

        void View()
        {
            // Loads the notebooks from OutputPath into the grid.
            form.Press("btnViewSavedData");
        }

        void ShowPage(string notebook, int page)
        {
            View();
            // Column 3 is the image cell that expands a notebook, and the row is found by the name
            // without its leading ID, for example "alice_01012026100000".
            form.ClickCell(3, form.Row(notebook.Substring(notebook.IndexOf('_') + 1)));
            // Column 0 of a page row opens that page; page rows are named by page and then note,
            // so page 2 of note 1 is "Page_2_1".
            form.ClickCell(0, form.Row("Page_" + page + "_1"));
        }

        /// <summary>The colour drawn at ink point (x, y) of the page as it is shown now.</summary>
        Color Pixel(int x, int y)
        {
            Label page = form.Get<Label>("PictureBoxlabel1");
            using (Bitmap bmp = new Bitmap(page.Width, page.Height))
            {
                page.DrawToBitmap(bmp, new Rectangle(0, 0, page.Width, page.Height));
                // Turns ink units at 2540 per inch into screen pixels at 96 per inch, scaled by
                // the zoom; at zoom 1 the point (10500, 14850) lands on pixel (396, 561) after the
                // casts truncate.
                float px = 96f / 2540f * form.Zoom;
                return bmp.GetPixel((int)(x * px), (int)(y * px));
            }
        }

        [Fact]
        public void StartShowsTheA4PageAtTheWindowsZoom()
        {
            Assert.True(form.Visible);
            Assert.NotNull(form.Icon);
            Assert.True(form.Get<Panel>("LeftPanel").Visible && form.Get<Panel>("RightPanel").Visible);
            // Expected size: the A4 page at screen size, scaled by the form's current zoom.
            Size a4 = PageLayout.PageSetup.A4.Set(PageLayout.Pagesize.Screen).Set(form.Zoom).Size;
            Assert.Equal(a4, form.Get<Label>("PictureBoxlabel1").Size);
        }

        [Fact]
        public void ConfigureKeepsTheFolderAndViewReadsIt()
        {
            Settings.Default.OutputPath = "";
            string other = App.TempFolder();
            App.Notebook(other, "0A1B2C3D4E5F_carol_03012026100000", new[] { App.Point(1, 1, 1, T0, Color.Black) });
            // App.Messages runs the action, hands the dialog that opens to the callback, and
            // returns the texts of the messages shown.
            var refused = App.Messages(() => form.Press("btnSourcePath"), dialog =>
            {
                // A path of one space is refused, and the setting stays empty.
                dialog.Get<TextBox>("txtSourcePath").Text = " ";
                dialog.Get<Button>("btnOK").PerformClick();
                // The dialog stays open after the refusal, so it has to be closed here.
                dialog.Close();
            });
            Assert.Equal(new[] { "Enter a Valid Folder" }, refused);
            Assert.Equal("", Settings.Default.OutputPath);

            App.Messages(() => form.Press("btnSourcePath"), dialog =>
            {
                dialog.Get<TextBox>("txtSourcePath").Text = other;
                dialog.Get<Button>("btnOK").PerformClick();
            });
            Assert.Equal(other, Settings.Default.OutputPath);
            Assert.Equal(other, form.Get<Label>("lblDataSourcePath").Text);
            View();
            // Row 0 holds the "Device ID" header, so the only notebook in the new folder is row 1.
            Assert.Equal(1, form.Row("carol_03012026100000"));
        }

        [Fact]
        public void ViewListsEveryNotebookUnderDeviceID()
        {
            View();
            // A second View must not add duplicate rows; the names below are still one header and
            // two notebooks.
            View();
            Assert.Equal(6, form.Grid().Columns.Count);
            var names = form.Grid().Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ParentName"].Value).ToArray();
            Assert.Equal(new object[] { "Device ID", "alice_01012026100000", "bob_02012026100000" }, names);
        }

        [Fact]
        public void ImageCellExpandsAndCollapsesTheNotebook()
        {
            View();
            form.ClickCell(3, form.Row("alice_01012026100000"));
            var names = form.Grid().Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ParentName"].Value).ToArray();
            Assert.Equal(new object[] { "Device ID", "alice_01012026100000", "Pages", "Page_1_1", "Page_2_1", "bob_02012026100000" }, names);
            form.ClickCell(3, form.Row("alice_01012026100000"));
            // Clicking the image cell again removes the three child rows and leaves the header and
            // both notebooks.
            Assert.Equal(3, form.Grid().Rows.Count);
        }

        [Fact]
        public void PageRowDrawsItsStrokesInTheirColours()
        {
            ShowPage(Alice, 1);
            Assert.Single(form.Ink().Strokes);
            Assert.Equal(Color.Red.ToArgb(), form.Ink().Strokes[0].DrawingAttributes.Color.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Pixel(10500, 14850).ToArgb());
            Assert.True(form.Get<GroupBox>("grpBoxPlay").Enabled);
            // The page's only stroke runs from T0 to one second later, which shows as this total.
            Assert.Equal("00:00:01:000", form.Get<Label>("lblTotalTimeOfWritings").Text);
        }

        void Tick()
        {
            form.Call("PlayTimer_Tick", null, EventArgs.Empty);
        }

        [Fact]
        public void PlayPauseStopAndSpeedsReplayThePage()
        {
            ShowPage(Bob, 1);
            // The timer is stopped after each press of Play so that only the explicit Tick calls
            // move the replay.
            Timer clock = form.Get<Timer>("PlayTimer");
            form.Press("btnPlay");
            clock.Stop();
            Assert.Empty(form.Ink().Strokes);
            Tick(); Tick();
            Assert.Equal(2, form.Ink().Strokes.Count);      // 1x: a point a tick
            form.Press("btnPlay");                           // Pause
            Tick();
            Assert.Equal(2, form.Ink().Strokes.Count);
            form.Press("btnPlay");                           // Play resumes
            clock.Stop();
            Tick(); Tick();
            Assert.Equal(3, form.Ink().Strokes.Count);
            form.Press("btnStop");
            // Stop leaves Bob's two strokes on screen and turns the button back to Play.
            Assert.Equal(2, form.Ink().Strokes.Count);      // the whole page again
            Assert.Equal("Play", form.Get<Button>("btnPlay").Text);

            form.Get<ComboBox>("cmbSpeed").SelectedIndex = 1;
            // The second speed entry sets the timer interval to 10.
            Assert.Equal(10, clock.Interval);
            form.Get<ComboBox>("cmbSpeed").SelectedIndex = 2;
            form.Press("btnPlay");
            clock.Stop();
            Tick();
            Assert.Equal(2, form.Ink().Strokes.Count);      // 2x: a stroke a tick
            Tick(); Tick();
            Assert.Equal(2, form.Ink().Strokes.Count);      // the end redraws the page
            // After the replay ends, the redrawn strokes keep the pen colour they were written in.
            Assert.Equal(Color.Black.ToArgb(), form.Ink().Strokes[1].DrawingAttributes.Color.ToArgb());
            Assert.Equal("Play", form.Get<Button>("btnPlay").Text);
        }

        [Fact]
        public void PauseBandsMarkAndUnmarkTheWait()
        {
            ShowPage(Bob, 1);
            ComboBox bands = form.Get<ComboBox>("cmbWaitBtwStrokes");
            // Marking the pause adds one stroke to the ink on top of Bob's two.
            bands.SelectedIndex = 1;                         // 30 s - 1 m: the 45 s pause
            Assert.Equal(3, form.Ink().Strokes.Count);
            bands.SelectedIndex = 2;                         // 1 m - 2 m: none
            Assert.Equal(2, form.Ink().Strokes.Count);
            bands.SelectedIndex = 1;
            // Going back to the first entry removes the mark, and the stats group stays hidden.
            bands.SelectedIndex = 0;
            Assert.Equal(2, form.Ink().Strokes.Count);
            Assert.False(form.Get<GroupBox>("grpBoxStats").Visible);
        }

        bool Ticked(string row, string column)
        {
            // Reads a check cell of the row with that name as a boolean.
            return Convert.ToBoolean(form.Grid().Rows[form.Row(row)].Cells[column].Value);
        }

        [Fact]
        public void ParentAndPageCheckBoxesFollowEachOther()
        {
            View();
            // Column 1 is the notebook's Select check; ticking it ticks every page row of that
            // notebook in Select2 (column 2).
            form.ClickCell(1, form.Row("alice_01012026100000"));
            Assert.True(Ticked("alice_01012026100000", "Select"));
            Assert.True(Ticked("Page_1_1", "Select2") && Ticked("Page_2_1", "Select2"));

            form.ClickCell(2, form.Row("Page_1_1"));
            Assert.False(Ticked("Page_1_1", "Select2"));
            // Unticking one page unticks the notebook, and ticking it again ticks the notebook
            // back.
            Assert.False(Ticked("alice_01012026100000", "Select"));
            form.ClickCell(2, form.Row("Page_1_1"));
            Assert.True(Ticked("alice_01012026100000", "Select"));

            form.ClickCell(1, form.Row("alice_01012026100000"));
            Assert.False(Ticked("alice_01012026100000", "Select"));
            Assert.False(Ticked("Page_1_1", "Select2") || Ticked("Page_2_1", "Select2"));
            // The backing table of page rows must be cleared as well, not only the grid cells.
            Assert.Empty(form.Get<System.Data.DataTable>("AllChildTable").Select("bCheckedStatus = true"));

            // Page 11 of note 1 and page 1 of note 11 each keep their own check.
            string carol = "0A1B2C3D4E5F_carol_03012026100000", file = Path.Combine(folder, carol, carol + ".xml");
            App.Notebook(folder, carol, new[] { App.Point(1, 1, 1, T0, Color.Black) }, new[] { App.Point(1, 1, 1, T0, Color.Black) });
            // Renames the two page categories in the saved file so that their row names share the
            // same digits in different places.
            File.WriteAllText(file, File.ReadAllText(file).Replace("\"1_1\"", "\"11_1\"").Replace("\"1_2\"", "\"1_11\""));
            View();
            form.ClickCell(3, form.Row("carol_03012026100000"));
            form.ClickCell(2, form.Row("Page_11_1"));
            form.ClickCell(2, form.Row("Page_1_11"));
            // The notebook is ticked only once both page rows are ticked, so each click must land
            // on its own row's check.
            Assert.True(Ticked("carol_03012026100000", "Select"));
        }

        [Fact]
        public void ExportWritesAPdfForEachCheckedNotebook()
        {
            // Before View nothing is loaded, so export refuses just as it does with nothing
            // ticked.
            Assert.Equal(new[] { "No Note(s) Selected" }, App.Messages(() => form.Press("btnExportPdf")));
            View();
            Assert.Equal(new[] { "No Note(s) Selected" }, App.Messages(() => form.Press("btnExportPdf")));
            form.ClickCell(1, form.Row("alice_01012026100000"));
            Assert.Equal(new[] { "PDF(s) Generated" }, App.Messages(() => form.Press("btnExportPdf")));
            string pdf = File.ReadAllText(Path.Combine(folder, Alice, Alice + ".pdf"));
            // The \b keeps "/Type /Pages" out of the count, so only Alice's two page objects
            // match.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(pdf, @"/Type\s*/Page\b").Count);
            // Bob was not ticked, so no PDF may be written for him.
            Assert.False(File.Exists(Path.Combine(folder, Bob, Bob + ".pdf")));
            // "RG" sets the stroking colour in PDF content, and "1 0 0" is red.
            Assert.Contains("1 0 0 RG", FirstContent(Path.Combine(folder, Alice, Alice + ".pdf")));  // the red stroke
        }

        /// <summary>The first page's drawing commands, inflated.</summary>
        static string FirstContent(string pdf)
        {
            byte[] bytes = File.ReadAllBytes(pdf);
            // ASCII decoding gives one character per byte, so the index is also the byte offset;
            // the two extra bytes skip the zlib header in front of the raw deflate data that
            // DeflateStream reads.
            int start = System.Text.Encoding.ASCII.GetString(bytes).IndexOf("stream\n") + "stream\n".Length + 2;
            using (var inflate = new System.IO.Compression.DeflateStream(new MemoryStream(bytes, start, bytes.Length - start), System.IO.Compression.CompressionMode.Decompress))
            using (var reader = new StreamReader(inflate))
                return reader.ReadToEnd();
        }

        [Fact]
        public void HideAndShowTheSidePanels()
        {
            Panel left = form.Get<Panel>("LeftPanel"), right = form.Get<Panel>("RightPanel");
            // Widths are kept so the test can check that showing the panels restores them.
            int leftWidth = left.Width, rightWidth = right.Width;
            form.Press("btnShowHideLeftRightPanels");
            Assert.False(left.Visible || right.Visible);
            Assert.Equal("Show", form.Get<Button>("btnShowHideLeftRightPanels").Text);
            form.Press("btnShowHideLeftRightPanels");
            Assert.True(left.Visible && right.Visible);
            Assert.Equal(new[] { leftWidth, rightWidth }, new[] { left.Width, right.Width });
        }

        [Fact]
        public void ThePageAndItsInkFollowThePanelsSize()
        {
            ShowPage(Alice, 1);
            float zoom = form.Zoom;
            // Shrinks the client area by 100 by 150 pixels, and Pump lets the form handle the
            // resize before the checks.
            form.ClientSize = new Size(form.ClientSize.Width - 100, form.ClientSize.Height - 150);
            App.Pump(100);
            Assert.True(form.Zoom < zoom);
            Assert.Equal(PageLayout.PageSetup.A4.Set(PageLayout.Pagesize.Screen).Set(form.Zoom).Size, form.Get<Label>("PictureBoxlabel1").Size);
            // The ink is mapped with the new zoom, so the red stroke is still found at the same
            // ink point.
            Assert.Equal(Color.Red.ToArgb(), Pixel(10500, 14850).ToArgb());
        }

        [Fact]
        public void Import_SplitsCategoryTurnsAxesAndReadsTheTime()
        {
            string name = "0A1B2C3D4E5F_dave_04012026100000", file = Path.Combine(folder, name, name + ".xml");
            App.Notebook(folder, name, new[] { App.Point(1, 100, 200, T0.AddMilliseconds(123), Color.Green) });
            // Changes the page's category from "1_1" to "3_2"; the import reads it as note 2, page
            // 3.
            File.WriteAllText(file, File.ReadAllText(file).Replace("\"1_1\"", "\"3_2\""));
            View();
            var book = form.Get<System.Collections.Concurrent.ConcurrentDictionary<string, PageNoteData.NoteBook>>("DeviceMacNoteBookDictionary")[name];
            PageNoteData.PageNote note = book.PageNotes.Single();
            Assert.Equal(new[] { 2, 3 }, new[] { note.NoteNumber, note.PageNumber });
            // Axes are turned on import: the file's y (200) becomes X, and its x (100) gives a Y
            // of 29600.
            Assert.Equal(new[] { 200, 29600, Color.Green.ToArgb() }, new[] { note.Data[0].X, note.Data[0].Y, note.Data[0].PenColor });
            // The milliseconds of the point's time survive the import.
            Assert.Equal(T0.AddMilliseconds(123), note.Data[0].PointDateTime);
        }
    }
}
