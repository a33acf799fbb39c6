/*
 * Shows a start page of links under headings. Each link's Tag holds a command string, and a click
 * is only forwarded through CommandClicked with the clicked LinkLabel as sender, leaving the
 * handling to the subscriber. ShowStartPage rebuilds the recent-file links from
 * SystemSetting.RecentFiles and then scrolls back to the top. A recent link's Tag is "openRecent:"
 * followed by the path, so a handler takes the text after that prefix. The checkbox state is read
 * and set through OpenStartPage.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace Ikaru
{
    /// <summary>
    /// スタート画面。各リンクの Tag にコマンド文字列を持ち、クリックされたリンクを sender として
    /// CommandClicked を発生させる。コマンドの処理は MainForm が行う。
    /// </summary>
    public class StartPanel : UserControl
    {
        private System.Windows.Forms.FlowLayoutPanel layoutPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.LinkLabel openFileLinkLabel;
        private System.Windows.Forms.LinkLabel newFileLinkLabel;
        private System.Windows.Forms.Label recentFileLabel;
        private System.Windows.Forms.FlowLayoutPanel recentFilePanel;
        private System.Windows.Forms.Label helpLabel;
        private System.Windows.Forms.LinkLabel manualLinkLabel;
        private System.Windows.Forms.Label sampleLabel;
        private System.Windows.Forms.LinkLabel sample1LinkLabel;
        private System.Windows.Forms.LinkLabel sample2LinkLabel;
        private System.Windows.Forms.LinkLabel closeStartLinkLabel;
        private System.Windows.Forms.CheckBox openStartPageCheckBox;

        /// <summary>
        /// リンクがクリックされたときに発生する。sender はクリックされた LinkLabel。
        /// </summary>
        public event EventHandler CommandClicked;

        /// <summary>
        /// 起動時にスタート画面を表示するかどうか(チェックボックスの状態)
        /// </summary>
        public bool OpenStartPage
        {
            get { return this.openStartPageCheckBox.Checked; }
            set { this.openStartPageCheckBox.Checked = value; }
        }

        public StartPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 最近使用した文書のリンクを SystemSetting.RecentFiles から作り直す
        /// </summary>
        public void SetRecentFiles()
        {
            // Disposing a control takes it out of the panel's collection, so index 0 holds the
            // next old link each time and the loop ends once the panel is empty.
            while (this.recentFilePanel.Controls.Count > 0)
            {
                this.recentFilePanel.Controls[0].Dispose();
            }
            foreach (string fileName in SystemSetting.RecentFiles)
            {
                // As in MainForm's recent menu, files that no longer exist are left out.
                if (!File.Exists(fileName))
                    continue;
                // The text is the name only; Tag carries the full path after the command prefix.
                LinkLabel linkLabel = new LinkLabel();
                linkLabel.AutoSize = true;
                linkLabel.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
                linkLabel.Text = Path.GetFileNameWithoutExtension(fileName);
                linkLabel.Tag = "openRecent:" + fileName;
                // Recent links share the designer links' handler, so they report through
                // CommandClicked in the same way.
                linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
                this.recentFilePanel.Controls.Add(linkLabel);
            }
        }

        /// <summary>
        /// 表示する前に最近使用した文書を更新し、先頭までスクロールする
        /// </summary>
        public void ShowStartPage()
        {
            // Rebuilding on each showing means files deleted since the last visit drop out of the
            // list.
            SetRecentFiles();
            // AutoScroll is on, so an earlier visit may have left the page scrolled down; (0, 0)
            // brings the title back into view.
            this.AutoScrollPosition = new Point(0, 0);
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no subscriber a click does nothing. EventArgs.Empty is passed because the
            // command travels in the sender's Tag.
            if (this.CommandClicked != null)
                this.CommandClicked(sender, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.layoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.fileLabel = new System.Windows.Forms.Label();
            this.openFileLinkLabel = new System.Windows.Forms.LinkLabel();
            this.newFileLinkLabel = new System.Windows.Forms.LinkLabel();
            this.recentFileLabel = new System.Windows.Forms.Label();
            this.recentFilePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.helpLabel = new System.Windows.Forms.Label();
            this.manualLinkLabel = new System.Windows.Forms.LinkLabel();
            this.sampleLabel = new System.Windows.Forms.Label();
            this.sample1LinkLabel = new System.Windows.Forms.LinkLabel();
            this.sample2LinkLabel = new System.Windows.Forms.LinkLabel();
            this.closeStartLinkLabel = new System.Windows.Forms.LinkLabel();
            this.openStartPageCheckBox = new System.Windows.Forms.CheckBox();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutPanel
            // 
            this.layoutPanel.AutoSize = true;
            this.layoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.layoutPanel.Controls.Add(this.titleLabel);
            this.layoutPanel.Controls.Add(this.fileLabel);
            this.layoutPanel.Controls.Add(this.openFileLinkLabel);
            this.layoutPanel.Controls.Add(this.newFileLinkLabel);
            this.layoutPanel.Controls.Add(this.recentFileLabel);
            this.layoutPanel.Controls.Add(this.recentFilePanel);
            this.layoutPanel.Controls.Add(this.helpLabel);
            this.layoutPanel.Controls.Add(this.manualLinkLabel);
            this.layoutPanel.Controls.Add(this.sampleLabel);
            this.layoutPanel.Controls.Add(this.sample1LinkLabel);
            this.layoutPanel.Controls.Add(this.sample2LinkLabel);
            this.layoutPanel.Controls.Add(this.closeStartLinkLabel);
            this.layoutPanel.Controls.Add(this.openStartPageCheckBox);
            this.layoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.layoutPanel.Location = new System.Drawing.Point(24, 16);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.TabIndex = 0;
            this.layoutPanel.WrapContents = false;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = "スタート";
            // 
            // fileLabel
            // 
            this.fileLabel.AutoSize = true;
            this.fileLabel.ForeColor = System.Drawing.Color.SaddleBrown;
            this.fileLabel.Margin = new System.Windows.Forms.Padding(0, 8, 0, 4);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Text = "文書";
            // 
            // openFileLinkLabel
            // 
            this.openFileLinkLabel.AutoSize = true;
            this.openFileLinkLabel.Margin = new System.Windows.Forms.Padding(24, 2, 0, 2);
            this.openFileLinkLabel.Name = "openFileLinkLabel";
            this.openFileLinkLabel.TabIndex = 1;
            this.openFileLinkLabel.Tag = "openFile";
            this.openFileLinkLabel.Text = "文書を開く";
            this.openFileLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // newFileLinkLabel
            // 
            this.newFileLinkLabel.AutoSize = true;
            this.newFileLinkLabel.Margin = new System.Windows.Forms.Padding(24, 2, 0, 2);
            this.newFileLinkLabel.Name = "newFileLinkLabel";
            this.newFileLinkLabel.TabIndex = 2;
            this.newFileLinkLabel.Tag = "newFile";
            this.newFileLinkLabel.Text = "新規作成";
            this.newFileLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // recentFileLabel
            // 
            this.recentFileLabel.AutoSize = true;
            this.recentFileLabel.ForeColor = System.Drawing.Color.SaddleBrown;
            this.recentFileLabel.Margin = new System.Windows.Forms.Padding(0, 12, 0, 4);
            this.recentFileLabel.Name = "recentFileLabel";
            this.recentFileLabel.Text = "最近使用した文書";
            // 
            // recentFilePanel
            // 
            this.recentFilePanel.AutoSize = true;
            this.recentFilePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.recentFilePanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.recentFilePanel.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.recentFilePanel.Name = "recentFilePanel";
            this.recentFilePanel.TabIndex = 3;
            this.recentFilePanel.WrapContents = false;
            // 
            // helpLabel
            // 
            this.helpLabel.AutoSize = true;
            this.helpLabel.ForeColor = System.Drawing.Color.SaddleBrown;
            this.helpLabel.Margin = new System.Windows.Forms.Padding(0, 12, 0, 4);
            this.helpLabel.Name = "helpLabel";
            this.helpLabel.Text = "ヘルプ";
            // 
            // manualLinkLabel
            // 
            this.manualLinkLabel.AutoSize = true;
            this.manualLinkLabel.Margin = new System.Windows.Forms.Padding(24, 2, 0, 2);
            this.manualLinkLabel.Name = "manualLinkLabel";
            this.manualLinkLabel.TabIndex = 4;
            this.manualLinkLabel.Tag = "openManual";
            this.manualLinkLabel.Text = "マニュアルを表示";
            this.manualLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // sampleLabel
            // 
            this.sampleLabel.AutoSize = true;
            this.sampleLabel.ForeColor = System.Drawing.Color.SaddleBrown;
            this.sampleLabel.Margin = new System.Windows.Forms.Padding(0, 12, 0, 4);
            this.sampleLabel.Name = "sampleLabel";
            this.sampleLabel.Text = "サンプル文書";
            // 
            // sample1LinkLabel
            // 
            this.sample1LinkLabel.AutoSize = true;
            this.sample1LinkLabel.Margin = new System.Windows.Forms.Padding(24, 2, 0, 2);
            this.sample1LinkLabel.Name = "sample1LinkLabel";
            this.sample1LinkLabel.TabIndex = 5;
            this.sample1LinkLabel.Tag = "openSample1";
            this.sample1LinkLabel.Text = "野鳥観察";
            this.sample1LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // sample2LinkLabel
            // 
            this.sample2LinkLabel.AutoSize = true;
            this.sample2LinkLabel.Margin = new System.Windows.Forms.Padding(24, 2, 0, 2);
            this.sample2LinkLabel.Name = "sample2LinkLabel";
            this.sample2LinkLabel.TabIndex = 6;
            this.sample2LinkLabel.Tag = "openSample2";
            this.sample2LinkLabel.Text = "マニュアル";
            this.sample2LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // closeStartLinkLabel
            // 
            this.closeStartLinkLabel.AutoSize = true;
            this.closeStartLinkLabel.Margin = new System.Windows.Forms.Padding(0, 20, 0, 4);
            this.closeStartLinkLabel.Name = "closeStartLinkLabel";
            this.closeStartLinkLabel.TabIndex = 7;
            this.closeStartLinkLabel.Tag = "closeStart";
            this.closeStartLinkLabel.Text = "スタート画面を閉じる";
            this.closeStartLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // openStartPageCheckBox
            // 
            this.openStartPageCheckBox.AutoSize = true;
            this.openStartPageCheckBox.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.openStartPageCheckBox.Name = "openStartPageCheckBox";
            this.openStartPageCheckBox.TabIndex = 8;
            this.openStartPageCheckBox.Text = "起動時にスタート画面を表示する";
            this.openStartPageCheckBox.UseVisualStyleBackColor = true;
            // 
            // StartPanel
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.layoutPanel);
            this.Name = "StartPanel";
            this.Size = new System.Drawing.Size(480, 420);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
