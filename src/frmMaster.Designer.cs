namespace iScribe
{
    partial class frmMaster
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMaster));
            this.LeftPanel = new System.Windows.Forms.Panel();
            this.NestedDG = new System.Windows.Forms.DataGridView();
            this.RightPanel = new System.Windows.Forms.Panel();
            this.grpBoxStats = new System.Windows.Forms.GroupBox();
            this.cmbWaitBtwStrokes = new System.Windows.Forms.ComboBox();
            this.lblTotalTimeOfWritings = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpBoxExport = new System.Windows.Forms.GroupBox();
            this.btnExportPdf = new System.Windows.Forms.Button();
            this.grpBoxSourcePath = new System.Windows.Forms.GroupBox();
            this.btnViewSavedData = new System.Windows.Forms.Button();
            this.lblDataSourcePath = new System.Windows.Forms.Label();
            this.btnSourcePath = new System.Windows.Forms.Button();
            this.grpBoxPlay = new System.Windows.Forms.GroupBox();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.grpBoxOnline = new System.Windows.Forms.GroupBox();
            this.btnConfigThisDevice = new System.Windows.Forms.Button();
            this.rdbtnWIFI = new System.Windows.Forms.RadioButton();
            this.rdbtnUSB = new System.Windows.Forms.RadioButton();
            this.btnColorPicker = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.lblMacID = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblPageNoteNumber = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbGotoPageNumber = new System.Windows.Forms.ComboBox();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.chkBoxConnect = new System.Windows.Forms.CheckBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.PictureBoxlabel1 = new System.Windows.Forms.Label();
            this.BottomPanel = new System.Windows.Forms.Panel();
            this.CenterPanel = new System.Windows.Forms.Panel();
            this.btnShowHideLeftRightPanels = new System.Windows.Forms.Button();
            this.PlayTimer = new System.Windows.Forms.Timer(this.components);
            this.PenColorDialog = new System.Windows.Forms.ColorDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.LeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NestedDG)).BeginInit();
            this.RightPanel.SuspendLayout();
            this.grpBoxStats.SuspendLayout();
            this.grpBoxExport.SuspendLayout();
            this.grpBoxSourcePath.SuspendLayout();
            this.grpBoxPlay.SuspendLayout();
            this.grpBoxOnline.SuspendLayout();
            this.CenterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // LeftPanel
            // 
            this.LeftPanel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.LeftPanel.Controls.Add(this.NestedDG);
            this.LeftPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftPanel.Location = new System.Drawing.Point(0, 0);
            this.LeftPanel.Name = "LeftPanel";
            this.LeftPanel.Size = new System.Drawing.Size(318, 630);
            this.LeftPanel.TabIndex = 1;
            // 
            // NestedDG
            // 
            this.NestedDG.AllowUserToAddRows = false;
            this.NestedDG.AllowUserToDeleteRows = false;
            this.NestedDG.AllowUserToResizeColumns = false;
            this.NestedDG.AllowUserToResizeRows = false;
            this.NestedDG.BackgroundColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.NestedDG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.NestedDG.ColumnHeadersVisible = false;
            this.NestedDG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.NestedDG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NestedDG.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.NestedDG.Location = new System.Drawing.Point(0, 0);
            this.NestedDG.Name = "NestedDG";
            this.NestedDG.RowHeadersVisible = false;
            this.NestedDG.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.NestedDG.Size = new System.Drawing.Size(318, 630);
            this.NestedDG.TabIndex = 1;
            this.NestedDG.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.NestedDG_CellContentClick);
            this.NestedDG.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.NestedDG_DataError);
            // 
            // RightPanel
            // 
            this.RightPanel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.RightPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RightPanel.Controls.Add(this.grpBoxStats);
            this.RightPanel.Controls.Add(this.lblTotalTimeOfWritings);
            this.RightPanel.Controls.Add(this.label1);
            this.RightPanel.Controls.Add(this.grpBoxExport);
            this.RightPanel.Controls.Add(this.grpBoxSourcePath);
            this.RightPanel.Controls.Add(this.grpBoxPlay);
            this.RightPanel.Controls.Add(this.grpBoxOnline);
            this.RightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightPanel.Location = new System.Drawing.Point(463, 0);
            this.RightPanel.Name = "RightPanel";
            this.RightPanel.Size = new System.Drawing.Size(301, 630);
            this.RightPanel.TabIndex = 2;
            // 
            // grpBoxStats
            // 
            this.grpBoxStats.Controls.Add(this.cmbWaitBtwStrokes);
            this.grpBoxStats.Enabled = false;
            this.grpBoxStats.Location = new System.Drawing.Point(31, 383);
            this.grpBoxStats.Name = "grpBoxStats";
            this.grpBoxStats.Size = new System.Drawing.Size(243, 51);
            this.grpBoxStats.TabIndex = 31;
            this.grpBoxStats.TabStop = false;
            this.grpBoxStats.Text = "Wait Time";
            this.grpBoxStats.Visible = false;
            // 
            // cmbWaitBtwStrokes
            // 
            this.cmbWaitBtwStrokes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWaitBtwStrokes.FormattingEnabled = true;
            this.cmbWaitBtwStrokes.Items.AddRange(new object[] {
            "--Select--",
            "30s - < 1m",
            "1m  - < 2m",
            "2m  - < 3m",
            "3m  - < 4m",
            "4m  & Above"});
            this.cmbWaitBtwStrokes.Location = new System.Drawing.Point(13, 24);
            this.cmbWaitBtwStrokes.Name = "cmbWaitBtwStrokes";
            this.cmbWaitBtwStrokes.Size = new System.Drawing.Size(168, 21);
            this.cmbWaitBtwStrokes.TabIndex = 19;
            this.cmbWaitBtwStrokes.SelectedIndexChanged += new System.EventHandler(this.cmbWaitBtwStrokes_SelectedIndexChanged);
            // 
            // lblTotalTimeOfWritings
            // 
            this.lblTotalTimeOfWritings.AutoSize = true;
            this.lblTotalTimeOfWritings.Location = new System.Drawing.Point(185, 437);
            this.lblTotalTimeOfWritings.Name = "lblTotalTimeOfWritings";
            this.lblTotalTimeOfWritings.Size = new System.Drawing.Size(28, 13);
            this.lblTotalTimeOfWritings.TabIndex = 30;
            this.lblTotalTimeOfWritings.Text = "-NA-";
            this.lblTotalTimeOfWritings.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(43, 437);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(136, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Total Time Of Writing: ";
            this.label1.Visible = false;
            // 
            // grpBoxExport
            // 
            this.grpBoxExport.Controls.Add(this.btnExportPdf);
            this.grpBoxExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxExport.Location = new System.Drawing.Point(31, 467);
            this.grpBoxExport.Name = "grpBoxExport";
            this.grpBoxExport.Size = new System.Drawing.Size(243, 52);
            this.grpBoxExport.TabIndex = 25;
            this.grpBoxExport.TabStop = false;
            this.grpBoxExport.Text = "Export";
            // 
            // btnExportPdf
            // 
            this.btnExportPdf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExportPdf.Location = new System.Drawing.Point(13, 19);
            this.btnExportPdf.Name = "btnExportPdf";
            this.btnExportPdf.Size = new System.Drawing.Size(84, 23);
            this.btnExportPdf.TabIndex = 11;
            this.btnExportPdf.Text = "Export as PDF";
            this.btnExportPdf.UseVisualStyleBackColor = true;
            this.btnExportPdf.Click += new System.EventHandler(this.btnExportPdf_Click);
            // 
            // grpBoxSourcePath
            // 
            this.grpBoxSourcePath.Controls.Add(this.btnViewSavedData);
            this.grpBoxSourcePath.Controls.Add(this.lblDataSourcePath);
            this.grpBoxSourcePath.Controls.Add(this.btnSourcePath);
            this.grpBoxSourcePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxSourcePath.Location = new System.Drawing.Point(31, 214);
            this.grpBoxSourcePath.Name = "grpBoxSourcePath";
            this.grpBoxSourcePath.Size = new System.Drawing.Size(243, 70);
            this.grpBoxSourcePath.TabIndex = 23;
            this.grpBoxSourcePath.TabStop = false;
            this.grpBoxSourcePath.Text = "Data Source";
            // 
            // btnViewSavedData
            // 
            this.btnViewSavedData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewSavedData.Location = new System.Drawing.Point(13, 19);
            this.btnViewSavedData.Name = "btnViewSavedData";
            this.btnViewSavedData.Size = new System.Drawing.Size(75, 23);
            this.btnViewSavedData.TabIndex = 29;
            this.btnViewSavedData.Text = "View";
            this.btnViewSavedData.UseVisualStyleBackColor = true;
            this.btnViewSavedData.Click += new System.EventHandler(this.btnViewSavedData_Click);
            // 
            // lblDataSourcePath
            // 
            this.lblDataSourcePath.AutoSize = true;
            this.lblDataSourcePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataSourcePath.Location = new System.Drawing.Point(10, 54);
            this.lblDataSourcePath.Name = "lblDataSourcePath";
            this.lblDataSourcePath.Size = new System.Drawing.Size(111, 13);
            this.lblDataSourcePath.TabIndex = 11;
            this.lblDataSourcePath.Text = " ---- Not Configured ----";
            // 
            // btnSourcePath
            // 
            this.btnSourcePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSourcePath.Location = new System.Drawing.Point(110, 19);
            this.btnSourcePath.Name = "btnSourcePath";
            this.btnSourcePath.Size = new System.Drawing.Size(84, 23);
            this.btnSourcePath.TabIndex = 10;
            this.btnSourcePath.Text = "Configure";
            this.btnSourcePath.UseVisualStyleBackColor = true;
            this.btnSourcePath.Click += new System.EventHandler(this.btnSourcePath_Click);
            // 
            // grpBoxPlay
            // 
            this.grpBoxPlay.Controls.Add(this.btnPlay);
            this.grpBoxPlay.Controls.Add(this.btnStop);
            this.grpBoxPlay.Controls.Add(this.lblSpeed);
            this.grpBoxPlay.Controls.Add(this.cmbSpeed);
            this.grpBoxPlay.Enabled = false;
            this.grpBoxPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxPlay.Location = new System.Drawing.Point(31, 290);
            this.grpBoxPlay.Name = "grpBoxPlay";
            this.grpBoxPlay.Size = new System.Drawing.Size(243, 83);
            this.grpBoxPlay.TabIndex = 22;
            this.grpBoxPlay.TabStop = false;
            this.grpBoxPlay.Text = "Sequence";
            // 
            // btnPlay
            // 
            this.btnPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlay.Location = new System.Drawing.Point(13, 22);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(84, 23);
            this.btnPlay.TabIndex = 16;
            this.btnPlay.Text = "Play";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnStop
            // 
            this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStop.Location = new System.Drawing.Point(103, 22);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(84, 23);
            this.btnStop.TabIndex = 17;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lblSpeed
            // 
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpeed.Location = new System.Drawing.Point(50, 55);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(44, 13);
            this.lblSpeed.TabIndex = 19;
            this.lblSpeed.Text = "Speed :";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Items.AddRange(new object[] {
            "1x",
            "1.5x",
            "2x"});
            this.cmbSpeed.Location = new System.Drawing.Point(103, 50);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(84, 21);
            this.cmbSpeed.TabIndex = 18;
            this.cmbSpeed.SelectedIndexChanged += new System.EventHandler(this.cmbSpeed_SelectedIndexChanged);
            // 
            // grpBoxOnline
            // 
            this.grpBoxOnline.Controls.Add(this.btnConfigThisDevice);
            this.grpBoxOnline.Controls.Add(this.rdbtnWIFI);
            this.grpBoxOnline.Controls.Add(this.rdbtnUSB);
            this.grpBoxOnline.Controls.Add(this.btnColorPicker);
            this.grpBoxOnline.Controls.Add(this.label4);
            this.grpBoxOnline.Controls.Add(this.lblMacID);
            this.grpBoxOnline.Controls.Add(this.btnSave);
            this.grpBoxOnline.Controls.Add(this.lblPageNoteNumber);
            this.grpBoxOnline.Controls.Add(this.label3);
            this.grpBoxOnline.Controls.Add(this.label2);
            this.grpBoxOnline.Controls.Add(this.cmbGotoPageNumber);
            this.grpBoxOnline.Controls.Add(this.btnNext);
            this.grpBoxOnline.Controls.Add(this.btnPrevious);
            this.grpBoxOnline.Controls.Add(this.chkBoxConnect);
            this.grpBoxOnline.Controls.Add(this.btnConnect);
            this.grpBoxOnline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBoxOnline.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grpBoxOnline.Location = new System.Drawing.Point(31, 4);
            this.grpBoxOnline.Name = "grpBoxOnline";
            this.grpBoxOnline.Size = new System.Drawing.Size(243, 205);
            this.grpBoxOnline.TabIndex = 28;
            this.grpBoxOnline.TabStop = false;
            this.grpBoxOnline.Text = "Online";
            // 
            // btnConfigThisDevice
            // 
            this.btnConfigThisDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfigThisDevice.Location = new System.Drawing.Point(144, 15);
            this.btnConfigThisDevice.Name = "btnConfigThisDevice";
            this.btnConfigThisDevice.Size = new System.Drawing.Size(83, 23);
            this.btnConfigThisDevice.TabIndex = 43;
            this.btnConfigThisDevice.Text = "Config Device";
            this.btnConfigThisDevice.UseVisualStyleBackColor = true;
            this.btnConfigThisDevice.Visible = false;
            this.btnConfigThisDevice.Click += new System.EventHandler(this.btnConfigThisDevice_Click);
            // 
            // rdbtnWIFI
            // 
            this.rdbtnWIFI.AutoSize = true;
            this.rdbtnWIFI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtnWIFI.Location = new System.Drawing.Point(95, 18);
            this.rdbtnWIFI.Name = "rdbtnWIFI";
            this.rdbtnWIFI.Size = new System.Drawing.Size(43, 17);
            this.rdbtnWIFI.TabIndex = 42;
            this.rdbtnWIFI.Text = "Wifi";
            this.rdbtnWIFI.UseVisualStyleBackColor = true;
            // 
            // rdbtnUSB
            // 
            this.rdbtnUSB.AutoSize = true;
            this.rdbtnUSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbtnUSB.Location = new System.Drawing.Point(16, 18);
            this.rdbtnUSB.Name = "rdbtnUSB";
            this.rdbtnUSB.Size = new System.Drawing.Size(47, 17);
            this.rdbtnUSB.TabIndex = 41;
            this.rdbtnUSB.Text = "USB";
            this.rdbtnUSB.UseVisualStyleBackColor = true;
            this.rdbtnUSB.CheckedChanged += new System.EventHandler(this.rdbtnUSB_CheckedChanged);
            // 
            // btnColorPicker
            // 
            this.btnColorPicker.Enabled = false;
            this.btnColorPicker.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnColorPicker.Location = new System.Drawing.Point(115, 165);
            this.btnColorPicker.Name = "btnColorPicker";
            this.btnColorPicker.Size = new System.Drawing.Size(75, 23);
            this.btnColorPicker.TabIndex = 40;
            this.btnColorPicker.Text = "Pen Color";
            this.btnColorPicker.UseVisualStyleBackColor = true;
            this.btnColorPicker.Click += new System.EventHandler(this.btnColorPicker_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(112, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 39;
            this.label4.Text = "Device ID:";
            // 
            // lblMacID
            // 
            this.lblMacID.AutoSize = true;
            this.lblMacID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMacID.Location = new System.Drawing.Point(167, 51);
            this.lblMacID.Name = "lblMacID";
            this.lblMacID.Size = new System.Drawing.Size(28, 13);
            this.lblMacID.TabIndex = 37;
            this.lblMacID.Text = "-NA-";
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(13, 165);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 29;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblPageNoteNumber
            // 
            this.lblPageNoteNumber.AutoSize = true;
            this.lblPageNoteNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPageNoteNumber.Location = new System.Drawing.Point(112, 146);
            this.lblPageNoteNumber.Name = "lblPageNoteNumber";
            this.lblPageNoteNumber.Size = new System.Drawing.Size(28, 13);
            this.lblPageNoteNumber.TabIndex = 34;
            this.lblPageNoteNumber.Text = "-NA-";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(16, 146);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 33;
            this.label3.Text = "Current Page :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(16, 119);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 32;
            this.label2.Text = "Goto Page :";
            // 
            // cmbGotoPageNumber
            // 
            this.cmbGotoPageNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGotoPageNumber.Enabled = false;
            this.cmbGotoPageNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbGotoPageNumber.FormattingEnabled = true;
            this.cmbGotoPageNumber.Items.AddRange(new object[] {
            "Select"});
            this.cmbGotoPageNumber.Location = new System.Drawing.Point(115, 116);
            this.cmbGotoPageNumber.Name = "cmbGotoPageNumber";
            this.cmbGotoPageNumber.Size = new System.Drawing.Size(75, 21);
            this.cmbGotoPageNumber.TabIndex = 31;
            this.cmbGotoPageNumber.SelectedIndexChanged += new System.EventHandler(this.cmbGotoPageNumber_SelectedIndexChanged);
            // 
            // btnNext
            // 
            this.btnNext.Enabled = false;
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.Location = new System.Drawing.Point(115, 80);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 30;
            this.btnNext.Text = "Next / Add";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Enabled = false;
            this.btnPrevious.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.Location = new System.Drawing.Point(13, 80);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 29;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // chkBoxConnect
            // 
            this.chkBoxConnect.AutoSize = true;
            this.chkBoxConnect.Enabled = false;
            this.chkBoxConnect.Location = new System.Drawing.Point(94, 51);
            this.chkBoxConnect.Name = "chkBoxConnect";
            this.chkBoxConnect.Size = new System.Drawing.Size(15, 14);
            this.chkBoxConnect.TabIndex = 28;
            this.chkBoxConnect.UseVisualStyleBackColor = true;
            this.chkBoxConnect.CheckedChanged += new System.EventHandler(this.chkBoxConnect_CheckedChanged);
            // 
            // btnConnect
            // 
            this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.Location = new System.Drawing.Point(13, 46);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 26;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // PictureBoxlabel1
            // 
            this.PictureBoxlabel1.AllowDrop = true;
            this.PictureBoxlabel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.PictureBoxlabel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PictureBoxlabel1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.PictureBoxlabel1.Location = new System.Drawing.Point(283, 153);
            this.PictureBoxlabel1.Name = "PictureBoxlabel1";
            this.PictureBoxlabel1.Size = new System.Drawing.Size(149, 276);
            this.PictureBoxlabel1.TabIndex = 0;
            this.PictureBoxlabel1.Resize += new System.EventHandler(this.PictureBoxlabel1_Resize);
            // 
            // BottomPanel
            // 
            this.BottomPanel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomPanel.Location = new System.Drawing.Point(0, 620);
            this.BottomPanel.Name = "BottomPanel";
            this.BottomPanel.Size = new System.Drawing.Size(764, 10);
            this.BottomPanel.TabIndex = 1;
            // 
            // CenterPanel
            // 
            this.CenterPanel.BackColor = System.Drawing.Color.DarkGray;
            this.CenterPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CenterPanel.Controls.Add(this.btnShowHideLeftRightPanels);
            this.CenterPanel.Controls.Add(this.BottomPanel);
            this.CenterPanel.Controls.Add(this.PictureBoxlabel1);
            this.CenterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CenterPanel.Location = new System.Drawing.Point(0, 0);
            this.CenterPanel.Name = "CenterPanel";
            this.CenterPanel.Size = new System.Drawing.Size(764, 630);
            this.CenterPanel.TabIndex = 0;
            this.CenterPanel.Resize += new System.EventHandler(this.CenterPanel_Resize);
            // 
            // btnShowHideLeftRightPanels
            // 
            this.btnShowHideLeftRightPanels.BackColor = System.Drawing.Color.Transparent;
            this.btnShowHideLeftRightPanels.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShowHideLeftRightPanels.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShowHideLeftRightPanels.ForeColor = System.Drawing.Color.White;
            this.btnShowHideLeftRightPanels.Location = new System.Drawing.Point(318, 1);
            this.btnShowHideLeftRightPanels.Name = "btnShowHideLeftRightPanels";
            this.btnShowHideLeftRightPanels.Size = new System.Drawing.Size(53, 25);
            this.btnShowHideLeftRightPanels.TabIndex = 3;
            this.btnShowHideLeftRightPanels.Text = "Hide";
            this.btnShowHideLeftRightPanels.UseVisualStyleBackColor = false;
            this.btnShowHideLeftRightPanels.Click += new System.EventHandler(this.btnShowHideLeftRightPanels_Click);
            // 
            // PlayTimer
            // 
            this.PlayTimer.Tick += new System.EventHandler(this.PlayTimer_Tick);
            // 
            // PenColorDialog
            // 
            this.PenColorDialog.AllowFullOpen = false;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(764, 630);
            this.Controls.Add(this.RightPanel);
            this.Controls.Add(this.LeftPanel);
            this.Controls.Add(this.CenterPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMaster";
            this.Text = "iScribe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMaster_FormClosing);
            this.Load += new System.EventHandler(this.frmMaster_Load);
            this.LeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NestedDG)).EndInit();
            this.RightPanel.ResumeLayout(false);
            this.RightPanel.PerformLayout();
            this.grpBoxStats.ResumeLayout(false);
            this.grpBoxExport.ResumeLayout(false);
            this.grpBoxSourcePath.ResumeLayout(false);
            this.grpBoxSourcePath.PerformLayout();
            this.grpBoxPlay.ResumeLayout(false);
            this.grpBoxPlay.PerformLayout();
            this.grpBoxOnline.ResumeLayout(false);
            this.grpBoxOnline.PerformLayout();
            this.CenterPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel LeftPanel;
        private System.Windows.Forms.Panel RightPanel;
        private System.Windows.Forms.Label PictureBoxlabel1;
        private System.Windows.Forms.Panel BottomPanel;
        private System.Windows.Forms.Panel CenterPanel;
        private System.Windows.Forms.Button btnSourcePath;
        private System.Windows.Forms.DataGridView NestedDG;
        private System.Windows.Forms.Button btnExportPdf;
        private System.Windows.Forms.Timer PlayTimer;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.Label lblSpeed;
        private System.Windows.Forms.GroupBox grpBoxPlay;
        private System.Windows.Forms.GroupBox grpBoxSourcePath;
        private System.Windows.Forms.Label lblDataSourcePath;
        private System.Windows.Forms.GroupBox grpBoxExport;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.GroupBox grpBoxOnline;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbGotoPageNumber;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.CheckBox chkBoxConnect;
        private System.Windows.Forms.Label lblPageNoteNumber;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnViewSavedData;
        private System.Windows.Forms.Label lblMacID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnColorPicker;
        private System.Windows.Forms.ColorDialog PenColorDialog;
        private System.Windows.Forms.Button btnShowHideLeftRightPanels;
        private System.Windows.Forms.Button btnConfigThisDevice;
        private System.Windows.Forms.RadioButton rdbtnWIFI;
        private System.Windows.Forms.RadioButton rdbtnUSB;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox grpBoxStats;
        private System.Windows.Forms.ComboBox cmbWaitBtwStrokes;
        private System.Windows.Forms.Label lblTotalTimeOfWritings;
        private System.Windows.Forms.Label label1;
    }
}
