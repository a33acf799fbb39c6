/*
 * Edits one Purpose of a book. Assigning Purpose copies its fields into the controls, decrypting
 * the stored FTP password; after that, every text or check change writes all fields back, trimmed,
 * with the password encrypted again. Changes to the name, output folder or extension raise events
 * for the owner, and the remove button only raises PurposeRemove. The template and output folder
 * boxes are read-only, so they change only through the pickers or the clear mark.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Ikaru
{
	/// <summary>
	/// 文書目的別設定コントロール(文書のプロパティの目的タブごとに1つ)
	/// </summary>
	public class PurposeControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// FTPパスワードの暗号化キー(BookEditor、UploadDialog と同じ値)
		/// </summary>
		private const string EncryptionKey = "YOUR_ENCRYPTION_KEY";

		/// <summary>
		/// Used only to choose the pickers' start folder, and may stay null.
		/// </summary>
		private Book book;
		/// <summary>
		/// Null until the first Purpose assignment, so change events from the controls before then
		/// are ignored.
		/// </summary>
		private Purpose purpose;

		/// <summary>
		/// 目的名が変更された
		/// </summary>
		public event EventHandler PurposeNameChanged;

		/// <summary>
		/// 目的の削除が指示された
		/// </summary>
		public event EventHandler PurposeRemove;

		/// <summary>
		/// 必須項目(目的名、生成先フォルダ、拡張子)の値が変更された
		/// </summary>
		public event EventHandler RequiredItemValueChanged;

		/// <summary>
		/// 対象の文書(ファイル選択の開始フォルダに使用する)
		/// </summary>
		public Book Book
		{
			set { this.book = value; }
		}

		/// <summary>
		/// 編集する目的。編集は入力のたびにこの目的に反映される。
		/// </summary>
		public Purpose Purpose
		{
			get { return this.purpose; }
			set
			{
				// The handlers write nothing while the field is null, so filling the controls
				// leaves the purpose exactly as it was handed in.
				this.purpose = null;
				// value must not be null: a null throws here and leaves the control with no
				// purpose, so later edits are not written anywhere.
				this.purposeNameTextBox.Text = value.PurposeName;
				this.templateNameTextBox.Text = value.TemplateName;
				this.outputFolderTextBox.Text = value.OutputFolder;
				this.extentionTextBox.Text = value.Extention;
				this.webSiteUrlTextBox.Text = value.WebSiteUrl;
				this.saveRelativeCheckBox.Checked = value.SaveRelative;
				this.ftpHostAddressTextBox.Text = value.FtpHostAddress;
				this.ftpRemoteFolderTextBox.Text = value.FtpRemoteFolder;
				this.ftpUserNameTextBox.Text = value.FtpUserName;
				// An empty stored password shows as an empty box, since DecryptString returns
				// empty for empty input.
				this.ftpPasswordTextBox.Text = Encrypt.DecryptString(value.FtpPassword, EncryptionKey);
				this.ftpPassiveModeCheckBox.Checked = value.FtpPassiveMode;
				this.createWithUploadCheckBox.Checked = value.CreateWithUpload;
				this.purpose = value;
			}
		}

		/// <summary>
		/// 目的の削除ボタンを表示するかどうか
		/// </summary>
		public bool CanRemovePurpose
		{
			set { this.removePurposeButton.Visible = value; }
		}

		/// <summary>
		/// 必須項目(目的名、生成先フォルダ、拡張子)がすべて入力されているかどうか
		/// </summary>
		public bool RequiredItemFilled
		{
			get
			{
				// Whitespace-only input counts as empty, which matches the trimmed values written
				// to the purpose.
				return this.purposeNameTextBox.Text.Trim() != string.Empty
					&& this.outputFolderTextBox.Text.Trim() != string.Empty
					&& this.extentionTextBox.Text.Trim() != string.Empty;
			}
		}

		public PurposeControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 各項目の変更を目的に反映する
		/// </summary>
		private void item_ValueChanged(object sender, EventArgs e)
		{
			if (this.purpose == null)
			{
				return;
			}
			// Every field is rewritten on any change, not only the one that fired, so the purpose
			// matches the whole form after each edit.
			this.purpose.PurposeName = this.purposeNameTextBox.Text.Trim();
			this.purpose.TemplateName = this.templateNameTextBox.Text.Trim();
			this.purpose.OutputFolder = this.outputFolderTextBox.Text.Trim();
			this.purpose.Extention = this.extentionTextBox.Text.Trim();
			this.purpose.WebSiteUrl = this.webSiteUrlTextBox.Text.Trim();
			this.purpose.SaveRelative = this.saveRelativeCheckBox.Checked;
			this.purpose.FtpHostAddress = this.ftpHostAddressTextBox.Text.Trim();
			this.purpose.FtpRemoteFolder = this.ftpRemoteFolderTextBox.Text.Trim();
			this.purpose.FtpUserName = this.ftpUserNameTextBox.Text.Trim();
			// The password is kept as typed, spaces included, and only its encrypted form is stored.
			this.purpose.FtpPassword = Encrypt.EncryptString(this.ftpPasswordTextBox.Text, EncryptionKey);
			this.purpose.FtpPassiveMode = this.ftpPassiveModeCheckBox.Checked;
			this.purpose.CreateWithUpload = this.createWithUploadCheckBox.Checked;

			// Fires after the purpose already holds the new name, so a listener can read it
			// through Purpose.
			if (sender == this.purposeNameTextBox && this.PurposeNameChanged != null)
			{
				this.PurposeNameChanged(this, EventArgs.Empty);
			}
			// Only the three required fields raise this; typing in the host box, for example,
			// updates the purpose without any event.
			if ((sender == this.purposeNameTextBox || sender == this.outputFolderTextBox || sender == this.extentionTextBox)
				&& this.RequiredItemValueChanged != null)
			{
				this.RequiredItemValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// テンプレートファイルのクリア
		/// </summary>
		private void clearTemplateLabel_Click(object sender, EventArgs e)
		{
			// Setting Text raises TextChanged, which clears TemplateName in the purpose as well.
			this.templateNameTextBox.Text = "";
		}

		/// <summary>
		/// テンプレートファイルの選択
		/// </summary>
		private void templateNameButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.FileName = this.templateNameTextBox.Text.Trim();
			// With no template chosen, the dialog starts in the folder of the book's file, if the
			// book has been saved.
			if (dialog.FileName == string.Empty && this.book != null && this.book.FileName != string.Empty)
			{
				// A book saved as D:\site\book opens the picker in D:\site.
				dialog.InitialDirectory = Path.GetDirectoryName(this.book.FileName);
			}
			dialog.Filter = "HTMLファイル(*.html;*.htm)|*.html;*.htm|すべてのファイル(*.*)|*.*";
			dialog.Title = "テンプレートファイルを選択してください";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// The full picked path is stored, and TextChanged writes it to the purpose.
				this.templateNameTextBox.Text = dialog.FileName;
			}
		}

		/// <summary>
		/// 生成先フォルダの選択
		/// </summary>
		private void outputFolderButton_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.Description = "出力先フォルダを指定してください。";
			dialog.SelectedPath = this.outputFolderTextBox.Text.Trim();
			// The start folder falls back in order: the current output folder, then the template's
			// folder, then the folder of the book's file.
			if (dialog.SelectedPath == string.Empty && this.templateNameTextBox.Text.Trim() != string.Empty)
			{
				// With no output folder and the template D:\web\tpl.html, the browser starts in
				// D:\web.
				dialog.SelectedPath = Path.GetDirectoryName(this.templateNameTextBox.Text.Trim());
			}
			if (dialog.SelectedPath == string.Empty && this.book != null && this.book.FileName != string.Empty)
			{
				dialog.SelectedPath = Path.GetDirectoryName(this.book.FileName);
			}
			dialog.ShowNewFolderButton = true;
			// Passing this as owner keeps the folder browser modal over the window holding this
			// control.
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.outputFolderTextBox.Text = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// 目的の削除
		/// </summary>
		private void removePurposeButton_Click(object sender, EventArgs e)
		{
			if (this.PurposeRemove != null)
			{
				// The control does not remove itself; the handler decides what happens.
				this.PurposeRemove(this, EventArgs.Empty);
			}
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.purposeNameLabel = new System.Windows.Forms.Label();
			this.purposeNameTextBox = new System.Windows.Forms.TextBox();
			this.extentionLabel = new System.Windows.Forms.Label();
			this.extentionTextBox = new System.Windows.Forms.TextBox();
			this.removePurposeButton = new System.Windows.Forms.Button();
			this.templateNameLabel = new System.Windows.Forms.Label();
			this.templateNameTextBox = new System.Windows.Forms.TextBox();
			this.clearTemplateLabel = new System.Windows.Forms.Label();
			this.templateNameButton = new System.Windows.Forms.Button();
			this.outputFolderLabel = new System.Windows.Forms.Label();
			this.outputFolderTextBox = new System.Windows.Forms.TextBox();
			this.outputFolderButton = new System.Windows.Forms.Button();
			this.webSiteUrlLabel = new System.Windows.Forms.Label();
			this.webSiteUrlTextBox = new System.Windows.Forms.TextBox();
			this.ftpHostAddressLabel = new System.Windows.Forms.Label();
			this.ftpHostAddressTextBox = new System.Windows.Forms.TextBox();
			this.ftpRemoteFolderLabel = new System.Windows.Forms.Label();
			this.ftpRemoteFolderTextBox = new System.Windows.Forms.TextBox();
			this.ftpUserNameLabel = new System.Windows.Forms.Label();
			this.ftpUserNameTextBox = new System.Windows.Forms.TextBox();
			this.ftpPasswordLabel = new System.Windows.Forms.Label();
			this.ftpPasswordTextBox = new System.Windows.Forms.TextBox();
			this.saveRelativeCheckBox = new System.Windows.Forms.CheckBox();
			this.ftpPassiveModeCheckBox = new System.Windows.Forms.CheckBox();
			this.createWithUploadCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// purposeNameLabel
			// 
			this.purposeNameLabel.AutoSize = true;
			this.purposeNameLabel.Location = new System.Drawing.Point(3, 6);
			this.purposeNameLabel.Name = "purposeNameLabel";
			this.purposeNameLabel.Size = new System.Drawing.Size(100, 15);
			this.purposeNameLabel.TabIndex = 0;
			this.purposeNameLabel.Text = "文書目的名(*)";
			// 
			// purposeNameTextBox
			// 
			this.purposeNameTextBox.Location = new System.Drawing.Point(120, 3);
			this.purposeNameTextBox.Name = "purposeNameTextBox";
			this.purposeNameTextBox.Size = new System.Drawing.Size(160, 22);
			this.purposeNameTextBox.TabIndex = 1;
			this.purposeNameTextBox.TextChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// extentionLabel
			// 
			this.extentionLabel.AutoSize = true;
			this.extentionLabel.Location = new System.Drawing.Point(290, 6);
			this.extentionLabel.Name = "extentionLabel";
			this.extentionLabel.Size = new System.Drawing.Size(112, 15);
			this.extentionLabel.TabIndex = 2;
			this.extentionLabel.Text = "規定の拡張子(*)";
			// 
			// extentionTextBox
			// 
			this.extentionTextBox.Location = new System.Drawing.Point(406, 3);
			this.extentionTextBox.Name = "extentionTextBox";
			this.extentionTextBox.Size = new System.Drawing.Size(60, 22);
			this.extentionTextBox.TabIndex = 3;
			this.extentionTextBox.TextChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// removePurposeButton
			// 
			this.removePurposeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removePurposeButton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.removePurposeButton.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.removePurposeButton.Location = new System.Drawing.Point(480, 2);
			this.removePurposeButton.Name = "removePurposeButton";
			this.removePurposeButton.Size = new System.Drawing.Size(72, 24);
			this.removePurposeButton.TabIndex = 4;
			this.removePurposeButton.Text = "目的削除";
			this.removePurposeButton.UseVisualStyleBackColor = true;
			this.removePurposeButton.Click += new System.EventHandler(this.removePurposeButton_Click);
			// 
			// templateNameLabel
			// 
			this.templateNameLabel.AutoSize = true;
			this.templateNameLabel.Location = new System.Drawing.Point(3, 32);
			this.templateNameLabel.Name = "templateNameLabel";
			this.templateNameLabel.Size = new System.Drawing.Size(104, 15);
			this.templateNameLabel.TabIndex = 5;
			this.templateNameLabel.Text = "使用テンプレート";
			// 
			// templateNameTextBox
			// 
			this.templateNameTextBox.Location = new System.Drawing.Point(120, 29);
			this.templateNameTextBox.Name = "templateNameTextBox";
			this.templateNameTextBox.ReadOnly = true;
			this.templateNameTextBox.Size = new System.Drawing.Size(394, 22);
			this.templateNameTextBox.TabIndex = 6;
			this.templateNameTextBox.TextChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// clearTemplateLabel
			// 
			this.clearTemplateLabel.AutoSize = true;
			this.clearTemplateLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.clearTemplateLabel.ForeColor = System.Drawing.Color.Red;
			this.clearTemplateLabel.Location = new System.Drawing.Point(516, 27);
			this.clearTemplateLabel.Name = "clearTemplateLabel";
			this.clearTemplateLabel.Size = new System.Drawing.Size(12, 12);
			this.clearTemplateLabel.TabIndex = 7;
			this.clearTemplateLabel.Text = "x";
			this.clearTemplateLabel.Click += new System.EventHandler(this.clearTemplateLabel_Click);
			// 
			// templateNameButton
			// 
			this.templateNameButton.Location = new System.Drawing.Point(530, 29);
			this.templateNameButton.Name = "templateNameButton";
			this.templateNameButton.Size = new System.Drawing.Size(22, 22);
			this.templateNameButton.TabIndex = 8;
			this.templateNameButton.Text = "...";
			this.templateNameButton.UseVisualStyleBackColor = true;
			this.templateNameButton.Click += new System.EventHandler(this.templateNameButton_Click);
			// 
			// outputFolderLabel
			// 
			this.outputFolderLabel.AutoSize = true;
			this.outputFolderLabel.Location = new System.Drawing.Point(3, 58);
			this.outputFolderLabel.Name = "outputFolderLabel";
			this.outputFolderLabel.Size = new System.Drawing.Size(113, 15);
			this.outputFolderLabel.TabIndex = 9;
			this.outputFolderLabel.Text = "生成先フォルダ(*)";
			// 
			// outputFolderTextBox
			// 
			this.outputFolderTextBox.Location = new System.Drawing.Point(120, 55);
			this.outputFolderTextBox.Name = "outputFolderTextBox";
			this.outputFolderTextBox.ReadOnly = true;
			this.outputFolderTextBox.Size = new System.Drawing.Size(406, 22);
			this.outputFolderTextBox.TabIndex = 10;
			this.outputFolderTextBox.TextChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// outputFolderButton
			// 
			this.outputFolderButton.Location = new System.Drawing.Point(530, 55);
			this.outputFolderButton.Name = "outputFolderButton";
			this.outputFolderButton.Size = new System.Drawing.Size(22, 22);
			this.outputFolderButton.TabIndex = 11;
			this.outputFolderButton.Text = "...";
			this.outputFolderButton.UseVisualStyleBackColor = true;
			this.outputFolderButton.Click += new System.EventHandler(this.outputFolderButton_Click);
			// 
			// webSiteUrlLabel
			// 
			this.webSiteUrlLabel.AutoSize = true;
			this.webSiteUrlLabel.Location = new System.Drawing.Point(3, 84);
			this.webSiteUrlLabel.Name = "webSiteUrlLabel";
			this.webSiteUrlLabel.Size = new System.Drawing.Size(107, 15);
			this.webSiteUrlLabel.TabIndex = 12;
			this.webSiteUrlLabel.Text = "配置先WEBサイト";
			// 
			// webSiteUrlTextBox
			// 
			this.webSiteUrlTextBox.Location = new System.Drawing.Point(120, 81);
			this.webSiteUrlTextBox.Name = "webSiteUrlTextBox";
			this.webSiteUrlTextBox.Size = new System.Drawing.Size(432, 22);
			this.webSiteUrlTextBox.TabIndex = 13;
			this.webSiteUrlTextBox.TextChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// ftpHostAddressLabel
			// 
			this.ftpHostAddressLabel.AutoSize = true;
			this.ftpHostAddressLabel.Location = new System.Drawing.Point(3, 110);
			this.ftpHostAddressLabel.Name = "ftpHostAddressLabel";
			this.ftpHostAddressLabel.Size = new System.Drawing.Size(72, 15);
			this.ftpHostAddressLabel.TabIndex = 14;
			this.ftpHostAddressLabel.Text = "FTPホスト";
			// 
			// ftpHostAddressTextBox
			// 
			this.ftpHostAddressTextBox.Location = new System.Drawing.Point(120, 107);
			this.ftpHostAddressTextBox.Name = "ftpHostAddressTextBox";
			this.ftpHostAddressTextBox.Size = new System.Drawing.Size(160, 22);
			this.ftpHostAddressTextBox.TabIndex = 15;
			this.ftpHostAddressTextBox.TextChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// ftpRemoteFolderLabel
			// 
			this.ftpRemoteFolderLabel.AutoSize = true;
			this.ftpRemoteFolderLabel.Location = new System.Drawing.Point(290, 110);
			this.ftpRemoteFolderLabel.Name = "ftpRemoteFolderLabel";
			this.ftpRemoteFolderLabel.Size = new System.Drawing.Size(84, 15);
			this.ftpRemoteFolderLabel.TabIndex = 16;
			this.ftpRemoteFolderLabel.Text = "FTPフォルダ";
			// 
			// ftpRemoteFolderTextBox
			// 
			this.ftpRemoteFolderTextBox.Location = new System.Drawing.Point(406, 107);
			this.ftpRemoteFolderTextBox.Name = "ftpRemoteFolderTextBox";
			this.ftpRemoteFolderTextBox.Size = new System.Drawing.Size(146, 22);
			this.ftpRemoteFolderTextBox.TabIndex = 17;
			this.ftpRemoteFolderTextBox.TextChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// ftpUserNameLabel
			// 
			this.ftpUserNameLabel.AutoSize = true;
			this.ftpUserNameLabel.Location = new System.Drawing.Point(3, 136);
			this.ftpUserNameLabel.Name = "ftpUserNameLabel";
			this.ftpUserNameLabel.Size = new System.Drawing.Size(99, 15);
			this.ftpUserNameLabel.TabIndex = 18;
			this.ftpUserNameLabel.Text = "FTPユーザー名";
			// 
			// ftpUserNameTextBox
			// 
			this.ftpUserNameTextBox.Location = new System.Drawing.Point(120, 133);
			this.ftpUserNameTextBox.Name = "ftpUserNameTextBox";
			this.ftpUserNameTextBox.Size = new System.Drawing.Size(160, 22);
			this.ftpUserNameTextBox.TabIndex = 19;
			this.ftpUserNameTextBox.TextChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// ftpPasswordLabel
			// 
			this.ftpPasswordLabel.AutoSize = true;
			this.ftpPasswordLabel.Location = new System.Drawing.Point(290, 136);
			this.ftpPasswordLabel.Name = "ftpPasswordLabel";
			this.ftpPasswordLabel.Size = new System.Drawing.Size(99, 15);
			this.ftpPasswordLabel.TabIndex = 20;
			this.ftpPasswordLabel.Text = "FTPパスワード";
			// 
			// ftpPasswordTextBox
			// 
			this.ftpPasswordTextBox.Location = new System.Drawing.Point(406, 133);
			this.ftpPasswordTextBox.Name = "ftpPasswordTextBox";
			this.ftpPasswordTextBox.PasswordChar = '*';
			this.ftpPasswordTextBox.Size = new System.Drawing.Size(146, 22);
			this.ftpPasswordTextBox.TabIndex = 21;
			this.ftpPasswordTextBox.TextChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// saveRelativeCheckBox
			// 
			this.saveRelativeCheckBox.AutoSize = true;
			this.saveRelativeCheckBox.Location = new System.Drawing.Point(6, 160);
			this.saveRelativeCheckBox.Name = "saveRelativeCheckBox";
			this.saveRelativeCheckBox.Size = new System.Drawing.Size(148, 19);
			this.saveRelativeCheckBox.TabIndex = 22;
			this.saveRelativeCheckBox.Text = "相対パスで保存する";
			this.saveRelativeCheckBox.UseVisualStyleBackColor = true;
			this.saveRelativeCheckBox.CheckedChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// ftpPassiveModeCheckBox
			// 
			this.ftpPassiveModeCheckBox.AutoSize = true;
			this.ftpPassiveModeCheckBox.Location = new System.Drawing.Point(180, 160);
			this.ftpPassiveModeCheckBox.Name = "ftpPassiveModeCheckBox";
			this.ftpPassiveModeCheckBox.Size = new System.Drawing.Size(163, 19);
			this.ftpPassiveModeCheckBox.TabIndex = 23;
			this.ftpPassiveModeCheckBox.Text = "FTPパッシブモード";
			this.ftpPassiveModeCheckBox.UseVisualStyleBackColor = true;
			this.ftpPassiveModeCheckBox.CheckedChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// createWithUploadCheckBox
			// 
			this.createWithUploadCheckBox.AutoSize = true;
			this.createWithUploadCheckBox.Location = new System.Drawing.Point(360, 160);
			this.createWithUploadCheckBox.Name = "createWithUploadCheckBox";
			this.createWithUploadCheckBox.Size = new System.Drawing.Size(178, 19);
			this.createWithUploadCheckBox.TabIndex = 24;
			this.createWithUploadCheckBox.Text = "生成時にアップロードする";
			this.createWithUploadCheckBox.UseVisualStyleBackColor = true;
			this.createWithUploadCheckBox.CheckedChanged += new System.EventHandler(this.item_ValueChanged);
			// 
			// PurposeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.createWithUploadCheckBox);
			this.Controls.Add(this.ftpPassiveModeCheckBox);
			this.Controls.Add(this.saveRelativeCheckBox);
			this.Controls.Add(this.ftpPasswordTextBox);
			this.Controls.Add(this.ftpPasswordLabel);
			this.Controls.Add(this.ftpUserNameTextBox);
			this.Controls.Add(this.ftpUserNameLabel);
			this.Controls.Add(this.ftpRemoteFolderTextBox);
			this.Controls.Add(this.ftpRemoteFolderLabel);
			this.Controls.Add(this.ftpHostAddressTextBox);
			this.Controls.Add(this.ftpHostAddressLabel);
			this.Controls.Add(this.webSiteUrlTextBox);
			this.Controls.Add(this.webSiteUrlLabel);
			this.Controls.Add(this.outputFolderButton);
			this.Controls.Add(this.outputFolderTextBox);
			this.Controls.Add(this.outputFolderLabel);
			this.Controls.Add(this.templateNameButton);
			this.Controls.Add(this.clearTemplateLabel);
			this.Controls.Add(this.templateNameTextBox);
			this.Controls.Add(this.templateNameLabel);
			this.Controls.Add(this.removePurposeButton);
			this.Controls.Add(this.extentionTextBox);
			this.Controls.Add(this.extentionLabel);
			this.Controls.Add(this.purposeNameTextBox);
			this.Controls.Add(this.purposeNameLabel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "PurposeControl";
			this.Size = new System.Drawing.Size(552, 183);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label purposeNameLabel;
		/// <summary>
		/// item_ValueChanged compares sender against this by reference to decide whether the name
		/// and required-field events fire.
		/// </summary>
		private System.Windows.Forms.TextBox purposeNameTextBox;
		private System.Windows.Forms.Label extentionLabel;
		private System.Windows.Forms.TextBox extentionTextBox;
		private System.Windows.Forms.Button removePurposeButton;
		private System.Windows.Forms.Label templateNameLabel;
		private System.Windows.Forms.TextBox templateNameTextBox;
		private System.Windows.Forms.Label clearTemplateLabel;
		private System.Windows.Forms.Button templateNameButton;
		private System.Windows.Forms.Label outputFolderLabel;
		private System.Windows.Forms.TextBox outputFolderTextBox;
		private System.Windows.Forms.Button outputFolderButton;
		private System.Windows.Forms.Label webSiteUrlLabel;
		private System.Windows.Forms.TextBox webSiteUrlTextBox;
		private System.Windows.Forms.Label ftpHostAddressLabel;
		private System.Windows.Forms.TextBox ftpHostAddressTextBox;
		private System.Windows.Forms.Label ftpRemoteFolderLabel;
		private System.Windows.Forms.TextBox ftpRemoteFolderTextBox;
		private System.Windows.Forms.Label ftpUserNameLabel;
		private System.Windows.Forms.TextBox ftpUserNameTextBox;
		private System.Windows.Forms.Label ftpPasswordLabel;
		private System.Windows.Forms.TextBox ftpPasswordTextBox;
		private System.Windows.Forms.CheckBox saveRelativeCheckBox;
		private System.Windows.Forms.CheckBox ftpPassiveModeCheckBox;
		private System.Windows.Forms.CheckBox createWithUploadCheckBox;
	}
}
