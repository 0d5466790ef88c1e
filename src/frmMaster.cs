/*
 * Main window of the note viewer and pen-capture tool. View scans each subfolder of the configured
 * output path, turns its first XML file into a NoteBook keyed by DeviceID, and flattens those into
 * ALLParentTable and AllChildTable, which the tree in NestedDG is redrawn from after every expand,
 * collapse or check. Clicking a page draws it on an InkOverlay laid over the centre label;
 * PlayTimer replays it, and the wait-time list highlights strokes. Export turns each checked
 * notebook into a PDF. Online mode takes points from a USB gateway (ePenController) or a Wi-Fi pen
 * (RbtNet), marshals them to the UI thread into CurrentNoteBook, and Save writes that notebook in
 * the XML format View reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Ink;
using System.IO;
using System.Xml;
using ePenGateway;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using iScribe.Properties;
using NoteBook = iScribe.PageNoteData.NoteBook;

namespace iScribe
{
    public partial class frmMaster : Form
    {
        /// <summary>
        /// Parent IDs whose page rows are expanded in the tree. Callers sort it after each add so
        /// ParentChildBinding can walk it with one cursor in step with the ascending IDs of
        /// ALLParentTable. Being static, it is shared by every instance of the form.
        /// </summary>
        private static List<int> listiNoteParentID = new List<int>();
        public static int PaintFlag = 1;
        /// <summary>
        /// Written into the Version element of each saved XML file.
        /// </summary>
        string ApplicationVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Both widths are captured once the form has loaded, and are used to restore the side
        /// panels exactly after the show/hide animation.
        /// </summary>
        static int ActualLeftPanelWidth = 0;
        static int ActualRightPanelWidth = 0;

        /// <summary>
        /// Root folder that ImportXML scans. It stays empty until ReadSourcePath finds a non-blank
        /// OutputPath setting, and while empty View loads nothing.
        /// </summary>
        string sSourcePath = string.Empty;
        /// <summary>
        /// Keyed by the text of each file's DeviceID element, which CreateXML writes as
        /// MAC_user_timestamp. Export uses the same key to name the PDF's folder and file.
        /// </summary>
        ConcurrentDictionary<string, NoteBook> DeviceMacNoteBookDictionary = new ConcurrentDictionary<string, NoteBook>();
        /// <summary>
        /// Holds the orientation enum as an int so CreateXML can write it straight into the
        /// Orientation element.
        /// </summary>
        int CurrentPageOrientation;

        //Variables to handle ink-overlay & Note Book
        InkOverlay oInkOverlay;

        //Variables to handle custom ink-overlay
        private float zoom = 1.0f;
        /// <summary>
        /// Chooses how RecalcZoom sizes the page. It holds the enum's default member until
        /// iPageScaleMode is assigned.
        /// </summary>
        private PageLayout.PageScaleMode oPageScaleMode;
        /// <summary>
        /// Per-stroke statistics for the page last drawn by DrawNote, replaced on each call and
        /// read by the wait-time highlighter.
        /// </summary>
        List<PlayStrokes.cNoteStats.StrokeInfo> StrokeInfoStats = new List<PlayStrokes.cNoteStats.StrokeInfo>();

        /// <summary>
        /// One row per loaded notebook, with iNoteParentID numbered from 1, NoteParentName holding
        /// the dictionary key, and bCheckedStatus. AllChildTable holds one row per page across all
        /// notebooks, appended parent by parent, so each parent's pages form one contiguous run.
        /// </summary>
        DataTable ALLParentTable = new DataTable();
        DataTable AllChildTable = new DataTable();

        /// <summary>
        /// Used both to open the USB gateway and as the integer DeviceType written into saved
        /// files.
        /// </summary>
        ePenGateway.eDeviceType _eDeviceType = eDeviceType.T9WH;

        //Variables to handle Note Book
        NoteBook CurrentNoteBook;
        /// <summary>
        /// Upper-cased MAC of the connected pen, set by the USB version event or the Wi-Fi MAC
        /// event. It prefixes the DeviceID, folder and file name on save.
        /// </summary>
        string sDeviceMACID = string.Empty;
        string sDeviceStatus = string.Empty;
        /// <summary>
        /// Kept in a field so the delegate handed to initDeletgate stays reachable for as long as
        /// the form does.
        /// </summary>
        ePenController.returnPointData OnlineData = null;

        /// <summary>
        /// Replaced on every connect. The pen callbacks use it only while CurrentNoteBook is
        /// non-null, and both are set in the same step.
        /// </summary>
        Online.cOnline ocOnline;
        /// <summary>
        /// Index into CurrentNoteBook.PageNotes, with -1 meaning no page. DrawStrokes receives it
        /// by ref and may move it, and the navigation methods move it too.
        /// </summary>
        int CurrentPageIndex = -1;
        /// <summary>
        /// Page last drawn by DrawNote. Play, Stop and the end of playback all work from it.
        /// </summary>
        PageNoteData.PageNote CurrentPageNote;
        /// <summary>
        /// Subtracted from the stored coordinate when loading, and passed to CreateInkStrokes when
        /// the online pages are redrawn.
        /// </summary>
        int m_nDeviceW = 29700;
        /// <summary>
        /// ARGB value given to DrawStrokes with each online point. Only the colour dialog changes
        /// it.
        /// </summary>
        int PenColor = Color.Black.ToArgb();

        /// <summary>
        /// Dictionary key of the notebook on screen, kept so Stop and the end of playback can call
        /// DrawNote again.
        /// </summary>
        string CurrentDeviceID;

        //Variable to play strokes
        PlayStrokes.cPlayStrokes ocPlayStrokes = null;
        /// <summary>
        /// Passed by ref to PlayStrokes, which sets it when the page has finished; ResetCanvas
        /// clears it.
        /// </summary>
        bool IsPlayCompleted = false;

        //wifi device generator connectivity
        public static epenetdevice_cs.RbtNet rbtnet_ = null;
        /// <summary>
        /// Last sendip reported by the Wi-Fi device IP event, which timer1 hands to configNet.
        /// </summary>
        String useIp = string.Empty;
        /// <summary>
        /// Read from the "optimize" app setting. When it is true, the origin-data callback returns
        /// before drawing anything.
        /// </summary>
        public static bool _optimize = false;
        /// <summary>
        /// Flipped by StartRadio on each Wi-Fi connect. While it is true, every timer1 tick calls
        /// configNet.
        /// </summary>
        bool startConfigNet = false;
        /// <summary>
        /// First IPv4 address of this machine, filled once by timer1. While it is empty, StartRadio
        /// will not turn on network configuration.
        /// </summary>
        string IPAddress = "";

        //Statistics
        PlayStrokes.cNoteStats ocNoteStats = new PlayStrokes.cNoteStats();

        //Delegates
        private delegate void delegateUpdateCheckedStatus(string CheckedStatus);
        /// <summary>
        /// These delegates let UpdateCheckedStatus and UpdateLabel call themselves again on the UI
        /// thread when a device event arrives on another thread.
        /// </summary>
        private delegate void delegateUpdateLabel(string Value, Label ControlName);
        #region Constructor

        public frmMaster()
        {
            InitializeComponent();
            this.WindowState = FormWindowState.Maximized;
            Size WorkArea = SystemInformation.PrimaryMonitorMaximizedWindowSize;
            // Places the window at a 10% offset and 80% of the maximised window size. For example,
            // 1920 by 1040 gives a rectangle at 192, 104 that is 1536 by 832. Load then sets Size
            // and Location again.
            this.Bounds = new Rectangle((int)(0.1 * WorkArea.Width), (int)(0.1 * WorkArea.Height), (int)(0.8 * WorkArea.Width), (int)(0.8 * WorkArea.Height));
            PictureBoxlabel1.Refresh();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion

        #region frmMaster Controls Events
        /// <summary>
        /// The order of these steps matters. The overlay must exist before ResizePicture, because
        /// ScaleInk skips a null overlay, and before the combo indexes are set, because those raise
        /// SelectedIndexChanged handlers that touch the overlay.
        /// </summary>
        private void frmMaster_Load(object sender, EventArgs e)
        {
            this.DoubleBuffered = true;
            this.Size = Screen.PrimaryScreen.WorkingArea.Size;
            this.Location = new Point(Screen.PrimaryScreen.Bounds.X, Screen.PrimaryScreen.Bounds.Y);
            // Every stroke, whether loaded, replayed or captured online, goes into this overlay's
            // Ink, which renders on the label.
            oInkOverlay = new InkOverlay(PictureBoxlabel1);
            ResizePicture();

            // Each assignment raises its handler. Speed index 0 sets PlayTimer to 20 ms, goto
            // index 0 makes GotoPage do nothing, and wait index 0 clears any highlights.
            cmbSpeed.SelectedIndex = 0;
            cmbGotoPageNumber.SelectedIndex = 0;
            cmbWaitBtwStrokes.SelectedIndex = 0;
            rdbtnUSB.Checked = true;

            // Orientation is fixed to portrait before it is saved as an int for CreateXML.
            PageLayout.PageSetup.A4.PageOrientation = PageLayout.PageLayoutOrientation.Potrait;
            // The enum's integer value is saved as Orientation.
            CurrentPageOrientation = (int)PageLayout.PageSetup.A4.PageOrientation;
            ReadSourcePath();

            // This also records the side panel widths the show/hide animation restores to.
            WifiDeviceEventsInitialize();
        }

        private void CenterPanel_Resize(object sender, EventArgs e)
        {
            ResizePicture();
        }

        /// <summary>
        /// Zoom comes first because setting it resizes the label. The location then centres the
        /// label at its new size, and the ink view transform is matched to the new zoom last.
        /// </summary>
        private void ResizePicture()
        {
            RecalcZoom();
            RecalcLocation();
            ScaleInk();
        }

        /// <summary>
        /// AutoScroll is on for every mode except FitPage. FitPage and FitWidth recompute the zoom
        /// from the panel, ActualSize forces 1.0, and Custom only stores the mode.
        /// </summary>
        internal PageLayout.PageScaleMode iPageScaleMode
        {
            get { return oPageScaleMode; }
            set
            {
                oPageScaleMode = value;
                CenterPanel.AutoScroll = (iPageScaleMode != PageLayout.PageScaleMode.FitPage);
                switch (iPageScaleMode)
                {
                    case PageLayout.PageScaleMode.FitPage:
                        RecalcZoom();
                        RecalcLocation();
                        break;
                    case PageLayout.PageScaleMode.FitWidth:
                        RecalcZoom();
                        RecalcLocation();
                        break;
                    case PageLayout.PageScaleMode.ActualSize:
                        Zoom = 1.0f;
                        RecalcLocation();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The setter returns early on an equal value, so the label is not resized needlessly.
        /// Otherwise the label takes the A4 screen size at the new zoom, and that resize raises
        /// PictureBoxlabel1_Resize.
        /// </summary>
        public float Zoom
        {
            get
            {
                return zoom;
            }
            set
            {
                if (zoom == value) return;
                zoom = value;
                PageLayout.PageSetup oDrawPageSetup = PageLayout.PageSetup.A4.Set(PageLayout.Pagesize.Screen).Set(zoom);
                PictureBoxlabel1.Size = oDrawPageSetup.Size;
            }
        }

        /// <summary>
        /// FitPage and FitWidth derive the zoom from the panel's client size. ActualSize and Custom
        /// leave it as it is.
        /// </summary>
        private void RecalcZoom()
        {
            switch (iPageScaleMode)
            {
                case PageLayout.PageScaleMode.FitPage:
                    PageLayout.PageSetup oFitPage = PageLayout.PageSetup.A4.Set(PageLayout.Pagesize.Screen);
                    // Each axis keeps a 10-pixel margin per side, and the smaller ratio wins so
                    // the whole page fits. For a page 800 by 1100 in a 1020 by 700 panel, xZoom is
                    // 1000/800 = 1.25 and yZoom is 680/1100 ≈ 0.62, so the zoom becomes about
                    // 0.62.
                    float xZoom = (CenterPanel.ClientSize.Width - 20) / oFitPage.Width;
                    float yZoom = (CenterPanel.ClientSize.Height - 20) / oFitPage.Height;
                    Zoom = Math.Min(xZoom, yZoom);
                    break;
                case PageLayout.PageScaleMode.FitWidth:
                    // This mode fits only the width, with a 40-pixel margin, and uses the default
                    // page setup rather than A4.
                    Zoom = (CenterPanel.ClientSize.Width - 40) / PageLayout.PageSetup.Default.Set(PageLayout.Pagesize.Screen).Width;
                    break;
                case PageLayout.PageScaleMode.ActualSize:
                case PageLayout.PageScaleMode.Custom:
                default:
                    break;
            }
        }

        /// <summary>
        /// The label is centred on each axis where it fits inside a 10-pixel margin, and otherwise
        /// pinned 10 pixels from the edge. In a 764-wide panel, a 400-wide label gets Left = (764 -
        /// 400) / 2 = 182.
        /// </summary>
        private void RecalcLocation()
        {
            // Vertical scroll is reset first so the Top set below is not shifted by a scrolled
            // position.
            CenterPanel.VerticalScroll.Value = 0;
            if (PictureBoxlabel1.Width < CenterPanel.ClientSize.Width - 20)
            {
                PictureBoxlabel1.Left = (CenterPanel.ClientSize.Width - PictureBoxlabel1.Width) / 2;
            }
            else
            {
                PictureBoxlabel1.Left = 10;
            }
            if (PictureBoxlabel1.Height < CenterPanel.ClientSize.Height - 20)
            {
                PictureBoxlabel1.Top = (CenterPanel.ClientSize.Height - PictureBoxlabel1.Height) / 2;
            }
            else
            {
                PictureBoxlabel1.Top = 10;
            }
        }

        /// <summary>
        /// Only rendering is scaled; the coordinates stored in the strokes stay in ink space. This
        /// does nothing until Load has created the overlay.
        /// </summary>
        private void ScaleInk()
        {
            if (oInkOverlay != null)
            {
                System.Drawing.Drawing2D.Matrix oNewViewTransform = new System.Drawing.Drawing2D.Matrix();
                oNewViewTransform.Scale(Zoom, Zoom);
                oInkOverlay.Renderer.SetViewTransform(oNewViewTransform);
            }
        }

        /// <summary>
        /// The timer is stopped first so no tick runs against the cleared canvas. Dropping the
        /// player makes the next Play start from the first stroke.
        /// </summary>
        private void ResetCanvas()
        {
            this.PlayTimer.Stop();
            ClearInkOverlay();
            if (ocPlayStrokes != null)
            {
                ocPlayStrokes.pause = false;
                // Unpausing before the player is dropped leaves no paused instance behind.
                ocPlayStrokes = null;
            }
            // Setting the index raises cmbSpeed_SelectedIndexChanged, which sets the interval to
            // 20 ms. The wait-time reset below likewise raises a clear of the highlights.
            this.cmbSpeed.SelectedIndex = 0;
            this.btnPlay.Text = "Play";
            this.IsPlayCompleted = false;
            this.cmbWaitBtwStrokes.SelectedIndex = 0;
            this.lblTotalTimeOfWritings.Text = "-NA-";
        }

        /// <summary>
        /// Removes every stroke from the overlay's Ink and invalidates the label so it repaints
        /// empty.
        /// </summary>
        private void ClearInkOverlay()
        {
            oInkOverlay.Ink.DeleteStrokes();
            PictureBoxlabel1.Invalidate();
        }

        /// <summary>
        /// The online page is redrawn after each zoom change, and only while a notebook is open.
        /// The label reads "PageNumber / NoteNumber".
        /// </summary>
        private void PictureBoxlabel1_Resize(Object sender, EventArgs e)
        {
            if (CurrentNoteBook != null)
            {
                if (CurrentNoteBook.PageNotes.Count > 0)
                {
                    ClearInkOverlay();
                    CurrentNoteBook.PageNotes[CurrentPageIndex].CreateInkStrokes(oInkOverlay.Ink, this.m_nDeviceW);
                    lblPageNoteNumber.Text = CurrentNoteBook.PageNotes[CurrentPageIndex].PageNumber.ToString() + " / " + CurrentNoteBook.PageNotes[CurrentPageIndex].NoteNumber.ToString();
                }
            }
        }

        /// <summary>
        /// The USB gateway connection is closed and disposed when the window closes.
        /// </summary>
        private void frmMaster_FormClosing(object sender, FormClosingEventArgs e)
        {
            
            ePenController.GetInstance()._CloseConnect();
            ePenController.GetInstance()._ConnectDispose();
        }
        #endregion frmMaster Controls Events
        
        #region Left Panel
        #region Master View DataSource Section
        private void btnViewSavedData_Click(object sender, EventArgs e)
        {
            MasterLoad();            
        }

        /// <summary>
        /// Rebuilds everything from disk in this order: clear, import, parent table, child table
        /// from the parents, grid columns, then tree rows with nothing expanded. Any earlier check
        /// marks and expansions are discarded.
        /// </summary>
        internal void MasterLoad()
        {
            
            ClearInkOverlay();    
            DeviceMacNoteBookDictionary.Clear();
            this.ALLParentTable = new DataTable();
            this.AllChildTable = new DataTable();
            NestedDG.Rows.Clear();
            ResetDataGridView();
            listiNoteParentID.Clear();
            ImportXML();
            ALLParentNotes();
            AllChildnotes(ALLParentTable);
            DatagridviewColumnsCreate();
            ParentChildBinding(listiNoteParentID, false, 0);
        }
        /// <summary>
        /// Only immediate subfolders of sSourcePath are read, and only the first *.xml file in each
        /// one. Subfolders without XML are skipped. A file must contain both DeviceID and Notes
        /// elements, or the lookup returns null and the import throws.
        /// </summary>
        private void ImportXML()
        {
            if (!string.IsNullOrWhiteSpace(this.sSourcePath))
            {
                DirectoryInfo di = new DirectoryInfo(this.sSourcePath);
                DirectoryInfo[] dirfolder = di.GetDirectories();
                if (dirfolder.Count() > 0)
                {
                    foreach (DirectoryInfo dirInfo in dirfolder)
                    {
                        // Each folder gets a fresh NoteBook, so NoteCount below always matches the
                        // position of the page added for that note.
                        FileInfo[] finfo = dirInfo.GetFiles("*.xml");
                        NoteBook oXMLNotebook = new NoteBook();
                        if (finfo.Length > 0)
                        {
                            XmlDocument xdoc = new XmlDocument();
                            // With a null resolver, no external DTDs or entities are fetched while
                            // the file loads.
                            xdoc.XmlResolver = null;
                            string sPath = finfo[0].FullName;
                            xdoc.Load(sPath);
                            // The "//" XPath takes the first matching element anywhere in the
                            // document.
                            XmlNode oNode = xdoc.DocumentElement.SelectSingleNode("//DeviceID");
                            string sDeviceID = oNode.InnerText;
                            XmlNode oNotesNode = xdoc.DocumentElement.SelectSingleNode("//Notes");
                            for (int NoteCount = 0; NoteCount < oNotesNode.ChildNodes.Count; NoteCount++)
                            {
                                string sNoteNPageID = oNotesNode.ChildNodes[NoteCount].Attributes["Category"].Value;
                                string sPageNote = oNotesNode.ChildNodes[NoteCount].InnerText;
                                // Each Note child's Category attribute carries the page and note
                                // numbers, and its text carries the encoded points.
                                oXMLNotebook = AddPagetoNoteBook(oXMLNotebook, sNoteNPageID, sPageNote, NoteCount);
                            }
                            // Files that share a DeviceID keep only the notebook added first (see
                            // AddNoteBooktoDictionary).
                            AddNoteBooktoDictionary(sDeviceID, oXMLNotebook);
                        }
                    }
                }
            }
        }
        private NoteBook AddPagetoNoteBook(NoteBook oNoteBookXML, string sNoteNPageID, string sPageNote, int index)
        {
            //Forming Notebook from strings
            string[] sPageNoteIDArray = sNoteNPageID.Split('_');
            // The Category attribute is split on '_': CreateXML writes PageNumber first and
            // NoteNumber second. For example, "3_2" gives PageNumber 3 and NoteNumber 2. A
            // value that is missing a field or is not numeric throws here and stops the import.
            int iNoteNumber = int.Parse(sPageNoteIDArray[1]);
            int iPageNumber = int.Parse(sPageNoteIDArray[0]);
            // Point records are separated by '$' and their fields by '|', in the order
            // PageNoteString writes them.
            char[] StrokeSeparator = new char[] { '$' };
            // RemoveEmptyEntries drops the empty piece after the final '$' that every saved record
            // ends with.
            string[] strokes = sPageNote.Split(StrokeSeparator, StringSplitOptions.RemoveEmptyEntries);
            PageNoteData.PageNote oXMLPage = new PageNoteData.PageNote();
            oNoteBookXML.PageNotes.Add(oXMLPage);
            PageNoteData.PointState psXML = new PageNoteData.PointState();
            // index must be the position of the page just added, which ImportXML guarantees by
            // passing NoteCount on a fresh notebook.
            oNoteBookXML.PageNotes[index].NoteNumber = iNoteNumber;
            oNoteBookXML.PageNotes[index].PageNumber = iPageNumber;
            for (int s = 0; s < strokes.Length; s++)
            {
                string PointsString = strokes[s];
                string[] points = PointsString.Split('|');
                psXML.State = Convert.ToInt16(points[0]);
                // X comes from the third field, and Y is m_nDeviceW minus the second field. For
                // "1|100|250|…", X is 250 and Y is 29700 - 100 = 29600. Convert.ToInt16 throws on
                // values outside -32768 to 32767.
                psXML.X = Convert.ToInt16(points[2]);
                psXML.Y = m_nDeviceW - Convert.ToInt16(points[1]);
                // The timestamp must be exactly the 17-digit yyyyMMddHHmmssfff form, or ParseExact
                // throws.
                psXML.PointDateTime = DateTime.ParseExact(points[3], "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
                psXML.PenColor = Convert.ToInt32(points[4]);
                oNoteBookXML.PageNotes[index].Data.Add(psXML);
            }
            return oNoteBookXML;
        }
        /// <summary>
        /// TryAdd returns false for a key already present, so the first notebook loaded under a
        /// DeviceID is kept and later ones are dropped.
        /// </summary>
        private void AddNoteBooktoDictionary(string sDeviceMACID, NoteBook oXMLNotebook)
        {
            DeviceMacNoteBookDictionary.TryAdd(sDeviceMACID, oXMLNotebook);
        }
        private void ALLParentNotes()
        {
            ALLParentTable = GetParentsfromDictionary();
            ALLParentTable.Columns.Add("bCheckedStatus", typeof(bool));
            for (int i = 0; i < ALLParentTable.Rows.Count; i++)
            {
                ALLParentTable.Rows[i]["bCheckedStatus"] = false;
            }
        }
        /// <summary>
        /// IDs start at 1 and follow the dictionary's enumeration order, which need not match the
        /// folder order.
        /// </summary>
        private DataTable GetParentsfromDictionary()
        {
            DataTable ParentTable = new DataTable();
            DataColumn iNoteParentID = new DataColumn("iNoteParentID", typeof(int));
            DataColumn NoteParentName = new DataColumn("NoteParentName", typeof(string));
            ParentTable.Columns.AddRange(new DataColumn[] { iNoteParentID, NoteParentName });
            // With three notebooks, the rows are (1, key), (2, key) and (3, key).
            int DataCnt = 1;
            foreach (KeyValuePair<string, NoteBook> entry in DeviceMacNoteBookDictionary)
            {
                ParentTable.Rows.Add(DataCnt, entry.Key);
                DataCnt++;
            }
            return ParentTable;
        }
        /// <summary>
        /// TableCnt is the running row index in AllChildTable across all parents, and it must equal
        /// the table's row count before each add, because AddingRowDataToTable writes to Rows[cnt].
        /// </summary>
        private void AllChildnotes(DataTable ALLParentTable)
        {
            CreatingTableColumns(AllChildTable);
            // Because parents are processed one after another, each parent's pages stay
            // contiguous. ParentChildBinding relies on this.
            int TableCnt = 0;
            for (int rowindx = 0; rowindx < ALLParentTable.Rows.Count; rowindx++)
            {
                DataTable ChildTable = GetChildsofParents(ALLParentTable.Rows[rowindx]["NoteParentName"].ToString(), Convert.ToInt16(ALLParentTable.Rows[rowindx]["iNoteParentID"]));
                int cntr = 0;
                while (cntr < ChildTable.Rows.Count)
                {
                    try
                    {
                        AddingRowDataToTable(AllChildTable, TableCnt, ChildTable, cntr);
                    }
                    catch (Exception) { }
                    TableCnt++;
                    cntr++;
                }
            }
        }
        /// <summary>
        /// Every column except bCheckedStatus is untyped, so it stores strings. That is why the
        /// filters on AllChildTable quote their values and callers convert with Convert.ToInt16. A
        /// quoted '1' matches only "1" and not "10".
        /// </summary>
        private void CreatingTableColumns(DataTable ChildTable)
        {
            ChildTable.Columns.Add("iNoteID");
            ChildTable.Columns.Add("nNoteName");
            ChildTable.Columns.Add("iNoteParentID");
            ChildTable.Columns.Add("bCheckedStatus", typeof(bool));
        }
        private DataTable GetChildsofParents(string sDeviceID, int iNoteParentID)
        {
            DataTable ChildTable = new DataTable();
            DataColumn iNoteID = new DataColumn("iNoteID", typeof(string));
            DataColumn nNoteName = new DataColumn("nNoteName", typeof(string));
            DataColumn iNoteParentIDs = new DataColumn("iNoteParentID", typeof(int));
            ChildTable.Columns.AddRange(new DataColumn[] { iNoteID, nNoteName, iNoteParentIDs });
            NoteBook oNotebook = DeviceMacNoteBookDictionary[sDeviceID];
            for (int Child = 0; Child < oNotebook.PageNotes.Count; Child++)
            {
                string sNoteNumber = oNotebook.PageNotes[Child].NoteNumber.ToString();
                string sPageNumber = oNotebook.PageNotes[Child].PageNumber.ToString();
                // The ID joins parent, note and page with '_', so each page's ID is its own. For
                // example, parent 1, note 12, page 3 gives "1_12_3".
                string sNoteID = iNoteParentID + "_" + sNoteNumber + "_" + sPageNumber;
                // The display name "Page_note_page" is split on '_' by the click handler to
                // recover the note and page numbers.
                string NoteName = "Page_" + sNoteNumber + "_" + sPageNumber;
                ChildTable.Rows.Add(sNoteID, NoteName, iNoteParentID);
            }
            return ChildTable;
        }
        /// <summary>
        /// The method appends an empty row, then fills it through Rows[cnt], so cnt must be the row
        /// count before the append.
        /// </summary>
        private void AddingRowDataToTable(DataTable NewChildTable, int cnt, DataTable ChildTable, int j)
        {
            NewChildTable.Rows.Add();
            NewChildTable.Rows[cnt]["iNoteID"] = ChildTable.Rows[j]["iNoteID"];
            NewChildTable.Rows[cnt]["nNoteName"] = ChildTable.Rows[j]["nNoteName"];
            NewChildTable.Rows[cnt]["iNoteParentID"] = ChildTable.Rows[j]["iNoteParentID"];
            // Source tables from GetChildsofParents have no bCheckedStatus column, so this read
            // throws there and the catch stores false on the row just added to AllChildTable.
            try
            {
                NewChildTable.Rows[cnt]["bCheckedStatus"] = ChildTable.Rows[j]["bCheckedStatus"];
            }
            catch
            {
                AllChildTable.Rows[cnt]["bCheckedStatus"] = false;
            }
        }
        /// <summary>
        /// The column indexes follow the order of adding: 0 ParentName, 1 Select, 2 Select2, 3 Img,
        /// 4 INoteParentID, 5 INoteID. The binding and click code use these indexes, not the
        /// display order.
        /// </summary>
        private void DatagridviewColumnsCreate()
        {
            //Naming Column for parent child view in NestedDG
            NestedDG.Columns.Add("ParentName", "Parent Name");
            DataGridViewCheckBoxColumn checkBoxColumn = new DataGridViewCheckBoxColumn();
            checkBoxColumn.HeaderText = "";
            checkBoxColumn.Name = "Select";
            NestedDG.Columns.Add(checkBoxColumn);
            DataGridViewCheckBoxColumn checkBoxColumn2 = new DataGridViewCheckBoxColumn();
            checkBoxColumn2.HeaderText = "";
            checkBoxColumn2.Name = "Select2";
            NestedDG.Columns.Add(checkBoxColumn2);
            Image image = Resources.expand;
            DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
            imageColumn.Image = image;
            imageColumn.HeaderText = "";
            imageColumn.Name = "Img";
            NestedDG.Columns.Add(imageColumn);
            NestedDG.Columns.Add("INoteParentID", "NoteParent ID");
            NestedDG.Columns["INoteParentID"].Visible = false;
            NestedDG.Columns.Add("INoteID", "Note ID");
            NestedDG.Columns["INoteID"].Visible = false;
            NestedDG.ShowCellToolTips = false;
            // Only the display order changes here, with the image shown first. e.ColumnIndex still
            // reports 3 for the image column.
            NestedDG.Columns["Img"].DisplayIndex = 0;
            NestedDG.Columns["Select"].DisplayIndex = 1;
            NestedDG.Columns["Select2"].DisplayIndex = 2;
            NestedDG.Columns["ParentName"].DisplayIndex = 3;
            NestedDG.Columns["Img"].ReadOnly = true;
            NestedDG.Columns["Select"].ReadOnly = true;
            NestedDG.Columns["Select2"].ReadOnly = true;
            NestedDG.Columns["ParentName"].ReadOnly = true;
            NestedDG.Columns["Img"].Width = 30;
            NestedDG.Columns["Select"].Width = 20;
            NestedDG.Columns["Select2"].Width = 20;
            NestedDG.Columns["ParentName"].Width = 240;
        }
        /// <summary>
        /// Builds the tree as rows: a "Device ID" header, one row per parent, and for each expanded
        /// parent a "Pages" subheader followed by its page rows. CurrentRowIndex is a parent ID.
        /// The returned pair gives the grid rows of that parent's first and last page, and it stays
        /// {0, 0} when that parent is not expanded.
        /// </summary>
        private int[] ParentChildBinding(List<int> ListiNoteParentID, bool tick, int CurrentRowIndex)
        {
            int[] Index = new int[2];
            int ExpandCnt = 0;
            int j;
            j = NestedDG.Rows.Add();
            NestedDG.Rows[j].Cells["ParentName"].Value = "Device ID";
            NestedDG.Rows[j].DefaultCellStyle.BackColor = SystemColors.MenuBar;
            NestedDG.Rows[j].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            NestedDG.Rows[j].Cells["INoteID"].Value = "0";
            for (int k = 0; k < NestedDG.Columns.Count; k++)
            {
                if (k == 0) { continue; }
                else { MergePaint(j, k); }
            }
            for (int i = 0; i < ALLParentTable.Rows.Count; i++)
            {
                j = NestedDG.Rows.Add();
                NestedDG.Rows[j].Cells["INoteParentID"].Value = ALLParentTable.Rows[i]["iNoteParentID"];
                string sParentName = ALLParentTable.Rows[i]["NoteParentName"].ToString();
                // The displayed name drops everything up to and including the first '_', so
                // "MAC_user_stamp" shows as "user_stamp". A name with no '_' gives IndexOf -1, so
                // PrefixLength is 0 and the name is unchanged.
                int PrefixLength = sParentName.IndexOf("_") + 1;
                sParentName = sParentName.Remove(0, PrefixLength);
                NestedDG.Rows[j].Cells["ParentName"].Value = sParentName;
                NestedDG.Rows[j].Cells["Select"].Value = ALLParentTable.Rows[i]["bCheckedStatus"];
                NestedDG.Rows[j].Cells["Select"].ToolTipText = "Parent";
                NestedDG.Rows[j].Cells["INoteID"].Value = "0";
                // With six columns, only column 2 (Select2) is replaced by a merged cell, so
                // parent rows show no child checkbox.
                for (int k = 1; k < NestedDG.Columns.Count; k++)
                {
                    if (k == 1 || k == 3 || k == 4 || k == 5) { continue; }
                    else { MergePaint(j, k); }
                }
                // ExpandCnt advances only when a parent matches. Because both sequences are
                // ascending, each expanded ID is met in turn.
                if (ListiNoteParentID.Count > ExpandCnt)
                {
                    if (ListiNoteParentID[ExpandCnt] == Convert.ToInt16(ALLParentTable.Rows[i]["iNoteParentID"]))
                    {
                        NestedDG.Rows[j].Cells[3].Value = Resources.collapse;
                        NestedDG.Rows[j].Cells[3].ToolTipText = "collapse";
                        j = NestedDG.Rows.Add();
                        NestedDG.Rows[j].Cells[3].ToolTipText = "collapse";
                        NestedDG.Rows[j].Cells["ParentName"].Value = "Pages";
                        NestedDG.Rows[j].Cells["INoteParentID"].Value = ALLParentTable.Rows[i]["iNoteParentID"];
                        NestedDG.Rows[j].DefaultCellStyle.BackColor = SystemColors.Menu;
                        NestedDG.Rows[j].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                        NestedDG.Rows[j].Cells["INoteID"].Value = "0";
                        MergePaint(j, 1);
                        MergePaint(j, 2);
                        MergePaint(j, 3);

                        bool ProcessBreak = false;
                        DataTable NewChildTable = new DataTable();
                        CreatingTableColumns(NewChildTable);
                        int cnt = 0;
                        // Collects this parent's pages and stops at the first non-matching row
                        // after a match, which is correct only because AllChildTable keeps each
                        // parent's pages contiguous.
                        for (int m = 0; m < AllChildTable.Rows.Count; m++)
                        {
                            if (Convert.ToInt16(AllChildTable.Rows[m]["INoteParentID"]) == ListiNoteParentID[ExpandCnt])
                            {

                                AddingRowDataToTable(NewChildTable, cnt, AllChildTable, m);

                                ProcessBreak = true;
                                cnt++;

                            }
                            else
                            {
                                if (ProcessBreak)
                                {
                                    break;
                                }
                            }

                        }
                        // j is the "Pages" row here. For a Pages row at 4 with three pages, Index
                        // becomes {5, 7}; with no pages it becomes {5, 4}.
                        if (CurrentRowIndex == ListiNoteParentID[ExpandCnt])
                        {
                            Index[0] = j + 1;
                            Index[1] = j + NewChildTable.Rows.Count;
                        }
                        for (int k = 0; k < NewChildTable.Rows.Count; k++)
                        {
                            j = NestedDG.Rows.Add();
                            NestedDG.Rows[j].Cells["ParentName"].Value = NewChildTable.Rows[k]["nNoteName"];
                            NestedDG.Rows[j].Cells["INoteParentID"].Value = NewChildTable.Rows[k]["iNoteParentID"];
                            NestedDG.Rows[j].Cells["INoteID"].Value = NewChildTable.Rows[k]["iNoteID"];
                            NestedDG.Rows[j].Cells["Select2"].Value = NewChildTable.Rows[k]["bCheckedStatus"];
                            // When tick is true, the child boxes are shown checked whatever the
                            // table holds.
                            if (tick) { NestedDG.Rows[j].Cells["Select2"].Value = true; }
                            MergePaint(j, 1);
                            MergePaint(j, 3);
                        }
                        ExpandCnt++;
                    }
                }

            }
            return Index;
        }
        /// <summary>
        /// The cell at column j is replaced by a MergeCells whose LeftColumn and RightColumn are
        /// its neighbours. RColumn is set only for the two checkbox columns.
        /// </summary>
        private MergeCells MergePaint(int i, int j)
        {
            // Mono's cell indexer inserts instead of replacing, so there the old cell goes first.
            if (Type.GetType("Mono.Runtime") != null) NestedDG.Rows[i].Cells.RemoveAt(j);
            NestedDG.Rows[i].Cells[j] = new MergeCells(); //Creating cells in dg
            MergeCells mergecells = (MergeCells)NestedDG.Rows[i].Cells[j];
            mergecells.LeftColumn = j - 1;
            mergecells.RightColumn = j + 1;
            if (j == 1 | j == 2) mergecells.RColumn = true;
            return mergecells;
        }

        /// <summary>
        /// Handling DataError, even with an empty body, keeps the grid from showing its default
        /// error dialog.
        /// </summary>
        private void NestedDG_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }
        /// <summary>
        /// Every click first clears the canvas and disables Play and wait-time until a page is
        /// chosen again. The branch then taken depends on the raw column index: 3 for the image, 0
        /// for the name, 1 for the parent check and 2 for the child check.
        /// </summary>
        private void NestedDG_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ClearInkOverlay();
            ResetCanvas();
            grpBoxPlay.Enabled = false;
            grpBoxStats.Enabled = false;
            this.lblTotalTimeOfWritings.Text = "-NA-";

            // The "Pages" row also carries the "collapse" tooltip, so clicking its image column
            // collapses its parent.
            if (e.ColumnIndex == 3)
            {
                int rowindx;
                int[] indexes;
                if (NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText == "collapse")
                {
                    rowindx = Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value);
                    listiNoteParentID.Remove(Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value));
                    ResetDataGridView();
                    DatagridviewColumnsCreate();
                    indexes = ParentChildBinding(listiNoteParentID, false, rowindx);
                    // Selecting the last child and then the first scrolls both ends into view.
                    // After a collapse, indexes is {0, 0}, so the selection lands on the header
                    // row.
                    NestedDG.CurrentCell = NestedDG.Rows[indexes[1]].Cells[0];
                    NestedDG.CurrentCell = NestedDG.Rows[indexes[0]].Cells[0];
                    NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Resources.expand;
                    NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "expand";
                }
                else
                {
                    rowindx = Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value);
                    listiNoteParentID.Add(Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value));
                    listiNoteParentID.Sort();
                    ResetDataGridView();
                    DatagridviewColumnsCreate();
                    indexes = ParentChildBinding(listiNoteParentID, false, rowindx);

                    // The clicked parent keeps the same row index after the rebuild, because only
                    // rows below it change.
                    NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Resources.collapse;
                    NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "collapse";
                    NestedDG.CurrentCell = NestedDG.Rows[indexes[1]].Cells[0];
                    NestedDG.CurrentCell = NestedDG.Rows[indexes[0]].Cells[0];
                }
            }
            else if (e.ColumnIndex == 0)
            {
                // Only page rows draw something. The header row, parent rows and "Pages" rows all
                // carry INoteID "0" or the "Device ID" name, and they only clear the canvas.
                string sRowName = NestedDG.Rows[e.RowIndex].Cells["ParentName"].Value.ToString();
                if (sRowName != "Device ID")
                {
                    string sNoteID = NestedDG.Rows[e.RowIndex].Cells["INoteID"].Value.ToString();
                    // For a row named "Page_12_3", the split gives note 12 and page 3, which
                    // DrawNote then looks up.
                    if (sNoteID != "0")
                    {
                        // ParentName is "Page_note_page", so sRowNameParts[1] is the note and
                        // sRowNameParts[2] is the page.
                        string[] sRowNameParts = sRowName.Split('_');
                        // ALLParentTable's ID column is an int, so the quoted value is converted
                        // to int for the comparison. The parent's full name is the dictionary key.
                        DataRow[] ParentRows = ALLParentTable.Select("iNoteParentID='" + Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value) + "'");
                        string sParentName = ParentRows[0]["NoteParentName"].ToString();
                        CurrentDeviceID = sParentName;
                        ResetCanvas();
                        grpBoxPlay.Enabled = true;
                        grpBoxStats.Enabled = true;
                        DrawNote(sParentName, int.Parse(sRowNameParts[1]), int.Parse(sRowNameParts[2]));
                    }
                    else
                    {
                        ClearInkOverlay();
                        grpBoxPlay.Enabled = false;
                        grpBoxStats.Enabled = false;
                        this.lblTotalTimeOfWritings.Text = "-NA-";
                        ResetCanvas();
                    }


                }
                else
                {
                    ClearInkOverlay();
                    grpBoxPlay.Enabled = false;
                    grpBoxStats.Enabled = false;
                    this.lblTotalTimeOfWritings.Text = "-NA-";
                    ResetCanvas();
                }
            }
            else if (e.ColumnIndex == 1 && NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText == "Parent") //click on checkk parent
            {
                // Checking a parent marks it and all its pages, and expands it if needed so the
                // ticked pages are visible. Its pages show as checked because the rebuild reads
                // the flags from AllChildTable.
                if (Convert.ToBoolean(NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == false)//check a check box
                {
                    DataRow[] ParentRow = ALLParentTable.Select("iNoteParentID ='" + Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value) + "'");
                    int PRowIndex = ALLParentTable.Rows.IndexOf(ParentRow[0]);
                    ALLParentTable.Rows[PRowIndex]["bCheckedStatus"] = true;
                    DataRow[] ChildRowArray = AllChildTable.Select("iNoteParentID='" + Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value) + "'");
                    for (int childrowcntr = 0; childrowcntr < ChildRowArray.Count(); childrowcntr++)
                    {
                        int ChildIndex = AllChildTable.Rows.IndexOf(ChildRowArray[childrowcntr]);
                        AllChildTable.Rows[ChildIndex]["bCheckedStatus"] = true;
                    }
                    // The list is re-sorted after the add to keep the single-cursor walk in
                    // ParentChildBinding valid.
                    if (!listiNoteParentID.Contains(Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value)))
                    {
                        listiNoteParentID.Add(Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value));
                        listiNoteParentID.Sort();
                    }
                    else
                    {
                    }
                    int rowindx = Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value);
                    ResetDataGridView();
                    DatagridviewColumnsCreate();
                    int[] indexes = ParentChildBinding(listiNoteParentID, false, rowindx);
                    NestedDG.CurrentCell = NestedDG.Rows[indexes[1]].Cells[0];
                    NestedDG.CurrentCell = NestedDG.Rows[indexes[0]].Cells[0];

                }
                else //click to uncheck cells
                {
                    DataRow[] ParentRow = ALLParentTable.Select("iNoteParentID='" + Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value) + "'");
                    int PRowIndex = ALLParentTable.Rows.IndexOf(ParentRow[0]);
                    ALLParentTable.Rows[PRowIndex]["bCheckedStatus"] = false;

                    DataRow[] ChildRowArray = AllChildTable.Select("iNoteParentID='" + Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value) + "'");
                    for (int childrowcntr = 0; childrowcntr < ChildRowArray.Count(); childrowcntr++)
                    {
                        PRowIndex = AllChildTable.Rows.IndexOf(ChildRowArray[childrowcntr]);
                        AllChildTable.Rows[PRowIndex]["bCheckedStatus"] = false;
                    }

                    // Unchecking updates the visible rows in place instead of rebuilding the grid.
                    TickMarkRemove(e.RowIndex, Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value));


                }

            }
            else if (e.ColumnIndex == 2)//click on checkk child 
            {
                // A child row's click toggles only its own flag. When every sibling is then
                // checked, the parent is ticked as well.
                if (Convert.ToBoolean(NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) == false)//check child
                {
                    DataRow[] ChildRow = AllChildTable.Select("iNoteID='" + NestedDG.Rows[e.RowIndex].Cells["INoteID"].Value + "'");
                    int RowIndex = AllChildTable.Rows.IndexOf(ChildRow[0]);
                    AllChildTable.Rows[RowIndex]["bCheckedStatus"] = true;
                    NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = true;

                    // This filter runs against AllChildTable, whose parent-ID column holds
                    // strings, so it matches the ID text exactly.
                    DataRow[] allChilds = AllChildTable.Select("INoteParentID='" + Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value) + "'");
                    bool AllChildsChecked = true;
                    foreach (DataRow dr in allChilds)
                    {
                        if (Convert.ToBoolean(dr["bCheckedStatus"]) == false)
                        {
                            AllChildsChecked = false;
                            break;
                        }

                    }
                    if (AllChildsChecked == true)
                    {
                        DataRow[] PRow = ALLParentTable.Select("INoteParentID='" + Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value) + "'");
                        int Pindex = ALLParentTable.Rows.IndexOf(PRow[0]);
                        ALLParentTable.Rows[Pindex]["bCheckedStatus"] = true;
                        // The first grid row carrying this parent ID is the parent row itself,
                        // because it comes before the "Pages" row and the page rows.
                        for (int i = 0; i < NestedDG.Rows.Count; i++)
                        {
                            if (Convert.ToInt16(NestedDG.Rows[i].Cells["INoteParentID"].Value) == Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value))
                            {
                                NestedDG.Rows[i].Cells["Select"].Value = true;
                                break;
                            }

                        }

                    }
                }
                else//uncheck child
                {
                    // Unchecking any page always unticks its parent, because the parent is no
                    // longer fully selected.
                    NestedDG.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;

                    DataRow[] PRow = ALLParentTable.Select("iNoteParentID='" + Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value) + "'");
                    int RowIndex = ALLParentTable.Rows.IndexOf(PRow[0]);
                    ALLParentTable.Rows[RowIndex]["bCheckedStatus"] = false;

                    DataRow[] ChildRow = AllChildTable.Select("iNoteID='" + NestedDG.Rows[e.RowIndex].Cells["INoteID"].Value + "'");
                    RowIndex = AllChildTable.Rows.IndexOf(ChildRow[0]);
                    AllChildTable.Rows[RowIndex]["bCheckedStatus"] = false;

                    for (int i = 0; i < NestedDG.Rows.Count; i++)
                    {
                        if (Convert.ToInt16(NestedDG.Rows[e.RowIndex].Cells["INoteParentID"].Value) == Convert.ToInt16(NestedDG.Rows[i].Cells["INoteParentID"].Value) && NestedDG.Rows[i].Cells["Select"].ToolTipText == "Parent")
                        {
                            NestedDG.Rows[i].Cells["Select"].Value = false;
                            break;
                        }
                    }

                }

            }

        }

        /// <summary>
        /// The parent's box is cleared, then rows are walked downward, clearing column 2 while they
        /// carry the same parent ID. For a parent at row 2 with "Pages" at 3 and pages at 4 and 5,
        /// rows 3 to 5 are cleared and the walk stops when row 6 belongs to another parent.
        /// </summary>
        private void TickMarkRemove(int ParentrowIndx, int INoteParentID)
        {
            NestedDG.Rows[ParentrowIndx].Cells[1].Value = false;
            // The assignment inside the condition moves to the next row before its ID is compared.
            // The first test stops the walk at the last row.
            while (ParentrowIndx != NestedDG.Rows.Count - 1 && Convert.ToInt16(NestedDG.Rows[ParentrowIndx = ParentrowIndx + 1].Cells["INoteParentID"].Value) == INoteParentID)
            {
                NestedDG.Rows[ParentrowIndx].Cells[2].Value = false;
            }


        }
        /// <summary>
        /// Any pending edit is cancelled before the columns are cleared. Clearing the columns also
        /// removes every row, so callers must recreate the columns before binding.
        /// </summary>
        private void ResetDataGridView()
        {
            NestedDG.CancelEdit();
            NestedDG.Columns.Clear();
            NestedDG.DataSource = null;
        }
        /// <summary>
        /// Finds the first page with this note and page number. If none matches, CPageIndex stays
        /// -1 and the index below throws, so callers must pass numbers taken from a listed page.
        /// </summary>
        private void DrawNote(string DeviceID, int NoteNumber, int PageNumber)
        {
            ClearInkOverlay();
            NoteBook oXMLNotebook = DeviceMacNoteBookDictionary[DeviceID];
            int CPageIndex = -1;
            for (int i = 0; i < oXMLNotebook.PageNotes.Count; i++)
            {
                if (oXMLNotebook.PageNotes[i].NoteNumber == NoteNumber && oXMLNotebook.PageNotes[i].PageNumber == PageNumber)
                {
                    CPageIndex = i;
                    break;
                }
            }
            // This page is remembered so playback and Stop can redraw it.
            CurrentPageNote = oXMLNotebook.PageNotes[CPageIndex];
            TimeSpan totaltime = new TimeSpan();
            StrokeInfoStats = new List<PlayStrokes.cNoteStats.StrokeInfo>();
            oXMLNotebook.PageNotes[CPageIndex].CreateInkStrokes(oInkOverlay.Ink, ref StrokeInfoStats, ref totaltime);
            // The total comes back from CreateInkStrokes and is shown as
            // hours:minutes:seconds:milliseconds.
            this.lblTotalTimeOfWritings.Text = totaltime.ToString(@"hh\:mm\:ss\:fff");
            
            PictureBoxlabel1.Refresh();

        }
        #endregion Master View DataSource Section

        /// <summary>
        /// The dialog is modal, so ReadSourcePath runs only after it closes and picks up any path
        /// saved there.
        /// </summary>
        private void btnSourcePath_Click(object sender, EventArgs e)
        {
            frmSourceLocation oSourceLoc = new frmSourceLocation();
            oSourceLoc.ShowDialog();
            ReadSourcePath();
        }

        /// <summary>
        /// The dialog sets Settings.OutputPath, and View reads sSourcePath, so both load and the
        /// dialog take the setting over here.
        /// </summary>
        private void ReadSourcePath()
        {
            if (!string.IsNullOrWhiteSpace(Properties.Settings.Default.OutputPath))
            {
                sSourcePath = Properties.Settings.Default.OutputPath;
                lblDataSourcePath.Text = sSourcePath;
            }
        }

        /// <summary>
        /// Handlers are attached before the connection opens so early status and version events are
        /// not lost. Each call attaches them once: an earlier connect's handlers are taken off.
        /// </summary>
        private bool ConnectDevice(ePenGateway.eDeviceType oeDeviceType)
        {
            bool bConnected = false;

            DeviceEvents();

            ePenController.GetInstance()._ConnectInitialize(oeDeviceType, IntPtr.Zero);
            int nRet = ePenController.GetInstance()._ConnectOpen();

            // A return of 0 counts as opened. The checkbox is not ticked here but later, when the
            // node status event reports DEVICE_ACTIVE.
            if (nRet == 0)
            {
                bConnected = true;
                // Command 9 is sent only after a successful open.
                ePenController.GetInstance()._Send((ePenGateway.cmdId)9);
            }

            return bConnected;
        }

        /// <summary>
        /// Removing a handler that was never attached does nothing, so taking each one off and
        /// putting it back leaves exactly one attached, however many times the user connects.
        /// </summary>
        public void DeviceEvents()
        {
            // A fresh point delegate is created and registered on each call.
            ePenController.GetInstance().nodeStatusEvt -= new ePenController.NodeDeviceStatus(T9WH_nodeStatusEvt);
            ePenController.GetInstance().gatewatVersionEvt -= new ePenController.GatewayVersion(T9WH_gatewatVersionEvt);
            ePenController.GetInstance().nodeStatusEvt += new ePenController.NodeDeviceStatus(T9WH_nodeStatusEvt);
            ePenController.GetInstance().gatewatVersionEvt += new ePenController.GatewayVersion(T9WH_gatewatVersionEvt);
            OnlineData = new ePenController.returnPointData(OnlineDataReportEvt);
            ePenController.GetInstance().initDeletgate(ref OnlineData);
        }
        /// <summary>
        /// The status enum is turned into its name. Only "DEVICE_ACTIVE" ticks the checkbox, and
        /// any other status unticks it, which tears the online session down.
        /// </summary>
        private void T9WH_nodeStatusEvt(ePenGateway.NODE_STATUS ns)
        {
            sDeviceStatus = ns.ToString();
            UpdateCheckedStatus(sDeviceStatus);
        }

        /// <summary>
        /// The MAC is upper-cased before it is shown, so lblMacID, and therefore the
        /// ConfiguredDevice that btnConfigThisDevice stores, hold the upper-case form.
        /// </summary>
        private void T9WH_gatewatVersionEvt(String strVersion, byte bCustomNum, byte bClassNum, byte bDeviceNum, String strMac)
        {
            sDeviceMACID = strMac.ToUpper();
            UpdateLabel(sDeviceMACID, lblMacID);
        }

        /// <summary>
        /// Runs on the device's callback thread, and draws on the UI thread. Any pen status other
        /// than 17 is passed on as 0, and points are dropped while no notebook is open.
        /// </summary>
        private void OnlineDataReportEvt(byte bIndex, byte bPenStatus, Int16 bx, Int16 by, Int16 bPress)
        {
            // For example, a status of 17 passes through and 16 becomes 0 before drawing.
            int nStatus = Convert.ToInt32(bPenStatus);
            if (nStatus != 17)
            {
                nStatus = 0;
            }
            // Invoke waits until the UI thread has handled the point, so points are drawn one at a
            // time in the order they arrive.
            this.Invoke((MethodInvoker)delegate
            {
                if (CurrentNoteBook != null)
                {
                    ocOnline.DrawStrokes(nStatus, bx, by, ref CurrentNoteBook, ref CurrentPageIndex, ref oInkOverlay, ref PictureBoxlabel1, this.PenColor);
                }
            });
        }

        #region Wifi Device Events
        /// <summary>
        /// Creates and starts the Wi-Fi receiver and attaches its four events. A missing "optimize"
        /// key reads as false, while a value that is not a boolean throws.
        /// </summary>
        private void WifiDeviceEventsInitialize()
        {
            rbtnet_ = new epenetdevice_cs.RbtNet();
            epenetdevice_cs.Init_Param pParam = new epenetdevice_cs.Init_Param();
            // Convert.ToBoolean of a null string returns false.
            _optimize = Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["optimize"]);
            pParam.optimize = _optimize;
            rbtnet_.init(ref pParam, true);
            rbtnet_.setPrintType(epenetdevice_cs.PrintType.PRINT_ERROR);
            rbtnet_.DeviceIpEvt_ += new epenetdevice_cs.onDeviceIp(this.Rbtnet_DeviceIpEvt);
            rbtnet_.deviceMacEvt_ += new epenetdevice_cs.onDeviceMac(this.Rbtnet__deviceMacEvt_);
            rbtnet_.deviceDisconnectEvt_ += new epenetdevice_cs.onDeviceDisconnect(this.Rbtnet__deviceDisconnectEvt_);
            rbtnet_.deviceOriginDataEvt_ += new epenetdevice_cs.onOriginData(this.Rbtnet__deviceOriginDataEvt_);
            // The widths are recorded here, after layout, for ShowHideLeftAndRightPanels.
            ActualLeftPanelWidth = LeftPanel.Width;
            ActualRightPanelWidth = RightPanel.Width;
        }
        /// <summary>
        /// Only the address to send to is kept; the MAC and the other IP are ignored.
        /// </summary>
        public void Rbtnet_DeviceIpEvt(IntPtr ctx, string pMac, string ip, string sendip)
        {
            useIp = sendip;
        }

        /// <summary>
        /// Only the device stored in ConfiguredDevice is accepted, by exact string equality. Any
        /// other MAC stops the receiver and shows a message.
        /// </summary>
        private void Rbtnet__deviceMacEvt_(IntPtr ctx, string strDeviceMac)
        {
            if (Settings.Default.ConfiguredDevice == strDeviceMac)
            {
                sDeviceMACID = strDeviceMac.ToUpper();
                UpdateLabel(strDeviceMac, lblMacID);
                UpdateCheckedStatus("DEVICE_ACTIVE");
            }
            else
            {
                // Stopping the receiver ends Wi-Fi input until the user presses Connect again.
                rbtnet_.stop();
                MessageBox.Show("The Device: " + strDeviceMac + " is Not Configured! Please Configure the device.", "rennoNix");
            }
        }

        private void Rbtnet__deviceDisconnectEvt_(IntPtr ctx, IntPtr strDeviceMac)
        {
        }

        /// <summary>
        /// Wi-Fi points follow the same path as USB points, but three statuses are kept as they
        /// are.
        /// </summary>
        private void Rbtnet__deviceOriginDataEvt_(IntPtr ctx, IntPtr strDeviceMac, UInt16 us, UInt16 ux, UInt16 uy, UInt16 up)
        {
            try
            {
                // With optimize on, no Wi-Fi point is ever drawn through this callback.
                if (_optimize)
                {
                    return;
                }
                // Statuses 17, 33 and 49 pass through and any other becomes 0. Exceptions,
                // including an Invoke after the form has gone, are swallowed inside the callback.
                int i = Convert.ToInt32(us);
                if (!((i == 17) || (i == 33) || (i == 49)))
                {
                    i = 0;
                }
                this.Invoke((MethodInvoker)delegate
                {
                    if (CurrentNoteBook != null)
                    {
                        ocOnline.DrawStrokes(i, ux, uy, ref CurrentNoteBook, ref CurrentPageIndex, ref oInkOverlay, ref PictureBoxlabel1, this.PenColor);
                    }
                });
            }
            catch (Exception)
            {
            }
        }

        #endregion

        /// <summary>
        /// When called off the UI thread, the method re-enters itself there through Invoke.
        /// </summary>
        private void UpdateCheckedStatus(string CheckedStatus)
        {
            if (this.chkBoxConnect.InvokeRequired)
            {
                delegateUpdateCheckedStatus Handler = new delegateUpdateCheckedStatus(UpdateCheckedStatus);
                chkBoxConnect.Invoke(Handler, new object[] { CheckedStatus });
            }
            else
            {
                // Setting Checked to a value it already has does not raise CheckedChanged, so
                // repeated ACTIVE reports do not reset the session.
                if (CheckedStatus == "DEVICE_ACTIVE")
                {
                    chkBoxConnect.Checked = true;
                }
                else
                    chkBoxConnect.Checked = false;
            }
        }

        /// <summary>
        /// Same pattern as UpdateCheckedStatus, applied to whichever label is passed in.
        /// </summary>
        private void UpdateLabel(string LabelText, Label LabelName)
        {
            if (LabelName.InvokeRequired)
            {
                delegateUpdateLabel Handler = new delegateUpdateLabel(UpdateLabel);
                LabelName.Invoke(Handler, new object[] { LabelText, LabelName });
            }
            else
            {
                LabelName.Text = LabelText;
            }
        }
        #endregion Left Panel
        #region Primary
        /// <summary>
        /// The button text holds the connection state. In Disconnect mode, both transports simply
        /// untick the checkbox, and its handler does the teardown.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            ResetCanvas();
            if (rdbtnUSB.Checked)
            {
                // For USB, the connection is only opened here; the checkbox is ticked later by the
                // status event.
                if (btnConnect.Text == "Connect")
                    ConnectDevice(this._eDeviceType);
                else
                    chkBoxConnect.Checked = false;
            }
            else if (rdbtnWIFI.Checked)
            {
                // Wi-Fi needs a device saved by Config Device first, because the MAC event rejects
                // any other device.
                if (Properties.Settings.Default.ConfiguredDevice != "")
                {
                    if (btnConnect.Text == "Connect")
                    {
                        // StartRadio runs whether or not start succeeded, and it flips
                        // startConfigNet on each press.
                        bool isboot = rbtnet_.start();
                        StartRadio();

                        if (!isboot)
                        {
                            MessageBox.Show("boot failed!");
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                        chkBoxConnect.Checked = false;
                    }
                }
                else
                {
                    MessageBox.Show("No Device is Configured!. Please Configure the device.", "rennoNix");
                }
            }
        }
        /// <summary>
        /// Every change of the checkbox, whether made by the user, an event or code, starts or ends
        /// an online session.
        /// </summary>
        private void chkBoxConnect_CheckedChanged(object sender, EventArgs e)
        {
            ManageDeviceConnectAndDisconnect(chkBoxConnect.Checked);
        }

        /// <summary>
        /// On connect, all offline data is discarded, offline actions are disabled and capture
        /// controls are enabled. On disconnect, the USB link and the Wi-Fi receiver are both shut
        /// down and the notebook is dropped, so later pen callbacks draw nothing.
        /// </summary>
        private void ManageDeviceConnectAndDisconnect(bool IsDeviceConnected)
        {
            if (IsDeviceConnected)
            {
                // A new online handler is created for each session.
                this.ocOnline = new Online.cOnline();
                ClearInkOverlay();
                DeviceMacNoteBookDictionary.Clear();
                this.ALLParentTable = new DataTable();
                this.AllChildTable = new DataTable();
                NestedDG.Rows.Clear();
                listiNoteParentID.Clear();

                this.btnConnect.Text = "Disconnect";
                this.grpBoxSourcePath.Enabled = false;
                this.grpBoxPlay.Enabled = false;
                this.grpBoxExport.Enabled = false;
                this.grpBoxStats.Enabled = false;
                this.btnPrevious.Enabled = true;
                this.btnNext.Enabled = true;
                this.cmbGotoPageNumber.Enabled = true;
                this.btnSave.Enabled = true;
                this.btnColorPicker.Enabled = true;
                // The transport not in use is disabled for the rest of the session.
                if (rdbtnUSB.Checked)
                    this.rdbtnWIFI.Enabled = false;
                if (rdbtnWIFI.Checked)
                    this.rdbtnUSB.Enabled = false;
                // The new notebook starts with no pages. Item 1 added to the goto list stands for
                // the first page.
                if (CurrentNoteBook == null)
                {
                    CurrentNoteBook = new NoteBook();
                    this.lblPageNoteNumber.Text = "1 / 1";
                    this.cmbGotoPageNumber.Items.Add(1);
                }
            }
            else
            {
                ePenController.GetInstance()._CloseConnect();
                ePenController.GetInstance()._ConnectDispose();
                ClearInkOverlay();
                this.chkBoxConnect.Checked = false;
                this.lblPageNoteNumber.Text = "-NA-";
                this.btnConnect.Text = "Connect";
                this.cmbGotoPageNumber.Items.Clear();
                this.cmbGotoPageNumber.Items.Add("Select");
                this.cmbGotoPageNumber.SelectedIndex = 0;
                this.chkBoxConnect.Checked = false;
                this.CurrentNoteBook = null;
                this.CurrentPageIndex = -1;
                this.grpBoxSourcePath.Enabled = true;
                this.grpBoxExport.Enabled = true;
                this.btnPrevious.Enabled = false;
                this.btnNext.Enabled = false;
                this.cmbGotoPageNumber.Enabled = false;
                this.btnSave.Enabled = false;
                this.btnColorPicker.Enabled = false;
                this.lblMacID.Text = "-NA-";
                this.rdbtnWIFI.Enabled = true;
                this.rdbtnUSB.Enabled = true;
                // The Wi-Fi receiver is stopped even when the session used USB.
                rbtnet_.stop();

            }
        }

        #region Primary Nav

        private void btnNext_Click(object sender, EventArgs e)
        {
            MoveToOrCreateNextPage();
        }
        /// <summary>
        /// Moves to the next page if one exists. On the last page, a new page is appended, but only
        /// if the current page has ink, so blank pages never pile up. With three pages, the new
        /// page gets NoteNumber 4, index 3 and goto item 4.
        /// </summary>
        internal void MoveToOrCreateNextPage()
        {
            // The goto list is reset to "Select", so GotoPage does nothing while the page changes
            // here.
            cmbGotoPageNumber.SelectedIndex = 0;
            // Requires an open notebook, which holds only while connected, when this button is
            // enabled.
            if (CurrentPageIndex + 1 < CurrentNoteBook.PageNotes.Count)
            {
                ClearInkOverlay();
                CurrentPageIndex++;
                CurrentNoteBook.PageNotes[CurrentPageIndex].CreateInkStrokes(oInkOverlay.Ink, this.m_nDeviceW);
                lblPageNoteNumber.Text = CurrentNoteBook.PageNotes[CurrentPageIndex].PageNumber.ToString() + " / " + CurrentNoteBook.PageNotes[CurrentPageIndex].NoteNumber.ToString();
            }
            else
            {
                // Currentpage index is last page
                if (oInkOverlay.Ink.Strokes.Count > 0)
                {
                    //Currentpage contains contents
                    ClearInkOverlay();
                    // New pages always take PageNumber 1; the pages are told apart by NoteNumber.
                    PageNoteData.PageNote oPage = new PageNoteData.PageNote();
                    oPage.NoteDateTime = DateTime.Now;
                    oPage.PageNumber = 1;
                    // The new NoteNumber is the page count after the add.
                    oPage.NoteNumber = CurrentNoteBook.PageNotes.Count + 1;
                    CurrentNoteBook.PageNotes.Add(oPage);
                    CurrentPageIndex = CurrentNoteBook.PageNotes.Count - 1;
                    lblPageNoteNumber.Text = CurrentNoteBook.PageNotes[CurrentPageIndex].PageNumber.ToString() + " / " + CurrentNoteBook.PageNotes[CurrentPageIndex].NoteNumber.ToString();
                    cmbGotoPageNumber.Items.Add(CurrentNoteBook.PageNotes[CurrentPageIndex].NoteNumber);
                }
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            MoveToPreviousPage();
        }
        /// <summary>
        /// Steps back one page and redraws it. At index 0, or with no page, nothing changes.
        /// </summary>
        internal void MoveToPreviousPage()
        {
            cmbGotoPageNumber.SelectedIndex = 0;
            if (CurrentPageIndex > 0)
            {
                ClearInkOverlay();
                CurrentPageIndex--;
                CurrentNoteBook.PageNotes[CurrentPageIndex].CreateInkStrokes(oInkOverlay.Ink, this.m_nDeviceW);
                lblPageNoteNumber.Text = CurrentNoteBook.PageNotes[CurrentPageIndex].PageNumber.ToString() + " / " + CurrentNoteBook.PageNotes[CurrentPageIndex].NoteNumber.ToString();
            }
        }

        private void cmbGotoPageNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            GotoPage(cmbGotoPageNumber.SelectedIndex);
        }
        /// <summary>
        /// The goto list holds "Select" at 0 and then one item per page in the order added, so item
        /// i maps to page index i - 1; item 2 opens index 1. The parameter is ignored and the combo
        /// is read directly.
        /// </summary>
        internal void GotoPage(int SelectedPageIndex)
        {
            if (cmbGotoPageNumber.SelectedIndex != 0)
            {
                ClearInkOverlay();
                // Clearing happens before the page check, so with no pages the canvas is simply
                // left empty.
                CurrentPageIndex = cmbGotoPageNumber.SelectedIndex - 1;
                if (CurrentNoteBook.PageNotes.Count > 0)
                {
                    CurrentNoteBook.PageNotes[CurrentPageIndex].CreateInkStrokes(oInkOverlay.Ink, this.m_nDeviceW);
                    lblPageNoteNumber.Text = CurrentNoteBook.PageNotes[CurrentPageIndex].PageNumber.ToString() + " / " + CurrentNoteBook.PageNotes[CurrentPageIndex].NoteNumber.ToString();
                }
            }
        }

        private void btnColorPicker_Click(object sender, EventArgs e)
        {
            ShowColorPicker();
        }
        /// <summary>
        /// A cancelled dialog keeps the old colour. A new colour applies only to points received
        /// afterwards.
        /// </summary>
        internal void ShowColorPicker()
        {
            if (PenColorDialog.ShowDialog() == DialogResult.OK)
            {
                PenColor = PenColorDialog.Color.ToArgb();
            }
        }

        /// <summary>
        /// Saving is refused when there are no pages or only one empty page. Either way, the
        /// checkbox is unticked afterwards, so pressing Save always ends the online session.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (CurrentNoteBook.PageNotes.Count == 0 || (CurrentNoteBook.PageNotes.Count == 1 && CurrentNoteBook.PageNotes[0].Data.Count == 0))
            {
                MessageBox.Show("No Valid Data to Save.", "rennoNix");
            }
            else
            {
                frmSaveDialog osave = new frmSaveDialog(this);
                osave.ShowDialog();
            }
            // Unticking runs ManageDeviceConnectAndDisconnect(false), so this also disconnects the
            // pen.
            this.chkBoxConnect.Checked = false;
        }
        /// <summary>
        /// Called back by frmSaveDialog, which was given this form. Its static sFileName becomes
        /// the user part of the saved names.
        /// </summary>
        internal void Save()
        {
            string sDeviceFileName = frmSaveDialog.sFileName;
            if (CurrentNoteBook.PageNotes.Count > 0)
            {
                SaveDeviceData(sDeviceMACID, sDeviceFileName);
                MessageBox.Show("Valid Data Saved Succesfully.", "rennoNix");
            }
            else
                MessageBox.Show("No Valid Data to Save.", "rennoNix");
        }
        /// <summary>
        /// One ddMMyyyyHHmmss timestamp is shared by the DeviceID text, the folder and the file
        /// name, so they always match.
        /// </summary>
        private void SaveDeviceData(string sDeviceMacID, string sUserName)
        {
            string OutputPath = Properties.Settings.Default.OutputPath.ToString();
            // With MAC "AB", user "u" and stamp S, the DeviceID, folder and file all use "AB_u_S".
            string sCurrentDateTime = DateTime.Now.ToString("ddMMyyyyHHmmss");
            XmlDocument XMLNotes = CreateXML(RefineNoteBook(this.CurrentNoteBook), sDeviceMacID, sUserName, sCurrentDateTime);
            SaveInLocation(XMLNotes, OutputPath, sDeviceMacID, sUserName, sCurrentDateTime);
        }

        /// <summary>
        /// Pages with no points are dropped. Kept pages are the same objects, so the saved notebook
        /// shares them with the live one.
        /// </summary>
        private NoteBook RefineNoteBook(NoteBook oNoteBooktoRefine)
        {
            NoteBook RefinedNoteBook = new NoteBook();
            for (int page = 0; page < oNoteBooktoRefine.PageNotes.Count; page++)
            {
                if (oNoteBooktoRefine.PageNotes[page].Data.Count > 0)
                {
                    // The page is added by reference, not copied.
                    PageNoteData.PageNote oPageNoteRefined = oNoteBooktoRefine.PageNotes[page];
                    RefinedNoteBook.PageNotes.Add(oPageNoteRefined);
                }
            }
            return RefinedNoteBook;
        }

        /// <summary>
        /// Builds a NoteSet root holding DeviceID, Version, DeviceType, Orientation and Notes, with
        /// one Note per page. ImportXML reads back DeviceID and Notes from this layout.
        /// </summary>
        private XmlDocument CreateXML(NoteBook oNoteBookforXML, string sDeviceMACID, string sUserName, string sCurrentDateTime)
        {
            XmlDocument XMLNotes = new XmlDocument();
            XmlDeclaration xmldecl = XMLNotes.CreateXmlDeclaration("1.0", "UTF-8", null);
            XMLNotes.AppendChild(xmldecl);
            XmlElement oNoteSet = XMLNotes.CreateElement("NoteSet");

            XmlElement oDeviceID = XMLNotes.CreateElement("DeviceID");
            // This value becomes the dictionary key on load. The tree shows it with the MAC part
            // before the first '_' removed.
            oDeviceID.InnerText = sDeviceMACID + "_" + sUserName + "_" + sCurrentDateTime;
            oNoteSet.AppendChild(oDeviceID);

            XmlElement oVersion = XMLNotes.CreateElement("Version");
            oVersion.InnerText = ApplicationVersion;
            oNoteSet.AppendChild(oVersion);

            XmlElement oDeviceType = XMLNotes.CreateElement("DeviceType");
            oDeviceType.InnerText = ((int)this._eDeviceType).ToString();
            oNoteSet.AppendChild(oDeviceType);

            XmlElement oOrientation = XMLNotes.CreateElement("Orientation");
            oOrientation.InnerText = this.CurrentPageOrientation.ToString();
            oNoteSet.AppendChild(oOrientation);

            XmlElement oNotes = XMLNotes.CreateElement("Notes");
            for (int note = 0; note < oNoteBookforXML.PageNotes.Count; note++)
            {
                XmlElement oNote = XMLNotes.CreateElement("Note");
                // Written as PageNumber_NoteNumber, the order AddPagetoNoteBook reads.
                oNote.SetAttribute("Category", oNoteBookforXML.PageNotes[note].PageNumber.ToString() + "_" + oNoteBookforXML.PageNotes[note].NoteNumber.ToString());
                string Notesdata = PageNoteString(oNoteBookforXML.PageNotes[note].Data);
                oNote.InnerText = Notesdata;
                oNotes.AppendChild(oNote);
            }
            oNoteSet.AppendChild(oNotes);
            XMLNotes.AppendChild(oNoteSet);

            return XMLNotes;
        }

        /// <summary>
        /// Each point becomes "State|X|Y|timestamp|colour$", with a 17-digit timestamp. Black ink,
        /// for instance, writes its colour as -16777216. An empty list gives an empty string.
        /// </summary>
        private string PageNoteString(List<PageNoteData.PointState> PageDataPoints)
        {
            string sPageDataPoints = string.Empty;
            StringBuilder builder = new StringBuilder();
            if (PageDataPoints.Count > 0)
            {
                for (int i = 0; i < PageDataPoints.Count; i++)
                {
                    string sTemp;
                    sTemp = PageDataPoints[i].State.ToString();
                    sTemp += '|';
                    sTemp += PageDataPoints[i].X.ToString();
                    sTemp += '|';
                    sTemp += PageDataPoints[i].Y.ToString();
                    sTemp += '|';
                    sTemp += PageDataPoints[i].PointDateTime.ToString("yyyyMMddHHmmssfff");
                    sTemp += '|';
                    sTemp += PageDataPoints[i].PenColor.ToString();
                    // Every record, including the last, ends with '$'; the loader's
                    // RemoveEmptyEntries depends on that.
                    sTemp += '$';
                    builder.Append(sTemp);
                }
                sPageDataPoints = builder.ToString();
            }
            return sPageDataPoints;
        }

        /// <summary>
        /// Writes the file into OutputPath\MAC_user_stamp, giving the file the same name as the
        /// folder plus ".xml". ImportXML later finds it as that folder's XML.
        /// </summary>
        private void SaveInLocation(XmlDocument oXmlDocument, string sPath, string sDeviceMACIDFolder, string sUserName, string sCurrentDateTime)
        {
            // CreateDirectory also creates missing parent folders and succeeds if the folder
            // already exists.
            string SaveDirectory = sPath + "\\" + sDeviceMACIDFolder + "_" + sUserName + "_" + sCurrentDateTime;
            if (SaveDirectory != "")
            {
                Directory.CreateDirectory(SaveDirectory);
                oXmlDocument.Save(SaveDirectory + "//" + sDeviceMACIDFolder + "_" + sUserName + "_" + sCurrentDateTime + ".xml");
            }
        }
        #endregion Primary Nav

        #region Primary Sequence
        /// <summary>
        /// Each tick advances playback by one call. When the player reports completion, the canvas
        /// is reset, which stops the timer, and the whole page is drawn again.
        /// </summary>
        private void PlayTimer_Tick(object sender, EventArgs e)
        {
            // An interval of 120 ms, set only by the "2x" item, selects the overload with the
            // extra true argument.
            if (this.PlayTimer.Interval == 120)
                this.ocPlayStrokes.PlayStrokes(CurrentPageNote, ref this.oInkOverlay, ref this.PictureBoxlabel1, ref IsPlayCompleted, true);
            else
                this.ocPlayStrokes.PlayStrokes(CurrentPageNote, ref this.oInkOverlay, ref this.PictureBoxlabel1, ref IsPlayCompleted);
            // ResetCanvas drops the player, so a later Play starts from the beginning.
            if (IsPlayCompleted)
            {
                ResetCanvas();
                DrawNote(this.CurrentDeviceID, this.CurrentPageNote.NoteNumber, this.CurrentPageNote.PageNumber);
            }
        }

        /// <summary>
        /// The player is created lazily, and the ink is cleared when it is, so playback builds the
        /// page up from blank. The button text toggles between Play and Pause.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // The player is null at first and after every ResetCanvas, which happens on Stop, on
            // completion and on each grid click.
            if (ocPlayStrokes == null)
            {
                ocPlayStrokes = new PlayStrokes.cPlayStrokes();
                ClearInkOverlay();
            }

            if (btnPlay.Text == "Play")
            {
                this.btnPlay.Text = "Pause";
                this.ocPlayStrokes.pause = false;
                this.PlayTimer.Start();

            }
            else
            {
                this.btnPlay.Text = "Play";
                // Pause only sets the player's flag; the timer keeps ticking.
                this.ocPlayStrokes.pause = true;
            }
        }

        /// <summary>
        /// Index 0 gives 20 ms, index 1 gives 10 ms, and index 2 gives 120 ms, which PlayTimer_Tick
        /// recognises.
        /// </summary>
        private void cmbSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbSpeed.SelectedIndex == 0)
                this.PlayTimer.Interval = 20;
            else if (this.cmbSpeed.SelectedIndex == 1)
                this.PlayTimer.Interval = 10;
            else if (this.cmbSpeed.SelectedIndex == 2)
                this.PlayTimer.Interval = 120;
        }

        /// <summary>
        /// Requires CurrentPageNote, which is set because Play and Stop are enabled only after
        /// DrawNote.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            this.ResetCanvas();
            this.DrawNote(this.CurrentDeviceID, this.CurrentPageNote.NoteNumber, this.CurrentPageNote.PageNumber);
        }
        #endregion Primary Sequence

        #region Generate Pdf
        /// <summary>
        /// A table with no columns means View has not run since start-up or since the last connect,
        /// so nothing can be selected.
        /// </summary>
        private void btnExportPdf_Click(object sender, EventArgs e)
        {
            // A filter such as "bCheckedStatus = true" picks out only the ticked notebooks.
            if (ALLParentTable.Columns.Count > 0)
            {
                DataRow[] SelectedRow = ALLParentTable.Select("bCheckedStatus = true");
                if (SelectedRow.Count() > 0)
                {
                    SelectedNoteParents();
                    MessageBox.Show("PDF(s) Generated", "rennoNix");
                }
                else
                {
                    MessageBox.Show("No Note(s) Selected", "rennoNix");
                }
            }
            else
                MessageBox.Show("No Note(s) Selected", "rennoNix");
        }
        /// <summary>
        /// Each checked notebook becomes its own PDF.
        /// </summary>
        private void SelectedNoteParents()
        {
            DataRow[] SelectedRow = ALLParentTable.Select("bCheckedStatus = true");
            foreach (DataRow draSelRows in SelectedRow)
            {
                string sDeviceMACID = draSelRows["NoteParentName"].ToString();
                NoteBook oXMLNotebook = DeviceMacNoteBookDictionary[sDeviceMACID];
                // The path is OutputPath\key\key.pdf. For files saved by SaveInLocation, the key
                // equals the folder name, so the PDF lands next to its XML.
                string PdfFileName = Properties.Settings.Default.OutputPath + "\\" + sDeviceMACID + "\\" + sDeviceMACID + ".pdf";
                GeneratePdf(PdfFileName, oXMLNotebook);
            }
        }
        /// <summary>
        /// Writes one PDF page per PageNote, each A4 size, drawing every stroke with two or more
        /// points as a curve in the stroke's own colour.
        /// </summary>
        private void GeneratePdf(string pdfFileName, NoteBook oNoteBook)
        {
            PageLayout.PageSetup pm = PageLayout.PageSetup.A4.Set(PageLayout.Pagesize.Milimeter);
            int width = (int)pm.Width; int height = (int)pm.Height;
            PdfDocument oPdfDocument = new PdfDocument();
            oPdfDocument.Info.Author = "rennoNix";
            oPdfDocument.Info.CreationDate = DateTime.Now;
            oPdfDocument.PageLayout = PdfPageLayout.SinglePage;

            foreach (PageNoteData.PageNote oPage in oNoteBook.PageNotes)
            {
                PdfPage oPdfPage = oPdfDocument.AddPage();
                oPdfPage.Size = PdfSharp.PageSize.A4;
                Microsoft.Ink.Ink oInk = new Ink();
                Strokes oStrks = oPage.CreateInkStrokes(oInk);
                XGraphics PdfGraphic = XGraphics.FromPdfPage(oPdfPage);
                // Ink coordinates are scaled by 0.1 × 0.28 = 0.028, so a point at 10000 lands at
                // 280 page units, and the pen width of 20 draws at 0.56.
                PdfGraphic.ScaleTransform(0.1f * 0.28f);
                PdfGraphic.SmoothingMode = XSmoothingMode.HighQuality;
                XPen oPen = new XPen(XColor.FromKnownColor(XKnownColor.Black));
                oPen.Width = 20;
                foreach (Microsoft.Ink.Stroke oStrke in oStrks)
                {
                    System.Drawing.Point[] Points = oStrke.GetPoints();
                    oPen.Color = XColor.FromArgb(oStrke.DrawingAttributes.Color.ToArgb());
                    // Single-point strokes are skipped, since a curve needs at least two points.
                    if (Points.Length > 1)
                    {
                        PdfGraphic.DrawCurve(oPen, Points.Select(p => new XPoint(p.X, p.Y)).ToArray());
                    }
                }
                PdfGraphic.Dispose();
                oInk.Dispose();
            }
            oPdfDocument.Save(pdfFileName);
            oPdfDocument.Dispose();
        }
        #endregion Generate Pdf

        private void btnShowHideLeftRightPanels_Click(object sender, EventArgs e)
        {
            ShowHideLeftAndRightPanels();
        }

        /// <summary>
        /// The button text holds the state. Hiding shrinks both panels by one pixel per step,
        /// ActualLeftPanelWidth times, then hides them. Showing grows them back from zero and snaps
        /// them to the saved widths. Each width change re-lays out CenterPanel, which re-centres
        /// the page.
        /// </summary>
        private void ShowHideLeftAndRightPanels()
        {
            if (btnShowHideLeftRightPanels.Text == "Hide")
            {
                // A left panel of 318 takes 318 one-pixel steps.
                for (int i = ActualLeftPanelWidth; i > 0; i--)
                {
                    LeftPanel.Width = LeftPanel.Width - 1;
                    RightPanel.Width = RightPanel.Width - 1;
                }
                LeftPanel.Hide();
                RightPanel.Hide();
                btnShowHideLeftRightPanels.Text = "Show";
            }
            else
            {
                // Both widths start at zero so the panels grow back from nothing.
                LeftPanel.Width = 0;
                RightPanel.Width = 0;
                LeftPanel.Show();
                RightPanel.Show();
                for (int i = 1; i <= ActualRightPanelWidth; i++)
                {
                    LeftPanel.Width = LeftPanel.Width + 1;
                    RightPanel.Width = RightPanel.Width + 1;
                }
                // The final assignment restores the exact widths whatever the loop reached.
                LeftPanel.Width = ActualLeftPanelWidth;
                RightPanel.Width = ActualRightPanelWidth;
                btnShowHideLeftRightPanels.Text = "Hide";
            }
        }

        #endregion Primary

        #region wifi device generator connectivity

        /// <summary>
        /// Flips network configuration on each Wi-Fi connect: off becomes on only once timer1 has
        /// found a local IPv4 address, and on always becomes off.
        /// </summary>
        private void StartRadio()
        {
            string ip = IPAddress;
            if (!this.startConfigNet)
            {
                if (!string.IsNullOrEmpty(ip))
                {
                    this.startConfigNet = true;
                }
            }
            else
            {
                this.startConfigNet = false;
            }
        }

        #endregion

        /// <summary>
        /// Config Device is offered only for USB, so ConfiguredDevice is always taken from a MAC
        /// reported by the USB gateway.
        /// </summary>
        private void rdbtnUSB_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdbtnUSB.Checked)
                this.btnConfigThisDevice.Visible = true;
            else
                this.btnConfigThisDevice.Visible = false;
        }

        /// <summary>
        /// "-NA-" means no MAC has been reported yet. A new MAC is saved to user settings, which
        /// persists it for later Wi-Fi connects.
        /// </summary>
        private void btnConfigThisDevice_Click(object sender, EventArgs e)
        {
            if (this.lblMacID.Text != "-NA-")
            {
                if (Properties.Settings.Default.ConfiguredDevice != this.lblMacID.Text)
                {
                    Properties.Settings.Default.ConfiguredDevice = this.lblMacID.Text;
                    Properties.Settings.Default.Save();
                    MessageBox.Show("Device: " + this.lblMacID.Text + " is Configured Successfully.", "rennoNix");
                }
                else
                {
                    MessageBox.Show("Device: " + this.lblMacID.Text + " is already Configured.", "rennoNix");
                }
            }
            else
            {
                MessageBox.Show("Device Not Found! Please connect the Device.", "rennoNix");
            }
        }

        /// <summary>
        /// Runs every 1000 ms from start-up. Each tick resolves this machine's IPv4 addresses,
        /// calls configNet again while startConfigNet is on, and stores the first address once. Any
        /// failure shows a message box on that tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Get the host name of the local machine
                string hostName = System.Net.Dns.GetHostName();

                // Get the IP addresses of the local machine
                System.Net.IPHostEntry ipHostEntry = System.Net.Dns.GetHostEntry(hostName);
                List<string> netv4 = new List<string>();
                for (int i = 0; i < ipHostEntry.AddressList.Length; i++)
                {
                    // Check if the IP address is an IPv4 address
                    if (ipHostEntry.AddressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        netv4.Add(ipHostEntry.AddressList[i].ToString());
                    }
                }

                // configNet is repeated on every tick, with useIp and port 6001, until StartRadio
                // turns the flag off.
                if (this.startConfigNet)
                {
                    rbtnet_.configNet(useIp, 6001, false, true, "");
                }
                // The address is taken only while IPAddress is still empty, so later network
                // changes are not picked up.
                if (this.IPAddress == "" && netv4.Count > 0)
                {
                    this.IPAddress = netv4[0];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error retrieving native IP: " + ex.Message);
            }
        }

        /// <summary>
        /// Each choice first removes earlier highlights, then passes a start and end TimeSpan with
        /// StrokeInfoStats from the last DrawNote to the highlighter. Index 1 gives 30 to 59
        /// seconds, index 2 gives 1:00 to 1:59, and so on. Index 0 only clears.
        /// </summary>
        private void cmbWaitBtwStrokes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbWaitBtwStrokes.SelectedIndex == 0)
            {
                this.ocNoteStats.ClearAddedStrokes(this.PictureBoxlabel1, this.oInkOverlay);
            }
            else
            {
                if (this.cmbWaitBtwStrokes.SelectedIndex == 1)
                {
                    this.ocNoteStats.ClearAddedStrokes(this.PictureBoxlabel1, this.oInkOverlay);
                    TimeSpan stime = new TimeSpan(0, 0, 30);
                    TimeSpan etime = new TimeSpan(0, 0, 59);
                    this.ocNoteStats.DrawGraphicsHighlightStroke(stime, etime, this.StrokeInfoStats, this.PictureBoxlabel1, this.oInkOverlay);
                }
                else if (this.cmbWaitBtwStrokes.SelectedIndex == 2)
                {
                    this.ocNoteStats.ClearAddedStrokes(this.PictureBoxlabel1, this.oInkOverlay);
                    TimeSpan stime = new TimeSpan(0, 1, 0);
                    TimeSpan etime = new TimeSpan(0, 1, 59);
                    this.ocNoteStats.DrawGraphicsHighlightStroke(stime, etime, this.StrokeInfoStats, this.PictureBoxlabel1, this.oInkOverlay);
                }
                else if (this.cmbWaitBtwStrokes.SelectedIndex == 3)
                {
                    this.ocNoteStats.ClearAddedStrokes(this.PictureBoxlabel1, this.oInkOverlay);
                    TimeSpan stime = new TimeSpan(0, 2, 0);
                    TimeSpan etime = new TimeSpan(0, 2, 59);
                    this.ocNoteStats.DrawGraphicsHighlightStroke(stime, etime, this.StrokeInfoStats, this.PictureBoxlabel1, this.oInkOverlay);
                }
                else if (this.cmbWaitBtwStrokes.SelectedIndex == 4)
                {
                    this.ocNoteStats.ClearAddedStrokes(this.PictureBoxlabel1, this.oInkOverlay);
                    TimeSpan stime = new TimeSpan(0, 3, 0);
                    TimeSpan etime = new TimeSpan(0, 3, 59);
                    this.ocNoteStats.DrawGraphicsHighlightStroke(stime, etime, this.StrokeInfoStats, this.PictureBoxlabel1, this.oInkOverlay);
                }
                else if (this.cmbWaitBtwStrokes.SelectedIndex == 5)
                {
                    // This is the only choice whose end TimeSpan is zero rather than later than
                    // its start.
                    this.ocNoteStats.ClearAddedStrokes(this.PictureBoxlabel1, this.oInkOverlay);
                    TimeSpan stime = new TimeSpan(0, 4, 0);
                    TimeSpan etime = new TimeSpan(0, 0, 0);
                    this.ocNoteStats.DrawGraphicsHighlightStroke(stime, etime, this.StrokeInfoStats, this.PictureBoxlabel1, this.oInkOverlay);
                }
            }
        }
    }

}
