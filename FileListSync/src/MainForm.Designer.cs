namespace FileListSync
{
    partial class MainForm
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

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.textBoxExtension = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonStop = new System.Windows.Forms.Button();
            this.checkBoxLaterOverwrite = new System.Windows.Forms.CheckBox();
            this.checkBoxExactMatch = new System.Windows.Forms.CheckBox();
            this.textBoxUpdateFileList = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelUpdateFileListInfo = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonExit = new System.Windows.Forms.Button();
            this.textBoxIndexFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSelectIndexFile = new System.Windows.Forms.Button();
            this.checkBoxUpdateSubFolder = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonUpdateUpdateFileList = new System.Windows.Forms.Button();
            this.labelFileListFileUpdateTime = new System.Windows.Forms.Label();
            this.dataGridViewUpdateFolderList = new System.Windows.Forms.DataGridView();
            this.ColumnSourceFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDestFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonClearFileListFile = new System.Windows.Forms.Button();
            this.buttonSelectFileListFile = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxUpdateFileListFile = new System.Windows.Forms.TextBox();
            this.buttonSelectUpdateFolder = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBoxUpdateAll = new System.Windows.Forms.CheckBox();
            this.panelUpdateLimitDateTime = new System.Windows.Forms.Panel();
            this.dateTimePickerUpdateLimitDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerUpdateLimitTime = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxLimitUpdate = new System.Windows.Forms.CheckBox();
            this.buttonClearExclusionFileFolder = new System.Windows.Forms.Button();
            this.labelExactMatchInfo = new System.Windows.Forms.Label();
            this.buttonSelectExclusionFileFolder = new System.Windows.Forms.Button();
            this.textBoxExclusionFileFolder = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panelStorageDate = new System.Windows.Forms.Panel();
            this.textBoxStorageDate = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxUpdateAccessTime = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteOldFile = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteFileWithoutFileListFromSubFolder = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteFileWithoutFileList = new System.Windows.Forms.CheckBox();
            this.checkBoxDeleteOldFileFromSubFolder = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonClearExtendedIndexFile = new System.Windows.Forms.Button();
            this.buttonSelectExtendedIndexFile = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxExtendedIndexFile = new System.Windows.Forms.TextBox();
            this.checkBoxChangeReadOnly = new System.Windows.Forms.CheckBox();
            this.buttonClearIndexFile = new System.Windows.Forms.Button();
            this.checkBoxUpdateSourceFolderIsOnlyIndexFile = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.extensionConectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extensionDisconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpTopicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUpdateFolderList)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.panelUpdateLimitDateTime.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panelStorageDate.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxExtension
            // 
            this.textBoxExtension.Location = new System.Drawing.Point(109, 408);
            this.textBoxExtension.Name = "textBoxExtension";
            this.textBoxExtension.Size = new System.Drawing.Size(100, 19);
            this.textBoxExtension.TabIndex = 7;
            this.textBoxExtension.TextChanged += new System.EventHandler(this.textBoxExtension_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 411);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "拡張子";
            // 
            // buttonStop
            // 
            this.buttonStop.Location = new System.Drawing.Point(816, 513);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new System.Drawing.Size(75, 23);
            this.buttonStop.TabIndex = 2;
            this.buttonStop.Text = "停止(&S)";
            this.buttonStop.UseVisualStyleBackColor = true;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // checkBoxLaterOverwrite
            // 
            this.checkBoxLaterOverwrite.AutoSize = true;
            this.checkBoxLaterOverwrite.Location = new System.Drawing.Point(6, 50);
            this.checkBoxLaterOverwrite.Name = "checkBoxLaterOverwrite";
            this.checkBoxLaterOverwrite.Size = new System.Drawing.Size(203, 16);
            this.checkBoxLaterOverwrite.TabIndex = 2;
            this.checkBoxLaterOverwrite.Text = "後から一致した新しいファイルを上書き";
            this.checkBoxLaterOverwrite.UseVisualStyleBackColor = true;
            this.checkBoxLaterOverwrite.CheckedChanged += new System.EventHandler(this.checkBoxLaterOverwrite_CheckedChanged);
            // 
            // checkBoxExactMatch
            // 
            this.checkBoxExactMatch.AutoSize = true;
            this.checkBoxExactMatch.Location = new System.Drawing.Point(6, 28);
            this.checkBoxExactMatch.Name = "checkBoxExactMatch";
            this.checkBoxExactMatch.Size = new System.Drawing.Size(128, 16);
            this.checkBoxExactMatch.TabIndex = 1;
            this.checkBoxExactMatch.Text = "ファイル名は完全一致";
            this.checkBoxExactMatch.UseVisualStyleBackColor = true;
            this.checkBoxExactMatch.CheckedChanged += new System.EventHandler(this.checkBoxExactMatch_CheckedChanged);
            // 
            // textBoxUpdateFileList
            // 
            this.textBoxUpdateFileList.Location = new System.Drawing.Point(109, 211);
            this.textBoxUpdateFileList.MaxLength = 0;
            this.textBoxUpdateFileList.Multiline = true;
            this.textBoxUpdateFileList.Name = "textBoxUpdateFileList";
            this.textBoxUpdateFileList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxUpdateFileList.Size = new System.Drawing.Size(650, 170);
            this.textBoxUpdateFileList.TabIndex = 5;
            this.textBoxUpdateFileList.WordWrap = false;
            this.textBoxUpdateFileList.TextChanged += new System.EventHandler(this.textBoxUpdateFileList_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 10);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(50, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "フォルダー";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 214);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "ファイルリスト";
            // 
            // labelUpdateFileListInfo
            // 
            this.labelUpdateFileListInfo.AutoSize = true;
            this.labelUpdateFileListInfo.Location = new System.Drawing.Point(107, 384);
            this.labelUpdateFileListInfo.Name = "labelUpdateFileListInfo";
            this.labelUpdateFileListInfo.Size = new System.Drawing.Size(63, 12);
            this.labelUpdateFileListInfo.TabIndex = 1;
            this.labelUpdateFileListInfo.Text = "ファイル数: 0";
            // 
            // buttonExit
            // 
            this.buttonExit.Location = new System.Drawing.Point(897, 513);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 3;
            this.buttonExit.Text = "終了(&X)";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // textBoxIndexFile
            // 
            this.textBoxIndexFile.Location = new System.Drawing.Point(127, 28);
            this.textBoxIndexFile.Name = "textBoxIndexFile";
            this.textBoxIndexFile.Size = new System.Drawing.Size(650, 19);
            this.textBoxIndexFile.TabIndex = 1;
            this.textBoxIndexFile.TextChanged += new System.EventHandler(this.textBoxIndexFile_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "インデックスファイル";
            // 
            // buttonSelectIndexFile
            // 
            this.buttonSelectIndexFile.Location = new System.Drawing.Point(783, 26);
            this.buttonSelectIndexFile.Name = "buttonSelectIndexFile";
            this.buttonSelectIndexFile.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectIndexFile.TabIndex = 2;
            this.buttonSelectIndexFile.Text = "参照...";
            this.buttonSelectIndexFile.UseVisualStyleBackColor = true;
            this.buttonSelectIndexFile.Click += new System.EventHandler(this.buttonSelectIndexFile_Click);
            // 
            // checkBoxUpdateSubFolder
            // 
            this.checkBoxUpdateSubFolder.AutoSize = true;
            this.checkBoxUpdateSubFolder.Location = new System.Drawing.Point(6, 72);
            this.checkBoxUpdateSubFolder.Name = "checkBoxUpdateSubFolder";
            this.checkBoxUpdateSubFolder.Size = new System.Drawing.Size(167, 16);
            this.checkBoxUpdateSubFolder.TabIndex = 3;
            this.checkBoxUpdateSubFolder.Text = "更新先のサブフォルダーを更新";
            this.checkBoxUpdateSubFolder.UseVisualStyleBackColor = true;
            this.checkBoxUpdateSubFolder.CheckedChanged += new System.EventHandler(this.checkBoxUpdateSubFolder_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(12, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(960, 480);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.buttonUpdateUpdateFileList);
            this.tabPage1.Controls.Add(this.labelFileListFileUpdateTime);
            this.tabPage1.Controls.Add(this.dataGridViewUpdateFolderList);
            this.tabPage1.Controls.Add(this.buttonClearFileListFile);
            this.tabPage1.Controls.Add(this.buttonSelectFileListFile);
            this.tabPage1.Controls.Add(this.textBoxUpdateFileList);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.labelUpdateFileListInfo);
            this.tabPage1.Controls.Add(this.textBoxUpdateFileListFile);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.buttonSelectUpdateFolder);
            this.tabPage1.Controls.Add(this.textBoxExtension);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(952, 454);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "基本";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonUpdateUpdateFileList
            // 
            this.buttonUpdateUpdateFileList.Location = new System.Drawing.Point(765, 211);
            this.buttonUpdateUpdateFileList.Name = "buttonUpdateUpdateFileList";
            this.buttonUpdateUpdateFileList.Size = new System.Drawing.Size(75, 23);
            this.buttonUpdateUpdateFileList.TabIndex = 6;
            this.buttonUpdateUpdateFileList.Text = "更新";
            this.buttonUpdateUpdateFileList.UseVisualStyleBackColor = true;
            this.buttonUpdateUpdateFileList.Click += new System.EventHandler(this.buttonUpdateUpdateFileList_Click);
            // 
            // labelFileListFileUpdateTime
            // 
            this.labelFileListFileUpdateTime.AutoSize = true;
            this.labelFileListFileUpdateTime.Location = new System.Drawing.Point(176, 384);
            this.labelFileListFileUpdateTime.Name = "labelFileListFileUpdateTime";
            this.labelFileListFileUpdateTime.Size = new System.Drawing.Size(59, 12);
            this.labelFileListFileUpdateTime.TabIndex = 7;
            this.labelFileListFileUpdateTime.Text = "更新日時: ";
            // 
            // dataGridViewUpdateFolderList
            // 
            this.dataGridViewUpdateFolderList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewUpdateFolderList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewUpdateFolderList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnSourceFolder,
            this.ColumnDestFolder});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewUpdateFolderList.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewUpdateFolderList.Location = new System.Drawing.Point(109, 6);
            this.dataGridViewUpdateFolderList.Name = "dataGridViewUpdateFolderList";
            this.dataGridViewUpdateFolderList.RowTemplate.Height = 21;
            this.dataGridViewUpdateFolderList.Size = new System.Drawing.Size(650, 170);
            this.dataGridViewUpdateFolderList.TabIndex = 0;
            this.dataGridViewUpdateFolderList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewUpdateFolderList_CellValueChanged);
            // 
            // ColumnSourceFolder
            // 
            this.ColumnSourceFolder.HeaderText = "更新元フォルダー";
            this.ColumnSourceFolder.Name = "ColumnSourceFolder";
            this.ColumnSourceFolder.Width = 280;
            // 
            // ColumnDestFolder
            // 
            this.ColumnDestFolder.HeaderText = "更新先フォルダー";
            this.ColumnDestFolder.Name = "ColumnDestFolder";
            this.ColumnDestFolder.Width = 280;
            // 
            // buttonClearFileListFile
            // 
            this.buttonClearFileListFile.Location = new System.Drawing.Point(846, 180);
            this.buttonClearFileListFile.Name = "buttonClearFileListFile";
            this.buttonClearFileListFile.Size = new System.Drawing.Size(75, 23);
            this.buttonClearFileListFile.TabIndex = 4;
            this.buttonClearFileListFile.Text = "クリア";
            this.buttonClearFileListFile.UseVisualStyleBackColor = true;
            this.buttonClearFileListFile.Click += new System.EventHandler(this.buttonClearFileListFile_Click);
            // 
            // buttonSelectFileListFile
            // 
            this.buttonSelectFileListFile.Location = new System.Drawing.Point(765, 180);
            this.buttonSelectFileListFile.Name = "buttonSelectFileListFile";
            this.buttonSelectFileListFile.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectFileListFile.TabIndex = 3;
            this.buttonSelectFileListFile.Text = "参照...";
            this.buttonSelectFileListFile.UseVisualStyleBackColor = true;
            this.buttonSelectFileListFile.Click += new System.EventHandler(this.buttonSelectFileListFile_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 185);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "ファイルリストファイル";
            // 
            // textBoxUpdateFileListFile
            // 
            this.textBoxUpdateFileListFile.Location = new System.Drawing.Point(109, 182);
            this.textBoxUpdateFileListFile.Name = "textBoxUpdateFileListFile";
            this.textBoxUpdateFileListFile.Size = new System.Drawing.Size(650, 19);
            this.textBoxUpdateFileListFile.TabIndex = 2;
            this.textBoxUpdateFileListFile.TextChanged += new System.EventHandler(this.textBoxUpdateFileListFile_TextChanged);
            // 
            // buttonSelectUpdateFolder
            // 
            this.buttonSelectUpdateFolder.Location = new System.Drawing.Point(765, 6);
            this.buttonSelectUpdateFolder.Name = "buttonSelectUpdateFolder";
            this.buttonSelectUpdateFolder.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectUpdateFolder.TabIndex = 1;
            this.buttonSelectUpdateFolder.Text = "参照...";
            this.buttonSelectUpdateFolder.UseVisualStyleBackColor = true;
            this.buttonSelectUpdateFolder.Click += new System.EventHandler(this.buttonSelectUpdateFolder_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkBoxUpdateAll);
            this.tabPage2.Controls.Add(this.panelUpdateLimitDateTime);
            this.tabPage2.Controls.Add(this.checkBoxLimitUpdate);
            this.tabPage2.Controls.Add(this.buttonClearExclusionFileFolder);
            this.tabPage2.Controls.Add(this.labelExactMatchInfo);
            this.tabPage2.Controls.Add(this.checkBoxExactMatch);
            this.tabPage2.Controls.Add(this.buttonSelectExclusionFileFolder);
            this.tabPage2.Controls.Add(this.checkBoxLaterOverwrite);
            this.tabPage2.Controls.Add(this.checkBoxUpdateSubFolder);
            this.tabPage2.Controls.Add(this.textBoxExclusionFileFolder);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(952, 454);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "条件";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBoxUpdateAll
            // 
            this.checkBoxUpdateAll.AutoSize = true;
            this.checkBoxUpdateAll.Location = new System.Drawing.Point(6, 6);
            this.checkBoxUpdateAll.Name = "checkBoxUpdateAll";
            this.checkBoxUpdateAll.Size = new System.Drawing.Size(207, 16);
            this.checkBoxUpdateAll.TabIndex = 0;
            this.checkBoxUpdateAll.Text = "ファイルリストにないファイルもすべて更新";
            this.checkBoxUpdateAll.UseVisualStyleBackColor = true;
            this.checkBoxUpdateAll.CheckedChanged += new System.EventHandler(this.checkBoxUpdateAll_CheckedChanged);
            // 
            // panelUpdateLimitDateTime
            // 
            this.panelUpdateLimitDateTime.Controls.Add(this.dateTimePickerUpdateLimitDate);
            this.panelUpdateLimitDateTime.Controls.Add(this.dateTimePickerUpdateLimitTime);
            this.panelUpdateLimitDateTime.Controls.Add(this.label7);
            this.panelUpdateLimitDateTime.Location = new System.Drawing.Point(20, 147);
            this.panelUpdateLimitDateTime.Name = "panelUpdateLimitDateTime";
            this.panelUpdateLimitDateTime.Size = new System.Drawing.Size(350, 25);
            this.panelUpdateLimitDateTime.TabIndex = 8;
            // 
            // dateTimePickerUpdateLimitDate
            // 
            this.dateTimePickerUpdateLimitDate.Location = new System.Drawing.Point(86, 3);
            this.dateTimePickerUpdateLimitDate.Name = "dateTimePickerUpdateLimitDate";
            this.dateTimePickerUpdateLimitDate.Size = new System.Drawing.Size(150, 19);
            this.dateTimePickerUpdateLimitDate.TabIndex = 0;
            this.dateTimePickerUpdateLimitDate.ValueChanged += new System.EventHandler(this.dateTimePickerUpdateLimitDate_ValueChanged);
            // 
            // dateTimePickerUpdateLimitTime
            // 
            this.dateTimePickerUpdateLimitTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerUpdateLimitTime.Location = new System.Drawing.Point(242, 3);
            this.dateTimePickerUpdateLimitTime.Name = "dateTimePickerUpdateLimitTime";
            this.dateTimePickerUpdateLimitTime.ShowUpDown = true;
            this.dateTimePickerUpdateLimitTime.Size = new System.Drawing.Size(100, 19);
            this.dateTimePickerUpdateLimitTime.TabIndex = 1;
            this.dateTimePickerUpdateLimitTime.ValueChanged += new System.EventHandler(this.dateTimePickerUpdateLimitTime_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "制限更新日時";
            // 
            // checkBoxLimitUpdate
            // 
            this.checkBoxLimitUpdate.AutoSize = true;
            this.checkBoxLimitUpdate.Location = new System.Drawing.Point(6, 125);
            this.checkBoxLimitUpdate.Name = "checkBoxLimitUpdate";
            this.checkBoxLimitUpdate.Size = new System.Drawing.Size(105, 16);
            this.checkBoxLimitUpdate.TabIndex = 7;
            this.checkBoxLimitUpdate.Text = "更新日時を制限";
            this.checkBoxLimitUpdate.UseVisualStyleBackColor = true;
            this.checkBoxLimitUpdate.CheckedChanged += new System.EventHandler(this.checkBoxLimitUpdate_CheckedChanged);
            // 
            // buttonClearExclusionFileFolder
            // 
            this.buttonClearExclusionFileFolder.Location = new System.Drawing.Point(864, 92);
            this.buttonClearExclusionFileFolder.Name = "buttonClearExclusionFileFolder";
            this.buttonClearExclusionFileFolder.Size = new System.Drawing.Size(75, 23);
            this.buttonClearExclusionFileFolder.TabIndex = 6;
            this.buttonClearExclusionFileFolder.Text = "クリア";
            this.buttonClearExclusionFileFolder.UseVisualStyleBackColor = true;
            this.buttonClearExclusionFileFolder.Click += new System.EventHandler(this.buttonClearExclusionFileFolder_Click);
            // 
            // labelExactMatchInfo
            // 
            this.labelExactMatchInfo.AutoSize = true;
            this.labelExactMatchInfo.ForeColor = System.Drawing.Color.Red;
            this.labelExactMatchInfo.Location = new System.Drawing.Point(140, 29);
            this.labelExactMatchInfo.Name = "labelExactMatchInfo";
            this.labelExactMatchInfo.Size = new System.Drawing.Size(188, 12);
            this.labelExactMatchInfo.TabIndex = 16;
            this.labelExactMatchInfo.Text = "ファイルリストのファイルのみ更新（抽出）";
            // 
            // buttonSelectExclusionFileFolder
            // 
            this.buttonSelectExclusionFileFolder.Location = new System.Drawing.Point(783, 92);
            this.buttonSelectExclusionFileFolder.Name = "buttonSelectExclusionFileFolder";
            this.buttonSelectExclusionFileFolder.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectExclusionFileFolder.TabIndex = 5;
            this.buttonSelectExclusionFileFolder.Text = "参照...";
            this.buttonSelectExclusionFileFolder.UseVisualStyleBackColor = true;
            this.buttonSelectExclusionFileFolder.Click += new System.EventHandler(this.buttonSelectExclusionFileFolder_Click);
            // 
            // textBoxExclusionFileFolder
            // 
            this.textBoxExclusionFileFolder.Location = new System.Drawing.Point(127, 94);
            this.textBoxExclusionFileFolder.Name = "textBoxExclusionFileFolder";
            this.textBoxExclusionFileFolder.Size = new System.Drawing.Size(650, 19);
            this.textBoxExclusionFileFolder.TabIndex = 4;
            this.textBoxExclusionFileFolder.TextChanged += new System.EventHandler(this.textBoxExclusionFileFolder_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 97);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(108, 12);
            this.label8.TabIndex = 11;
            this.label8.Text = "除外ファイルフォルダー";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panelStorageDate);
            this.tabPage3.Controls.Add(this.checkBoxUpdateAccessTime);
            this.tabPage3.Controls.Add(this.checkBoxDeleteOldFile);
            this.tabPage3.Controls.Add(this.checkBoxDeleteFileWithoutFileListFromSubFolder);
            this.tabPage3.Controls.Add(this.checkBoxDeleteFileWithoutFileList);
            this.tabPage3.Controls.Add(this.checkBoxDeleteOldFileFromSubFolder);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(952, 454);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "削除";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panelStorageDate
            // 
            this.panelStorageDate.Controls.Add(this.textBoxStorageDate);
            this.panelStorageDate.Controls.Add(this.label4);
            this.panelStorageDate.Controls.Add(this.label6);
            this.panelStorageDate.Location = new System.Drawing.Point(20, 50);
            this.panelStorageDate.Name = "panelStorageDate";
            this.panelStorageDate.Size = new System.Drawing.Size(200, 25);
            this.panelStorageDate.TabIndex = 3;
            // 
            // textBoxStorageDate
            // 
            this.textBoxStorageDate.Location = new System.Drawing.Point(62, 3);
            this.textBoxStorageDate.Name = "textBoxStorageDate";
            this.textBoxStorageDate.Size = new System.Drawing.Size(100, 19);
            this.textBoxStorageDate.TabIndex = 0;
            this.textBoxStorageDate.TextChanged += new System.EventHandler(this.textBoxStorageDate_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "保存期間";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(168, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 18;
            this.label6.Text = "日間";
            // 
            // checkBoxUpdateAccessTime
            // 
            this.checkBoxUpdateAccessTime.AutoSize = true;
            this.checkBoxUpdateAccessTime.Location = new System.Drawing.Point(6, 6);
            this.checkBoxUpdateAccessTime.Name = "checkBoxUpdateAccessTime";
            this.checkBoxUpdateAccessTime.Size = new System.Drawing.Size(220, 16);
            this.checkBoxUpdateAccessTime.TabIndex = 0;
            this.checkBoxUpdateAccessTime.Text = "更新先のアクセス日時を更新時間に変更";
            this.checkBoxUpdateAccessTime.UseVisualStyleBackColor = true;
            this.checkBoxUpdateAccessTime.CheckedChanged += new System.EventHandler(this.checkBoxUpdateAccessTime_CheckedChanged);
            // 
            // checkBoxDeleteOldFile
            // 
            this.checkBoxDeleteOldFile.AutoSize = true;
            this.checkBoxDeleteOldFile.Location = new System.Drawing.Point(6, 28);
            this.checkBoxDeleteOldFile.Name = "checkBoxDeleteOldFile";
            this.checkBoxDeleteOldFile.Size = new System.Drawing.Size(159, 16);
            this.checkBoxDeleteOldFile.TabIndex = 1;
            this.checkBoxDeleteOldFile.Text = "更新先の古いファイルを削除";
            this.checkBoxDeleteOldFile.UseVisualStyleBackColor = true;
            this.checkBoxDeleteOldFile.CheckedChanged += new System.EventHandler(this.checkBoxDeleteOldFile_CheckedChanged);
            // 
            // checkBoxDeleteFileWithoutFileListFromSubFolder
            // 
            this.checkBoxDeleteFileWithoutFileListFromSubFolder.AutoSize = true;
            this.checkBoxDeleteFileWithoutFileListFromSubFolder.Location = new System.Drawing.Point(6, 125);
            this.checkBoxDeleteFileWithoutFileListFromSubFolder.Name = "checkBoxDeleteFileWithoutFileListFromSubFolder";
            this.checkBoxDeleteFileWithoutFileListFromSubFolder.Size = new System.Drawing.Size(298, 16);
            this.checkBoxDeleteFileWithoutFileListFromSubFolder.TabIndex = 5;
            this.checkBoxDeleteFileWithoutFileListFromSubFolder.Text = "更新先のサブフォルダーのファイルリストにないファイルを削除";
            this.checkBoxDeleteFileWithoutFileListFromSubFolder.UseVisualStyleBackColor = true;
            this.checkBoxDeleteFileWithoutFileListFromSubFolder.CheckedChanged += new System.EventHandler(this.checkBoxDeleteFileWithoutFileListFromSubFolder_CheckedChanged);
            // 
            // checkBoxDeleteFileWithoutFileList
            // 
            this.checkBoxDeleteFileWithoutFileList.AutoSize = true;
            this.checkBoxDeleteFileWithoutFileList.Location = new System.Drawing.Point(6, 103);
            this.checkBoxDeleteFileWithoutFileList.Name = "checkBoxDeleteFileWithoutFileList";
            this.checkBoxDeleteFileWithoutFileList.Size = new System.Drawing.Size(224, 16);
            this.checkBoxDeleteFileWithoutFileList.TabIndex = 4;
            this.checkBoxDeleteFileWithoutFileList.Text = "更新先のファイルリストにないファイルを削除";
            this.checkBoxDeleteFileWithoutFileList.UseVisualStyleBackColor = true;
            this.checkBoxDeleteFileWithoutFileList.CheckedChanged += new System.EventHandler(this.checkBoxDeleteFileWithoutFileList_CheckedChanged);
            // 
            // checkBoxDeleteOldFileFromSubFolder
            // 
            this.checkBoxDeleteOldFileFromSubFolder.AutoSize = true;
            this.checkBoxDeleteOldFileFromSubFolder.Location = new System.Drawing.Point(6, 81);
            this.checkBoxDeleteOldFileFromSubFolder.Name = "checkBoxDeleteOldFileFromSubFolder";
            this.checkBoxDeleteOldFileFromSubFolder.Size = new System.Drawing.Size(233, 16);
            this.checkBoxDeleteOldFileFromSubFolder.TabIndex = 3;
            this.checkBoxDeleteOldFileFromSubFolder.Text = "更新先のサブフォルダーの古いファイルを削除";
            this.checkBoxDeleteOldFileFromSubFolder.UseVisualStyleBackColor = true;
            this.checkBoxDeleteOldFileFromSubFolder.CheckedChanged += new System.EventHandler(this.checkBoxDeleteOldFileFromSubFolder_CheckedChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label11);
            this.tabPage4.Controls.Add(this.buttonClearExtendedIndexFile);
            this.tabPage4.Controls.Add(this.buttonSelectExtendedIndexFile);
            this.tabPage4.Controls.Add(this.label9);
            this.tabPage4.Controls.Add(this.textBoxExtendedIndexFile);
            this.tabPage4.Controls.Add(this.label1);
            this.tabPage4.Controls.Add(this.textBoxIndexFile);
            this.tabPage4.Controls.Add(this.checkBoxChangeReadOnly);
            this.tabPage4.Controls.Add(this.buttonSelectIndexFile);
            this.tabPage4.Controls.Add(this.buttonClearIndexFile);
            this.tabPage4.Controls.Add(this.checkBoxUpdateSourceFolderIsOnlyIndexFile);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(952, 454);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "詳細";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 100);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(205, 12);
            this.label11.TabIndex = 16;
            this.label11.Text = "※更新元を拡張インデックスファイルに限定";
            // 
            // buttonClearExtendedIndexFile
            // 
            this.buttonClearExtendedIndexFile.Location = new System.Drawing.Point(864, 73);
            this.buttonClearExtendedIndexFile.Name = "buttonClearExtendedIndexFile";
            this.buttonClearExtendedIndexFile.Size = new System.Drawing.Size(75, 23);
            this.buttonClearExtendedIndexFile.TabIndex = 15;
            this.buttonClearExtendedIndexFile.Text = "クリア";
            this.buttonClearExtendedIndexFile.UseVisualStyleBackColor = true;
            this.buttonClearExtendedIndexFile.Click += new System.EventHandler(this.buttonClearExtendedIndexFile_Click);
            // 
            // buttonSelectExtendedIndexFile
            // 
            this.buttonSelectExtendedIndexFile.Location = new System.Drawing.Point(783, 73);
            this.buttonSelectExtendedIndexFile.Name = "buttonSelectExtendedIndexFile";
            this.buttonSelectExtendedIndexFile.Size = new System.Drawing.Size(75, 23);
            this.buttonSelectExtendedIndexFile.TabIndex = 14;
            this.buttonSelectExtendedIndexFile.Text = "参照...";
            this.buttonSelectExtendedIndexFile.UseVisualStyleBackColor = true;
            this.buttonSelectExtendedIndexFile.Click += new System.EventHandler(this.buttonSelectExtendedIndexFile_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 78);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(115, 12);
            this.label9.TabIndex = 13;
            this.label9.Text = "拡張インデックスファイル";
            // 
            // textBoxExtendedIndexFile
            // 
            this.textBoxExtendedIndexFile.Location = new System.Drawing.Point(127, 75);
            this.textBoxExtendedIndexFile.Name = "textBoxExtendedIndexFile";
            this.textBoxExtendedIndexFile.Size = new System.Drawing.Size(650, 19);
            this.textBoxExtendedIndexFile.TabIndex = 12;
            // 
            // checkBoxChangeReadOnly
            // 
            this.checkBoxChangeReadOnly.AutoSize = true;
            this.checkBoxChangeReadOnly.Location = new System.Drawing.Point(6, 6);
            this.checkBoxChangeReadOnly.Name = "checkBoxChangeReadOnly";
            this.checkBoxChangeReadOnly.Size = new System.Drawing.Size(124, 16);
            this.checkBoxChangeReadOnly.TabIndex = 0;
            this.checkBoxChangeReadOnly.Text = "読み取り専用に変更";
            this.checkBoxChangeReadOnly.UseVisualStyleBackColor = true;
            this.checkBoxChangeReadOnly.CheckedChanged += new System.EventHandler(this.checkBoxChangeReadOnly_CheckedChanged);
            // 
            // buttonClearIndexFile
            // 
            this.buttonClearIndexFile.Location = new System.Drawing.Point(864, 26);
            this.buttonClearIndexFile.Name = "buttonClearIndexFile";
            this.buttonClearIndexFile.Size = new System.Drawing.Size(75, 23);
            this.buttonClearIndexFile.TabIndex = 3;
            this.buttonClearIndexFile.Text = "クリア";
            this.buttonClearIndexFile.UseVisualStyleBackColor = true;
            this.buttonClearIndexFile.Click += new System.EventHandler(this.buttonClearIndexFile_Click);
            // 
            // checkBoxUpdateSourceFolderIsOnlyIndexFile
            // 
            this.checkBoxUpdateSourceFolderIsOnlyIndexFile.AutoSize = true;
            this.checkBoxUpdateSourceFolderIsOnlyIndexFile.Location = new System.Drawing.Point(6, 53);
            this.checkBoxUpdateSourceFolderIsOnlyIndexFile.Name = "checkBoxUpdateSourceFolderIsOnlyIndexFile";
            this.checkBoxUpdateSourceFolderIsOnlyIndexFile.Size = new System.Drawing.Size(188, 16);
            this.checkBoxUpdateSourceFolderIsOnlyIndexFile.TabIndex = 4;
            this.checkBoxUpdateSourceFolderIsOnlyIndexFile.Text = "更新元をインデックスファイルに限定";
            this.checkBoxUpdateSourceFolderIsOnlyIndexFile.UseVisualStyleBackColor = true;
            this.checkBoxUpdateSourceFolderIsOnlyIndexFile.CheckedChanged += new System.EventHandler(this.checkBoxUpdateSourceFolderIsOnlyIndexFile_CheckedChanged);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(984, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator4,
            this.recentFilesToolStripMenuItem,
            this.toolStripSeparator1,
            this.extensionConectToolStripMenuItem,
            this.extensionDisconnectToolStripMenuItem,
            this.toolStripSeparator5,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.newToolStripMenuItem.Text = "新規作成(&N)...";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.openToolStripMenuItem.Text = "開く(&O)...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(284, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.saveToolStripMenuItem.Text = "上書き保存(&S)";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.saveAsToolStripMenuItem.Text = "名前を付けて保存(&A)...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(284, 6);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.recentFilesToolStripMenuItem.Text = "最近使ったファイル(&R)";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(284, 6);
            // 
            // extensionConectToolStripMenuItem
            // 
            this.extensionConectToolStripMenuItem.Name = "extensionConectToolStripMenuItem";
            this.extensionConectToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.extensionConectToolStripMenuItem.Text = "プログラムを拡張子に関連付ける(&E)";
            this.extensionConectToolStripMenuItem.Click += new System.EventHandler(this.extensionConectToolStripMenuItem_Click);
            // 
            // extensionDisconnectToolStripMenuItem
            // 
            this.extensionDisconnectToolStripMenuItem.Name = "extensionDisconnectToolStripMenuItem";
            this.extensionDisconnectToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.extensionDisconnectToolStripMenuItem.Text = "プログラムの拡張子の関連付けを解除する(&D)";
            this.extensionDisconnectToolStripMenuItem.Click += new System.EventHandler(this.extensionDisconnectToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(284, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.exitToolStripMenuItem.Text = "終了(&X)";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpTopicToolStripMenuItem,
            this.toolStripSeparator3,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.helpToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // helpTopicToolStripMenuItem
            // 
            this.helpTopicToolStripMenuItem.Name = "helpTopicToolStripMenuItem";
            this.helpTopicToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.helpTopicToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.helpTopicToolStripMenuItem.Text = "ヘルプ(&H)...";
            this.helpTopicToolStripMenuItem.Click += new System.EventHandler(this.helpTopicToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(164, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.aboutToolStripMenuItem.Text = "バージョン情報(&A)...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 539);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(984, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 15;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelMessage
            // 
            this.toolStripStatusLabelMessage.Name = "toolStripStatusLabelMessage";
            this.toolStripStatusLabelMessage.Size = new System.Drawing.Size(53, 17);
            this.toolStripStatusLabelMessage.Text = "Message";
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(710, 513);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(100, 23);
            this.buttonUpdate.TabIndex = 1;
            this.buttonUpdate.Text = "ファイルを更新(&U)";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUpdateFolderList)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panelUpdateLimitDateTime.ResumeLayout(false);
            this.panelUpdateLimitDateTime.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.panelStorageDate.ResumeLayout(false);
            this.panelStorageDate.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxExtension;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelUpdateFileListInfo;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.TextBox textBoxUpdateFileList;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox checkBoxExactMatch;
        private System.Windows.Forms.CheckBox checkBoxLaterOverwrite;
        private System.Windows.Forms.CheckBox checkBoxUpdateSubFolder;
        private System.Windows.Forms.Button buttonSelectIndexFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxIndexFile;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMessage;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem helpTopicToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label labelExactMatchInfo;
        private System.Windows.Forms.Button buttonClearIndexFile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extensionConectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extensionDisconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.CheckBox checkBoxChangeReadOnly;
        private System.Windows.Forms.CheckBox checkBoxDeleteOldFile;
        private System.Windows.Forms.CheckBox checkBoxUpdateAccessTime;
        private System.Windows.Forms.TextBox textBoxStorageDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBoxDeleteOldFileFromSubFolder;
        private System.Windows.Forms.CheckBox checkBoxUpdateSourceFolderIsOnlyIndexFile;
        private System.Windows.Forms.Button buttonClearExclusionFileFolder;
        private System.Windows.Forms.Button buttonSelectExclusionFileFolder;
        private System.Windows.Forms.TextBox textBoxExclusionFileFolder;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox checkBoxDeleteFileWithoutFileList;
        private System.Windows.Forms.CheckBox checkBoxDeleteFileWithoutFileListFromSubFolder;
        private System.Windows.Forms.Button buttonClearFileListFile;
        private System.Windows.Forms.Button buttonSelectFileListFile;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxUpdateFileListFile;
        private System.Windows.Forms.DataGridView dataGridViewUpdateFolderList;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSourceFolder;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDestFolder;
        private System.Windows.Forms.Button buttonSelectUpdateFolder;
        private System.Windows.Forms.Label labelFileListFileUpdateTime;
        private System.Windows.Forms.Button buttonUpdateUpdateFileList;
        private System.Windows.Forms.DateTimePicker dateTimePickerUpdateLimitDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker dateTimePickerUpdateLimitTime;
        private System.Windows.Forms.CheckBox checkBoxLimitUpdate;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel panelUpdateLimitDateTime;
        private System.Windows.Forms.Panel panelStorageDate;
        private System.Windows.Forms.CheckBox checkBoxUpdateAll;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonSelectExtendedIndexFile;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxExtendedIndexFile;
        private System.Windows.Forms.Button buttonClearExtendedIndexFile;
        private System.Windows.Forms.Label label11;
    }
}
