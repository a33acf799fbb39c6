/*
 * Collects the settings for a new document: title, purpose, an optional template file, an output
 * folder, an extension and the save path. The three path boxes are read-only and are filled only
 * through their browse buttons. Each browse button starts from the current value, or falls back to
 * another field or to the first entry of SystemSetting.RecentFiles. Every change to a required
 * field rechecks whether the create button may be enabled, and the caller reads the trimmed values
 * through the properties after the form closes with OK.
 */
using System;
using System.Web;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Ikaru
{
	public class NewFileDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label bookTitleLabel;
		private System.Windows.Forms.TextBox bookTitleTextBox;
		private System.Windows.Forms.TextBox templateNameTextBox;
		private System.Windows.Forms.Label templateNameLabel;
		private System.Windows.Forms.TextBox outputFolderTextBox;
		private System.Windows.Forms.Label outputFolderLabel;
		private System.Windows.Forms.Button templateNameButton;
		private System.Windows.Forms.Button outputFolderButton;
		private System.Windows.Forms.Button createButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button fileNameButton;
		private System.Windows.Forms.TextBox fileNameTextBox;
		private System.Windows.Forms.Label fileNameLabel;
		private System.Windows.Forms.Label clearTemplateLabel;
		private System.Windows.Forms.Label noteLabel;
		private System.Windows.Forms.Label noteLabel2;
		private System.Windows.Forms.Label noteLabel3;
		private System.Windows.Forms.Label noteLabel4;
		private System.Windows.Forms.Label noteLabel5;
		private System.Windows.Forms.TextBox purposeNameTextBox;
		private System.Windows.Forms.Label purposeNameLabel;
		private System.Windows.Forms.Label noteLabel1;
		private System.Windows.Forms.TextBox extentionTextBox;
		private System.Windows.Forms.Label extentionLabel;
		private System.Windows.Forms.Label noteLabel6;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Each property returns its box's text with surrounding whitespace trimmed, which is the
		/// same trimming SetCreateButtonEnabled uses to judge emptiness.
		/// </summary>
		public string BookTitle
		{
			get {return this.bookTitleTextBox.Text.Trim();}
		}

		public string PurposeName
		{
			get {return this.purposeNameTextBox.Text.Trim();}
		}

		public string TemplateName
		{
			get {return this.templateNameTextBox.Text.Trim();}
		}

		public string OutputFolder
		{
			get {return this.outputFolderTextBox.Text.Trim();}
		}

		public string Extention
		{
			get {return this.extentionTextBox.Text.Trim();}
		}

		public string FileName
		{
			get {return this.fileNameTextBox.Text.Trim();}
		}

		public NewFileDialog()
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();
		}

		private void NewFileDialog_Load(object sender, System.EventArgs e)
		{
			// Both boxes have TextChanged wired, so these assignments also rerun
			// SetCreateButtonEnabled. Create stays disabled until the title, folder and file name
			// are also filled.
			this.purposeNameTextBox.Text = "Web";
			this.extentionTextBox.Text = "html";
		}

		private void clearTemplateLabel_Click(object sender, System.EventArgs e)
		{
			// The template is optional and is not among the required fields, so the create button
			// state is not rechecked after clearing.
			this.templateNameTextBox.Text = "";
		}

		private void templateNameButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.FileName = this.templateNameTextBox.Text.Trim();
			// The recent-file folder is used only when no template is chosen yet; otherwise
			// FileName preselects the current template.
			if (dialog.FileName == String.Empty  &&  (SystemSetting.RecentFiles.Count > 0))
			{
				dialog.InitialDirectory = Path.GetDirectoryName(SystemSetting.RecentFiles[0]);
			}
			dialog.Filter = "HTMLファイル(*.html;*.htm)|*.html;*.htm|すべてのファイル(*.*)|*.*";
			dialog.Title = "テンプレートファイルを選択してください";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				this.templateNameTextBox.Text = dialog.FileName;
			}
		}

		private void outputFolderButton_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "出力先フォルダを指定してください。";
			dialog.SelectedPath = this.outputFolderTextBox.Text.Trim();
			// Fallback order is the current output folder, then the folder of the chosen template,
			// then the folder of the first recent file.
			if (dialog.SelectedPath == String.Empty  &&  this.templateNameTextBox.Text.Trim() != String.Empty)
			{
				dialog.SelectedPath = Path.GetDirectoryName(this.templateNameTextBox.Text.Trim());
			}
			if (dialog.SelectedPath == String.Empty  &&  (SystemSetting.RecentFiles.Count > 0))
			{
				dialog.SelectedPath = Path.GetDirectoryName(SystemSetting.RecentFiles[0]);
			}
			dialog.ShowNewFolderButton = true;
			if (dialog.ShowDialog(this)  ==  DialogResult.OK)
			{
				this.outputFolderTextBox.Text = dialog.SelectedPath;
				// The output box is read-only and has no TextChanged handler, so enablement must
				// be refreshed here by hand.
				SetCreateButtonEnabled();
			}
		}

		private void fileNameButton_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			if (this.fileNameTextBox.Text == String.Empty)
			{
				// With no file chosen yet, a default name is proposed. InitialDirectory is the
				// parent of the output folder, so an output of C:\docs\out starts the dialog in
				// C:\docs.
				dialog.FileName = "新しい文書.book";
				if (this.outputFolderTextBox.Text.Trim() != String.Empty)
				{
					dialog.InitialDirectory = Path.GetDirectoryName(this.outputFolderTextBox.Text.Trim());
				}
			}
			else
			{
				// An existing choice is split into name and directory so the dialog reopens at the
				// previous location.
				dialog.FileName = Path.GetFileName(this.fileNameTextBox.Text);
				dialog.InitialDirectory = Path.GetDirectoryName(this.fileNameTextBox.Text);
			}
			dialog.Filter = "文書ファイル(*.book)|*.book";
			dialog.Title = "保存先のファイルを選択してください";
			dialog.RestoreDirectory = true;
			dialog.OverwritePrompt = true;
			dialog.CheckPathExists = true;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				this.fileNameTextBox.Text = dialog.FileName;
				// As with the output folder, the read-only file name box needs a manual refresh of
				// the create button.
				SetCreateButtonEnabled();
			}
		}

		private void TextBox_TextChanged(object sender, System.EventArgs e)
		{
			this.SetCreateButtonEnabled();
		}

		private void SetCreateButtonEnabled()
		{
			string title = this.bookTitleTextBox.Text.Trim();
			string purpose = this.purposeNameTextBox.Text.Trim();
			string output = this.outputFolderTextBox.Text.Trim();
			string ext = this.extentionTextBox.Text.Trim();
			string fileName = this.fileNameTextBox.Text.Trim();
			// All five fields must be non-blank after trimming; a title of only spaces counts as
			// empty and keeps create disabled.
			this.createButton.Enabled = (title != String.Empty  &&  purpose != String.Empty  &&  output != String.Empty  &&  ext != String.Empty  &&  fileName != String.Empty);
		}
		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null here and only the
			// base disposal does work.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		/// <summary>
		/// Create starts disabled and closes the form with OK, and cancel closes it with Cancel.
		/// TextChanged is wired only to the title, purpose and extension boxes.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewFileDialog));
			this.bookTitleLabel = new System.Windows.Forms.Label();
			this.bookTitleTextBox = new System.Windows.Forms.TextBox();
			this.templateNameTextBox = new System.Windows.Forms.TextBox();
			this.templateNameLabel = new System.Windows.Forms.Label();
			this.outputFolderTextBox = new System.Windows.Forms.TextBox();
			this.outputFolderLabel = new System.Windows.Forms.Label();
			this.templateNameButton = new System.Windows.Forms.Button();
			this.outputFolderButton = new System.Windows.Forms.Button();
			this.createButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.fileNameButton = new System.Windows.Forms.Button();
			this.fileNameTextBox = new System.Windows.Forms.TextBox();
			this.fileNameLabel = new System.Windows.Forms.Label();
			this.clearTemplateLabel = new System.Windows.Forms.Label();
			this.noteLabel = new System.Windows.Forms.Label();
			this.noteLabel2 = new System.Windows.Forms.Label();
			this.noteLabel3 = new System.Windows.Forms.Label();
			this.noteLabel4 = new System.Windows.Forms.Label();
			this.noteLabel5 = new System.Windows.Forms.Label();
			this.purposeNameTextBox = new System.Windows.Forms.TextBox();
			this.purposeNameLabel = new System.Windows.Forms.Label();
			this.noteLabel1 = new System.Windows.Forms.Label();
			this.extentionTextBox = new System.Windows.Forms.TextBox();
			this.extentionLabel = new System.Windows.Forms.Label();
			this.noteLabel6 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bookTitleLabel
			// 
			this.bookTitleLabel.AutoSize = true;
			this.bookTitleLabel.Location = new System.Drawing.Point(14, 15);
			this.bookTitleLabel.Name = "bookTitleLabel";
			this.bookTitleLabel.Size = new System.Drawing.Size(114, 15);
			this.bookTitleLabel.TabIndex = 0;
			this.bookTitleLabel.Text = "文書タイトル名(*)";
			// 
			// bookTitleTextBox
			// 
			this.bookTitleTextBox.Location = new System.Drawing.Point(139, 12);
			this.bookTitleTextBox.Name = "bookTitleTextBox";
			this.bookTitleTextBox.Size = new System.Drawing.Size(398, 22);
			this.bookTitleTextBox.TabIndex = 1;
			this.bookTitleTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// templateNameTextBox
			// 
			this.templateNameTextBox.Location = new System.Drawing.Point(139, 100);
			this.templateNameTextBox.Name = "templateNameTextBox";
			this.templateNameTextBox.ReadOnly = true;
			this.templateNameTextBox.Size = new System.Drawing.Size(398, 22);
			this.templateNameTextBox.TabIndex = 7;
			// 
			// templateNameLabel
			// 
			this.templateNameLabel.AutoSize = true;
			this.templateNameLabel.Location = new System.Drawing.Point(14, 101);
			this.templateNameLabel.Name = "templateNameLabel";
			this.templateNameLabel.Size = new System.Drawing.Size(104, 15);
			this.templateNameLabel.TabIndex = 6;
			this.templateNameLabel.Text = "使用テンプレート";
			// 
			// outputFolderTextBox
			// 
			this.outputFolderTextBox.Location = new System.Drawing.Point(139, 144);
			this.outputFolderTextBox.Name = "outputFolderTextBox";
			this.outputFolderTextBox.ReadOnly = true;
			this.outputFolderTextBox.Size = new System.Drawing.Size(398, 22);
			this.outputFolderTextBox.TabIndex = 12;
			// 
			// outputFolderLabel
			// 
			this.outputFolderLabel.AutoSize = true;
			this.outputFolderLabel.Location = new System.Drawing.Point(13, 148);
			this.outputFolderLabel.Name = "outputFolderLabel";
			this.outputFolderLabel.Size = new System.Drawing.Size(113, 15);
			this.outputFolderLabel.TabIndex = 11;
			this.outputFolderLabel.Text = "生成先フォルダ(*)";
			// 
			// templateNameButton
			// 
			this.templateNameButton.Location = new System.Drawing.Point(550, 97);
			this.templateNameButton.Name = "templateNameButton";
			this.templateNameButton.Size = new System.Drawing.Size(22, 22);
			this.templateNameButton.TabIndex = 9;
			this.templateNameButton.Text = "...";
			this.templateNameButton.UseVisualStyleBackColor = true;
			this.templateNameButton.Click += new System.EventHandler(this.templateNameButton_Click);
			// 
			// outputFolderButton
			// 
			this.outputFolderButton.Location = new System.Drawing.Point(550, 144);
			this.outputFolderButton.Name = "outputFolderButton";
			this.outputFolderButton.Size = new System.Drawing.Size(22, 22);
			this.outputFolderButton.TabIndex = 13;
			this.outputFolderButton.Text = "...";
			this.outputFolderButton.UseVisualStyleBackColor = true;
			this.outputFolderButton.Click += new System.EventHandler(this.outputFolderButton_Click);
			// 
			// createButton
			// 
			this.createButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.createButton.Enabled = false;
			this.createButton.Location = new System.Drawing.Point(217, 278);
			this.createButton.Name = "createButton";
			this.createButton.Size = new System.Drawing.Size(72, 30);
			this.createButton.TabIndex = 23;
			this.createButton.Text = "作成";
			this.createButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(295, 278);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(72, 30);
			this.cancelButton.TabIndex = 24;
			this.cancelButton.Text = "中止";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// fileNameButton
			// 
			this.fileNameButton.Location = new System.Drawing.Point(550, 231);
			this.fileNameButton.Name = "fileNameButton";
			this.fileNameButton.Size = new System.Drawing.Size(22, 22);
			this.fileNameButton.TabIndex = 20;
			this.fileNameButton.Text = "...";
			this.fileNameButton.UseVisualStyleBackColor = true;
			this.fileNameButton.Click += new System.EventHandler(this.fileNameButton_Click);
			// 
			// fileNameTextBox
			// 
			this.fileNameTextBox.Location = new System.Drawing.Point(139, 232);
			this.fileNameTextBox.Name = "fileNameTextBox";
			this.fileNameTextBox.ReadOnly = true;
			this.fileNameTextBox.Size = new System.Drawing.Size(398, 22);
			this.fileNameTextBox.TabIndex = 19;
			// 
			// fileNameLabel
			// 
			this.fileNameLabel.AutoSize = true;
			this.fileNameLabel.Location = new System.Drawing.Point(14, 235);
			this.fileNameLabel.Name = "fileNameLabel";
			this.fileNameLabel.Size = new System.Drawing.Size(112, 15);
			this.fileNameLabel.TabIndex = 18;
			this.fileNameLabel.Text = "文書ファイル名(*)";
			// 
			// clearTemplateLabel
			// 
			this.clearTemplateLabel.AutoSize = true;
			this.clearTemplateLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.clearTemplateLabel.ForeColor = System.Drawing.Color.Red;
			this.clearTemplateLabel.Location = new System.Drawing.Point(538, 96);
			this.clearTemplateLabel.Name = "clearTemplateLabel";
			this.clearTemplateLabel.Size = new System.Drawing.Size(12, 12);
			this.clearTemplateLabel.TabIndex = 8;
			this.clearTemplateLabel.Text = "x";
			this.clearTemplateLabel.Click += new System.EventHandler(this.clearTemplateLabel_Click);
			// 
			// noteLabel
			// 
			this.noteLabel.AutoSize = true;
			this.noteLabel.ForeColor = System.Drawing.Color.RoyalBlue;
			this.noteLabel.Location = new System.Drawing.Point(14, 286);
			this.noteLabel.Name = "noteLabel";
			this.noteLabel.Size = new System.Drawing.Size(123, 15);
			this.noteLabel.TabIndex = 22;
			this.noteLabel.Text = "(*)は必須項目です";
			// 
			// noteLabel2
			// 
			this.noteLabel2.AutoSize = true;
			this.noteLabel2.ForeColor = System.Drawing.Color.RoyalBlue;
			this.noteLabel2.Location = new System.Drawing.Point(142, 80);
			this.noteLabel2.Name = "noteLabel2";
			this.noteLabel2.Size = new System.Drawing.Size(246, 15);
			this.noteLabel2.TabIndex = 5;
			this.noteLabel2.Text = "Web、マニュアル、社内などの文書の目的";
			// 
			// noteLabel3
			// 
			this.noteLabel3.AutoSize = true;
			this.noteLabel3.ForeColor = System.Drawing.Color.RoyalBlue;
			this.noteLabel3.Location = new System.Drawing.Point(142, 124);
			this.noteLabel3.Name = "noteLabel3";
			this.noteLabel3.Size = new System.Drawing.Size(235, 15);
			this.noteLabel3.TabIndex = 10;
			this.noteLabel3.Text = "使用するテンプレートファイル。(省略可)\r\n";
			// 
			// noteLabel4
			// 
			this.noteLabel4.AutoSize = true;
			this.noteLabel4.ForeColor = System.Drawing.Color.RoyalBlue;
			this.noteLabel4.Location = new System.Drawing.Point(142, 168);
			this.noteLabel4.Name = "noteLabel4";
			this.noteLabel4.Size = new System.Drawing.Size(298, 15);
			this.noteLabel4.TabIndex = 14;
			this.noteLabel4.Text = "文書よりHTMLファイルを生成して出力するフォルダ";
			// 
			// noteLabel5
			// 
			this.noteLabel5.AutoSize = true;
			this.noteLabel5.ForeColor = System.Drawing.Color.RoyalBlue;
			this.noteLabel5.Location = new System.Drawing.Point(142, 212);
			this.noteLabel5.Name = "noteLabel5";
			this.noteLabel5.Size = new System.Drawing.Size(324, 15);
			this.noteLabel5.TabIndex = 17;
			this.noteLabel5.Text = "文書をHTMLファイルを生成するときのファイルの拡張子";
			// 
			// purposeNameTextBox
			// 
			this.purposeNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.purposeNameTextBox.Location = new System.Drawing.Point(139, 56);
			this.purposeNameTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.purposeNameTextBox.Name = "purposeNameTextBox";
			this.purposeNameTextBox.Size = new System.Drawing.Size(104, 22);
			this.purposeNameTextBox.TabIndex = 4;
			this.purposeNameTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// purposeNameLabel
			// 
			this.purposeNameLabel.AutoSize = true;
			this.purposeNameLabel.Location = new System.Drawing.Point(14, 59);
			this.purposeNameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.purposeNameLabel.Name = "purposeNameLabel";
			this.purposeNameLabel.Size = new System.Drawing.Size(100, 15);
			this.purposeNameLabel.TabIndex = 3;
			this.purposeNameLabel.Text = "文書目的名(*)";
			// 
			// noteLabel1
			// 
			this.noteLabel1.AutoSize = true;
			this.noteLabel1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.noteLabel1.Location = new System.Drawing.Point(142, 36);
			this.noteLabel1.Name = "noteLabel1";
			this.noteLabel1.Size = new System.Drawing.Size(93, 15);
			this.noteLabel1.TabIndex = 2;
			this.noteLabel1.Text = "文書のタイトル";
			// 
			// extentionTextBox
			// 
			this.extentionTextBox.Location = new System.Drawing.Point(139, 188);
			this.extentionTextBox.Margin = new System.Windows.Forms.Padding(4);
			this.extentionTextBox.Name = "extentionTextBox";
			this.extentionTextBox.Size = new System.Drawing.Size(104, 22);
			this.extentionTextBox.TabIndex = 16;
			this.extentionTextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// extentionLabel
			// 
			this.extentionLabel.AutoSize = true;
			this.extentionLabel.Location = new System.Drawing.Point(14, 191);
			this.extentionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.extentionLabel.Name = "extentionLabel";
			this.extentionLabel.Size = new System.Drawing.Size(112, 15);
			this.extentionLabel.TabIndex = 15;
			this.extentionLabel.Text = "規定の拡張子(*)";
			// 
			// noteLabel6
			// 
			this.noteLabel6.AutoSize = true;
			this.noteLabel6.ForeColor = System.Drawing.Color.RoyalBlue;
			this.noteLabel6.Location = new System.Drawing.Point(142, 257);
			this.noteLabel6.Name = "noteLabel6";
			this.noteLabel6.Size = new System.Drawing.Size(175, 15);
			this.noteLabel6.TabIndex = 21;
			this.noteLabel6.Text = "文書の保存場所とファイル名";
			// 
			// NewFileDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 315);
			this.Controls.Add(this.noteLabel6);
			this.Controls.Add(this.extentionTextBox);
			this.Controls.Add(this.extentionLabel);
			this.Controls.Add(this.noteLabel1);
			this.Controls.Add(this.purposeNameTextBox);
			this.Controls.Add(this.purposeNameLabel);
			this.Controls.Add(this.noteLabel5);
			this.Controls.Add(this.noteLabel4);
			this.Controls.Add(this.noteLabel3);
			this.Controls.Add(this.noteLabel2);
			this.Controls.Add(this.noteLabel);
			this.Controls.Add(this.fileNameButton);
			this.Controls.Add(this.fileNameTextBox);
			this.Controls.Add(this.fileNameLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.createButton);
			this.Controls.Add(this.outputFolderButton);
			this.Controls.Add(this.templateNameButton);
			this.Controls.Add(this.outputFolderTextBox);
			this.Controls.Add(this.outputFolderLabel);
			this.Controls.Add(this.templateNameTextBox);
			this.Controls.Add(this.templateNameLabel);
			this.Controls.Add(this.bookTitleTextBox);
			this.Controls.Add(this.bookTitleLabel);
			this.Controls.Add(this.clearTemplateLabel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewFileDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新規作成";
			this.Load += new System.EventHandler(this.NewFileDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
