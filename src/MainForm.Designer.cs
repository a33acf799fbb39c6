namespace Ikaru
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Ikaru.PageEditor pageEditor;

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newFileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openFileMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveFileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsFileMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem exitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ヘルプHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showmanualMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer;
        private BookEditor bookEditor;
        private Ikaru.StartPanel startPanel;
        private System.Windows.Forms.ToolStripMenuItem showStartMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openLocalFolderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openRecentFileMenuItem;
        private NoticeMessage noticeMessage;
        private System.Windows.Forms.ToolStripMenuItem ああああToolStripMenuItem;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openRecentFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLocalFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showStartMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showmanualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.ああああToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noticeMessage = new Ikaru.NoticeMessage();
            this.bookEditor = new Ikaru.BookEditor();
            this.pageEditor = new Ikaru.PageEditor();
            this.startPanel = new Ikaru.StartPanel();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.toolMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(857, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileMenuItem,
            this.newFileMenuItem,
            this.openRecentFileMenuItem,
            this.toolStripSeparator,
            this.saveFileMenuItem,
            this.saveAsFileMenuItem,
            this.toolStripSeparator1,
            this.printMenuItem,
            this.previewMenuItem,
            this.toolStripSeparator9,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(67, 20);
            this.fileMenuItem.Text = "ファイル(&F)";
            // 
            // openFileMenuItem
            // 
            this.openFileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openFileMenuItem.Image")));
            this.openFileMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openFileMenuItem.Name = "openFileMenuItem";
            this.openFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.openFileMenuItem.Size = new System.Drawing.Size(250, 26);
            this.openFileMenuItem.Text = "文書を開く(&O)";
            this.openFileMenuItem.Click += new System.EventHandler(this.openFileMenuItem_Click);
            // 
            // newFileMenuItem
            // 
            this.newFileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newFileMenuItem.Image")));
            this.newFileMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newFileMenuItem.Name = "newFileMenuItem";
            this.newFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control)));
            this.newFileMenuItem.Size = new System.Drawing.Size(250, 26);
            this.newFileMenuItem.Text = "新規作成(&N)";
            this.newFileMenuItem.Click += new System.EventHandler(this.newFileMenuItem_Click);
            // 
            // openRecentFileMenuItem
            // 
            this.openRecentFileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ああああToolStripMenuItem});
            this.openRecentFileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openRecentFileMenuItem.Image")));
            this.openRecentFileMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openRecentFileMenuItem.Name = "openRecentFileMenuItem";
            this.openRecentFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
            this.openRecentFileMenuItem.Size = new System.Drawing.Size(250, 26);
            this.openRecentFileMenuItem.Text = "最近使用した文書を開く(&R)";
            this.openRecentFileMenuItem.DropDownOpening += new System.EventHandler(this.openRecentFileMenuItem_DropDownOpening);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(247, 6);
            // 
            // saveFileMenuItem
            // 
            this.saveFileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveFileMenuItem.Image")));
            this.saveFileMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveFileMenuItem.Name = "saveFileMenuItem";
            this.saveFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.saveFileMenuItem.Size = new System.Drawing.Size(250, 26);
            this.saveFileMenuItem.Text = "上書き保存(&S)";
            this.saveFileMenuItem.Click += new System.EventHandler(this.saveFileMenu_Click);
            // 
            // saveAsFileMenuItem
            // 
            this.saveAsFileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAsFileMenuItem.Image")));
            this.saveAsFileMenuItem.Name = "saveAsFileMenuItem";
            this.saveAsFileMenuItem.Size = new System.Drawing.Size(250, 26);
            this.saveAsFileMenuItem.Text = "名前を付けて保存(&A)";
            this.saveAsFileMenuItem.Click += new System.EventHandler(this.saveFileMenu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(247, 6);
            // 
            // printMenuItem
            // 
            this.printMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printMenuItem.Image")));
            this.printMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printMenuItem.Name = "printMenuItem";
            this.printMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.printMenuItem.Size = new System.Drawing.Size(250, 26);
            this.printMenuItem.Text = "印刷(&P)";
            this.printMenuItem.Visible = false;
            // 
            // previewMenuItem
            // 
            this.previewMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("previewMenuItem.Image")));
            this.previewMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.previewMenuItem.Name = "previewMenuItem";
            this.previewMenuItem.Size = new System.Drawing.Size(250, 26);
            this.previewMenuItem.Text = "印刷プレビュー(&V)";
            this.previewMenuItem.Visible = false;
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(247, 6);
            this.toolStripSeparator9.Visible = false;
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(250, 26);
            this.exitMenuItem.Text = "終了(&X)";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenu_Click);
            // 
            // toolMenuItem
            // 
            this.toolMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionMenuItem,
            this.openLocalFolderMenuItem,
            this.showStartMenuItem});
            this.toolMenuItem.Name = "toolMenuItem";
            this.toolMenuItem.Size = new System.Drawing.Size(60, 20);
            this.toolMenuItem.Text = "ツール(&T)";
            // 
            // optionMenuItem
            // 
            this.optionMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionMenuItem.Image")));
            this.optionMenuItem.Name = "optionMenuItem";
            this.optionMenuItem.Size = new System.Drawing.Size(195, 22);
            this.optionMenuItem.Text = "オプション(&O)";
            this.optionMenuItem.Click += new System.EventHandler(this.optionMenuItem_Click);
            // 
            // openLocalFolderMenuItem
            // 
            this.openLocalFolderMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openLocalFolderMenuItem.Image")));
            this.openLocalFolderMenuItem.Name = "openLocalFolderMenuItem";
            this.openLocalFolderMenuItem.Size = new System.Drawing.Size(195, 22);
            this.openLocalFolderMenuItem.Text = "生成先フォルダーを開く(&L)";
            this.openLocalFolderMenuItem.Click += new System.EventHandler(this.openLocalFolderMenuItem_Click);
            // 
            // showStartMenuItem
            // 
            this.showStartMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showStartMenuItem.Image")));
            this.showStartMenuItem.Name = "showStartMenuItem";
            this.showStartMenuItem.Size = new System.Drawing.Size(195, 22);
            this.showStartMenuItem.Text = "スタート画面を表示(&T)";
            this.showStartMenuItem.Click += new System.EventHandler(this.showStartMenuItem_Click);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showmanualMenuItem,
            this.aboutMenuItem});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // showmanualMenuItem
            // 
            this.showmanualMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showmanualMenuItem.Image")));
            this.showmanualMenuItem.Name = "showmanualMenuItem";
            this.showmanualMenuItem.Size = new System.Drawing.Size(167, 22);
            this.showmanualMenuItem.Text = "マニュアル表示(&H)";
            this.showmanualMenuItem.Click += new System.EventHandler(this.manualMenuItem_Click);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Size = new System.Drawing.Size(167, 22);
            this.aboutMenuItem.Text = "バージョン情報(&A)...";
            this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 24);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.bookEditor);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.pageEditor);
            this.splitContainer.Size = new System.Drawing.Size(857, 537);
            this.splitContainer.SplitterDistance = 310;
            this.splitContainer.TabIndex = 6;
            // 
            // ああああToolStripMenuItem
            // 
            this.ああああToolStripMenuItem.Name = "ああああToolStripMenuItem";
            this.ああああToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ああああToolStripMenuItem.Text = "ああああ";
            // 
            // noticeMessage
            // 
            this.noticeMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.noticeMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.noticeMessage.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.noticeMessage.Location = new System.Drawing.Point(225, 229);
            this.noticeMessage.Margin = new System.Windows.Forms.Padding(4);
            this.noticeMessage.Name = "noticeMessage";
            this.noticeMessage.Size = new System.Drawing.Size(202, 75);
            this.noticeMessage.TabIndex = 1;
            this.noticeMessage.Visible = false;
            // 
            // bookEditor
            // 
            this.bookEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bookEditor.Location = new System.Drawing.Point(0, 0);
            this.bookEditor.Margin = new System.Windows.Forms.Padding(5);
            this.bookEditor.Name = "bookEditor";
            this.bookEditor.Size = new System.Drawing.Size(310, 537);
            this.bookEditor.TabIndex = 0;
            this.bookEditor.BookModified += new System.EventHandler(this.bookEditor_BookModified);
            // 
            // pageEditor
            // 
            this.pageEditor.AutoScroll = true;
            this.pageEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageEditor.Location = new System.Drawing.Point(0, 0);
            this.pageEditor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pageEditor.Name = "pageEditor";
            this.pageEditor.Size = new System.Drawing.Size(543, 537);
            this.pageEditor.TabIndex = 0;
            this.pageEditor.SaveButton_Clicked += new System.EventHandler(this.saveFileMenu_Click);
            // 
            // startPanel
            // 
            this.startPanel.AutoScroll = true;
            this.startPanel.BackColor = System.Drawing.Color.FloralWhite;
            this.startPanel.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.startPanel.Location = new System.Drawing.Point(55, 57);
            this.startPanel.Margin = new System.Windows.Forms.Padding(4);
            this.startPanel.Name = "startPanel";
            this.startPanel.OpenStartPage = false;
            this.startPanel.Size = new System.Drawing.Size(758, 201);
            this.startPanel.TabIndex = 7;
            this.startPanel.CommandClicked += new System.EventHandler(this.startPanel_CommandClicked);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(857, 561);
            this.Controls.Add(this.noticeMessage);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.startPanel);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainForm";
            this.Text = "イカル";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
