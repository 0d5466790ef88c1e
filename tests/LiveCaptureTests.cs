/*
 * Drive the main window through the pen feed, reading results from its private fields by
 * reflection. Each test starts a fresh form on the two-stroke feed and may swap the feed before
 * pressing Connect, since the feed file is read only when a connection opens. The tests cover what
 * a connection records and draws, how ConfiguredDevice gates a WiFi connection, page navigation,
 * pen colour, and saving a notebook and reading it back through the saved-data grid.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using iScribe.PageNoteData;
using iScribe.Properties;
using Xunit;

namespace iScribe.Tests
{
    /// <summary>Live capture from the pen stand-ins, fed through ISCRIBE_PEN.</summary>
    [Collection("ui")]
    public class LiveCaptureTests : IDisposable
    {
        const string Device = "0A1B2C3D4E5F";
        readonly frmMaster form;

        public LiveCaptureTests()
        {
            App.Pen(Device, App.TwoStrokes);
            form = App.Start();
        }

        public void Dispose()
        {
            App.Stop(form);
        }

        NoteBook Notebook { get { return form.Get<NoteBook>("CurrentNoteBook"); } }

        /// <summary>
        /// Presses Connect and waits up to ten seconds for a notebook holding at least points
        /// samples over all its pages; with points 0 it waits only for the notebook to exist.
        /// Pressing it while connected disconnects instead.
        /// </summary>
        void Connect(int points = 6)
        {
            form.Press("btnConnect");
            App.WaitFor(() => Notebook != null && Notebook.PageNotes.Sum(p => p.Data.Count) >= points);
        }

        [Fact]
        public void UsbConnectDrawsAndRecordsThePen()
        {
            // 200 samples of one long stroke along device x 10000 to 19950 at y 5000, ending in a
            // pen-up, then the usual two strokes; the long stroke keeps the feed busy while the
            // page repaints.
            App.Pen(Device, Enumerable.Range(0, 200).Select(i => (i < 199 ? "17 " : "0 ") + (10000 + i * 50) + " 5000").Concat(App.TwoStrokes).ToArray());
            Label page = form.Get<Label>("PictureBoxlabel1");
            form.Press("btnConnect");
            App.WaitFor(() => { page.Refresh(); return Notebook != null && Notebook.PageNotes[0].Data.Count >= 206; });   // the page repaints meanwhile
            Notebook.PageNotes[0].Data.RemoveRange(0, 200);
            Assert.Equal(Device, form.Get<Label>("lblMacID").Text);
            Assert.True(form.Get<CheckBox>("chkBoxConnect").Checked);
            // Status 17 becomes 1 (down) on the first touching sample and 2 (move) after it, and
            // status 0 becomes 3 (up).
            Assert.Equal(new[] { 1, 2, 3, 1, 2, 3 }, Notebook.PageNotes[0].Data.Select(p => p.State));
            // Live drawing adds one ink stroke per touching sample and none per pen-up, so the
            // long stroke's 199 touching samples fill strokes 0 to 198 and stroke 199 is the first
            // point of TwoStrokes; device (1000, 2000) lands at (2000, 28700), device y becoming
            // ink X and ink Y falling as device x grows.
            Assert.Equal(new Point(2000, 28700), form.Ink().Strokes[199].GetPoints()[0]);

            form.Press("btnConnect");
            Assert.Equal("Connect", form.Get<Button>("btnConnect").Text);
            Assert.Equal("-NA-", form.Get<Label>("lblMacID").Text);
            Assert.Null(Notebook);
        }

        [Fact]
        public void ConfigDeviceSavesTheShownID()
        {
            // Settings.Default is shared by every test, so each one sets ConfiguredDevice before
            // relying on it.
            Settings.Default.ConfiguredDevice = "";
            Assert.Equal(new[] { "Device Not Found! Please connect the Device." }, App.Messages(() => form.Press("btnConfigThisDevice")));
            Connect();
            Assert.Equal(new[] { "Device: " + Device + " is Configured Successfully." }, App.Messages(() => form.Press("btnConfigThisDevice")));
            Assert.Equal(Device, Settings.Default.ConfiguredDevice);
        }

        [Fact]
        public void WifiTakesOnlyTheConfiguredDevice()
        {
            form.Get<RadioButton>("rdbtnWIFI").Checked = true;
            Settings.Default.ConfiguredDevice = "";
            Assert.Equal(new[] { "No Device is Configured!. Please Configure the device." }, App.Messages(() => form.Press("btnConnect")));

            Settings.Default.ConfiguredDevice = "FFFFFFFFFFFF";
            // The pump gives the feed time to report its ID, which differs from the configured
            // one, so the form refuses it with a message and keeps no notebook.
            var refused = App.Messages(() => { form.Press("btnConnect"); App.Pump(500); });
            Assert.Equal(new[] { "The Device: " + Device + " is Not Configured! Please Configure the device." }, refused);
            Assert.Null(Notebook);

            Settings.Default.ConfiguredDevice = Device;
            Connect();
            Assert.True(form.Get<CheckBox>("chkBoxConnect").Checked);
            Assert.Equal(Device, form.Get<Label>("lblMacID").Text);
            // Four strokes, one per touching sample and none for the two pen-ups, while the page
            // data keeps all six samples.
            Assert.Equal(4, form.Ink().Strokes.Count);
            Assert.Equal(6, Notebook.PageNotes[0].Data.Count);
        }

        [Fact]
        public void NextPreviousAndGotoPage()
        {
            Connect();
            // Next adds a page only when the current one has ink, and shows the new page empty.
            form.Press("btnNext");
            Assert.Equal(2, Notebook.PageNotes.Count);
            Assert.Empty(form.Ink().Strokes);
            Assert.Equal("1 / 2", form.Get<Label>("lblPageNoteNumber").Text);
            form.Press("btnNext");                           // the new page has no ink: no third page
            Assert.Equal(2, Notebook.PageNotes.Count);

            form.Press("btnPrevious");
            Assert.Equal("1 / 1", form.Get<Label>("lblPageNoteNumber").Text);
            // Going back redraws the first page from its stored points as one stroke per pen-down
            // to pen-up, two instead of the four live ones, at the same place as the live drawing.
            Assert.Equal(2, form.Ink().Strokes.Count);
            Assert.Equal(new Point(2000, 28700), form.Ink().Strokes[0].GetPoints()[0]);

            // Index 2 selects the second page, as the label and the empty ink show.
            form.Get<ComboBox>("cmbGotoPageNumber").SelectedIndex = 2;
            Assert.Equal("1 / 2", form.Get<Label>("lblPageNoteNumber").Text);
            Assert.Empty(form.Ink().Strokes);
        }

        [Fact]
        public void PenColourGoesWithTheNewStrokes()
        {
            App.Pen(Device);
            Connect(0);
            form.Get<ColorDialog>("PenColorDialog").Color = Color.Red;
            // The red is preset on the form's ColorDialog; the handler only confirms whatever
            // dialog btnColorPicker opens by pressing its OK button.
            App.Messages(() => form.Press("btnColorPicker"), dialog =>
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
            form.Press("btnConnect");                        // Disconnect

            App.Pen(Device, App.TwoStrokes);
            Connect();
            Assert.All(Notebook.PageNotes[0].Data, p => Assert.Equal(Color.Red.ToArgb(), p.PenColor));
            form.Press("btnPrevious");
            form.Call("PictureBoxlabel1_Resize", null, EventArgs.Empty);
            Assert.Equal(Color.Red.ToArgb(), form.Ink().Strokes[0].DrawingAttributes.Color.ToArgb());
        }

        [Fact]
        public void SaveWritesTheNotebookThatViewThenLists()
        {
            string folder = App.TempFolder();
            Settings.Default.OutputPath = folder;
            App.Pen(Device);
            Connect(0);
            Assert.Equal(new[] { "No Valid Data to Save." }, App.Messages(() => form.Press("btnSave")));

            App.Pen(Device, App.TwoStrokes);
            Connect();
            form.Press("btnNext");                           // a second page, its points as the gateway hands them on
            // Calls the gateway's point callback directly, as the feed's thread would: down, move
            // and up at device x 9000.
            foreach (short[] s in new[] { new short[] { 17, 9000, 2000 }, new short[] { 17, 9000, 3000 }, new short[] { 0, 9000, 3000 } })
                form.Call("OnlineDataReportEvt", (byte)0, (byte)s[0], s[1], s[2], (short)0);
            // The name dialog first gets a blank name, which is refused with a message and stays
            // open, then a real one.
            var said = App.Messages(() => form.Press("btnSave"), dialog =>
            {
                TextBox name = dialog.Get<TextBox>("txtFileName");
                name.Text = " ";
                dialog.Get<Button>("btnOK").PerformClick();
                name.Text = "notes";
                dialog.Get<Button>("btnOK").PerformClick();
            });
            Assert.Equal(new[] { "Enter a Valid Name", "Valid Data Saved Succesfully." }, said);

            DirectoryInfo saved = new DirectoryInfo(folder).GetDirectories().Single();
            // The folder is named from the device ID, the given name and a suffix; the XML file
            // inside, and its DeviceID element, take the folder's name.
            Assert.StartsWith(Device + "_notes_", saved.Name);
            XmlDocument xml = new XmlDocument();
            xml.Load(Path.Combine(saved.FullName, saved.Name + ".xml"));
            Assert.Equal(saved.Name, xml.SelectSingleNode("//DeviceID").InnerText);
            string[] points = xml.SelectSingleNode("//Note").InnerText.Split(new[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
            // The first page's note holds all six samples with the raw device coordinates, state 1
            // first, and default black as colour.
            Assert.Equal(6, points.Length);
            Assert.StartsWith("1|1000|2000|", points[0]);
            Assert.EndsWith("|" + Color.Black.ToArgb(), points[0]);

            Settings.Default.OutputPath = folder;
            App.Messages(() => form.Press("btnSourcePath"), dialog => dialog.Get<Button>("btnOK").PerformClick());
            form.Press("btnViewSavedData");
            Assert.Equal(saved.Name.Substring(Device.Length + 1), form.Grid().Rows[1].Cells["ParentName"].Value);
            form.ClickCell(3, 1);
            form.ClickCell(0, form.Row("Page_1_1"));
            Assert.Equal(new[] { new Point(2000, 28700), new Point(3000, 28700) }, form.Ink().Strokes[0].GetPoints());   // where it was drawn live
            form.ClickCell(0, form.Row("Page_2_1"));          // note 2, page 1, as recorded
            // The second page's samples at device x 9000 land at ink Y 20700, 8000 below the first
            // page's 28700 for x 1000, the same turn as live drawing.
            Assert.Equal(new[] { new Point(2000, 20700), new Point(3000, 20700) }, form.Ink().Strokes[0].GetPoints());
        }
    }
}
