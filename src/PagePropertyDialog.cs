using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace Ikaru
{
	/// <summary>
	/// ページプロパティダイアログクラス
	/// </summary>
	public class PagePropertyDialog : Form
	{
		/// <summary>
		/// ページプロパティダイアログクラスの新しいインスタンスを生成する
		/// </summary>
		/// <param name="book">親フォーム</param>
		/// <param name="page">対象ページ</param>
		public PagePropertyDialog(Book book, Page page)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.book = book;
			this.page = page;

			// 動的に生成するコントロールを配列化する
			purposelNameLablel = new System.Windows.Forms.Label[]
				{
					this.purposelNameLablel1,
					this.purposelNameLablel2,
					this.purposelNameLablel3,
					this.purposelNameLablel4,
					this.purposelNameLablel5,
					this.purposelNameLablel6,
				};
			templatelNameTextBox = new System.Windows.Forms.TextBox[]
				{
					this.templatelNameTextBox1,
					this.templatelNameTextBox2,
					this.templatelNameTextBox3,
					this.templatelNameTextBox4,
					this.templatelNameTextBox5,
					this.templatelNameTextBox6,
				};
			clearTemplateLabel = new System.Windows.Forms.Label[]
				{
					this.clearTemplateLabel1,
					this.clearTemplateLabel2,
					this.clearTemplateLabel3,
					this.clearTemplateLabel4,
					this.clearTemplateLabel5,
					this.clearTemplateLabel6,
				};
			templatelNameButton = new System.Windows.Forms.Button[]
				{
					this.templatelNameButton1,
					this.templatelNameButton2,
					this.templatelNameButton3,
					this.templatelNameButton4,
					this.templatelNameButton5,
					this.templatelNameButton6,
				};
		}

		/// <summary>
		/// ロードイベント
		/// </summary>
		private void PagePropertyDialog_Load(object sender, EventArgs e)
		{
			// 各コントロールにデータをセット
			pageTitleTextBox.Text = page.PageTitle;
			noIndexCheckBox.Checked = page.NoIndex;
			outputFileTextBox.Text = page.OutputFileName;

			// 動的生成用のコントロールを設定
			for(int i = 0; i < this.purposelNameLablel.Length; i++)
			{
				// Rows are shown by position: row i is visible only when the book has an i-th
				// purpose.
				this.purposelNameLablel[i].Visible = i < this.book.PurposeList.Count;
				this.templatelNameTextBox[i].Visible = i < this.book.PurposeList.Count;
				this.clearTemplateLabel[i].Visible = i < this.book.PurposeList.Count;
				this.templatelNameButton[i].Visible = i < this.book.PurposeList.Count;

				// TemplateNameList is read by purpose index, so the page must hold at least
				// PurposeList.Count entries.
				if(i < this.book.PurposeList.Count)
				{
					// 目的名称を取得
					this.purposelNameLablel[i].Text = this.book.PurposeList[i].PurposeName + "用";

					// テンプレートファイル名を設定
					this.templatelNameTextBox[i].Text = this.page.TemplateNameList[i];
				}
			}

			// 上で見えなくなった分だけ、背景のGroupBoxとダイアログの高さを短くする
			int downsize = (this.purposelNameLablel.Length - this.book.PurposeList.Count) * 26;

			// Each template row sits 26 pixels below the previous one (20, 46, 72 …), so the group
			// box shrinks by 26 for every unused row. With 4 purposes, 2 of the 6 rows are hidden
			// and the box shrinks by 52.
			this.templateNameGroupBox.Height -= downsize;
			// The form shrinks by the same amount. The variable group box, note label and buttons
			// are anchored to the bottom, so they move up into the freed space.
			this.Height -= downsize;

			// ページ変数を登録
			variableEditor.SetVariableList(page.VariableList);
		}

		/// <summary>
		/// ダイアログ表示後イベント
		/// </summary>
		private void PagePropertyDialog_Shown(object sender, EventArgs e)
		{
			// テキストボックスを最後の文字が見えるようにスクロール
			for(int i = 0; i < this.templatelNameTextBox.Length && i < this.book.PurposeList.Count; i++)
			{
				// This runs in Shown rather than Load so the text boxes are displayed before
				// scrolling them. Only rows that carry a purpose are scrolled.
				ShowTextTail(this.templatelNameTextBox[i]);
			}
		}

		/// <summary>
		/// 文書目的別テンプレートのクリアイベント
		/// </summary>
		private void clearTemplateLabel_Click(object sender, System.EventArgs e)
		{
			// クリックされたテキストボックスを特定
			int i = 0;
			// All six clear labels share this handler, so the row is found by matching the sender
			// reference against the array.
			for(; i < clearTemplateLabel.Length && sender != clearTemplateLabel[i]; i++);

			// If the sender is not one of the six labels, nothing is cleared.
			if(i < clearTemplateLabel.Length)
			{
				// テキストボックスをクリアする
				this.templatelNameTextBox[i].Text = "";
			}
		}

		/// <summary>
		/// テンプレートファイル名指定イベント
		/// </summary>
		private void templatelNameButton_Click(object sender, EventArgs e)
		{
			// クリックされたボタンを特定
			int i = 0;
			// All six buttons share this handler, so the row is found by matching the sender
			// reference.
			for(; i < templatelNameButton.Length && sender != templatelNameButton[i]; i++);
			if(i == templatelNameButton.Length)
			{
				return;
			}

			// テンプレートファイル選択ダイアログを表示
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "HTMLファイル(*.html;*.htm)|*.html;*.htm|すべてのファイル(*.*)|*.*";
			dlg.Title = "テンプレートファイルを選択してください";

			// If the box already holds a template path, the dialog opens at that file. Otherwise
			// it opens in the folder of the book's own file.
			if(this.templatelNameTextBox[i].Text != string.Empty)
			{
				// テンプレートファイル名が指定済みの場合は、
				// テンプレートファイル名のファイル名とフォルダをパラメータとしてセット

				dlg.FileName = Path.GetFileName(this.templatelNameTextBox[i].Text);
				dlg.InitialDirectory = Path.GetDirectoryName(this.templatelNameTextBox[i].Text);

				// 拡張子を参考にフィルタを決定
				string extension = Path.GetExtension(this.templatelNameTextBox[i].Text).ToLower();
				// The extension comparison is lower-case, so ".HTML" and ".Htm" also count as
				// HTML.
				if(extension != ".html" && extension != ".htm")
				{
					// FilterIndex is 1-based, and 2 selects "all files". Without this, a template
					// with another extension would be hidden when the dialog opens.
					dlg.FilterIndex = 2;
				}
			}
			else
			{
				// テンプレートファイル名が未指定の場合は、
				// 本ファイル名のフォルダをパラメータとしてセット

				dlg.InitialDirectory = Path.GetDirectoryName(book.FileName);
			}

			// ダイアログを表示し、テンプレートファイル名を取得(OKだった場合のみ)
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				// テンプレートファイル名を設定
				this.templatelNameTextBox[i].Text = dlg.FileName;

				// テキストボックスを最後の文字が見えるようにスクロール
				ShowTextTail(this.templatelNameTextBox[i]);
			}
		}

		/// <summary>
		/// 必須項目入力変更イベント
		/// </summary>
		private void requiredItem_ValueChanged(object sender, System.EventArgs e)
		{
			// ページタイトルかファイル名が空だったら、OKボタンを押せなくする
			saveButton.Enabled =
				pageTitleTextBox.Text.Trim() != string.Empty &&
				outputFileTextBox.Text.Trim() != string.Empty;
		}

		/// <summary>
		/// 保存イベント
		/// </summary>
		private void saveButton_Click(object sender, EventArgs e)
		{
			// 各コントロールの情報を保存
			page.PageTitle = this.pageTitleTextBox.Text.Trim();
			// This runs before the dialog closes, because saveButton's DialogResult is OK.
			// Cancelling leaves the page unchanged.
			page.NoIndex = this.noIndexCheckBox.Checked;
			page.OutputFileName = this.outputFileTextBox.Text.Trim();
			// Only rows that carry a purpose are written back. Hidden rows are never saved, and
			// list entries past PurposeList.Count are left as they were.
			for(int i = 0; i < this.templatelNameTextBox.Length && i < this.book.PurposeList.Count; i++)
			{
				page.TemplateNameList[i] = this.templatelNameTextBox[i].Text.Trim();
			}

			// ページ変数を登録(注意:空の行は除外する)
			List<Variable> variableList = variableEditor.GetVariableList();
			// The page's list is emptied and rebuilt, so variables removed in the editor disappear
			// from the page as well.
			this.page.VariableList.Clear();
			foreach(Variable variable in variableList)
			{
				// Rows with an empty name are dropped, even when their value is filled in.
				if(variable.Name != string.Empty)
				{
					// A new Variable is added, so the page gets its own objects rather than the
					// ones returned by the editor.
					page.VariableList.Add(new Variable(variable.Name, variable.Value));
				}
			}

			// ページのプロパティが変更されたことを記録する
			page.PropertyModified = true;
		}

		/// <summary>
		/// テキストボックスを最後の文字が見えるようにスクロールする
		/// </summary>
		/// <param name="textBox">テキストボックス</param>
		private void ShowTextTail(TextBox textBox)
		{
			// Putting the caret after the last character lets ScrollToCaret bring the tail of a
			// long path into view. The box has to hold focus for ScrollToCaret to take effect.
			textBox.SelectionStart = textBox.Text.Length;
			textBox.Focus();
			textBox.ScrollToCaret();
		}

		/// <summary>
		/// リソースの解放
		/// </summary>
		/// <param name="disposing">Dispose メソッドが直接呼ばれた場合は、true マネージ リソースとアンマネージ リソースの両方を解放する。false の場合は、アンマネージ リソースだけを解放する。</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.pageTitleLabel = new System.Windows.Forms.Label();
			this.pageTitleTextBox = new System.Windows.Forms.TextBox();
			this.outputFileTextBox = new System.Windows.Forms.TextBox();
			this.outputFileLable = new System.Windows.Forms.Label();
			this.saveButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.variableGroupBox = new System.Windows.Forms.GroupBox();
			this.variablePanel = new System.Windows.Forms.Panel();
			this.variableEditor = new VariableEditor();
			this.headerPanel = new System.Windows.Forms.Panel();
			this.valueLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.leftLabel = new System.Windows.Forms.Label();
			this.noteLabel = new System.Windows.Forms.Label();
			this.noIndexCheckBox = new System.Windows.Forms.CheckBox();
			this.templateNameGroupBox = new System.Windows.Forms.GroupBox();
			this.templatelNameTextBox6 = new System.Windows.Forms.TextBox();
			this.purposelNameLablel6 = new System.Windows.Forms.Label();
			this.clearTemplateLabel6 = new System.Windows.Forms.Label();
			this.templatelNameButton6 = new System.Windows.Forms.Button();
			this.templatelNameTextBox5 = new System.Windows.Forms.TextBox();
			this.purposelNameLablel5 = new System.Windows.Forms.Label();
			this.clearTemplateLabel5 = new System.Windows.Forms.Label();
			this.templatelNameButton5 = new System.Windows.Forms.Button();
			this.templatelNameTextBox4 = new System.Windows.Forms.TextBox();
			this.purposelNameLablel4 = new System.Windows.Forms.Label();
			this.clearTemplateLabel4 = new System.Windows.Forms.Label();
			this.templatelNameButton4 = new System.Windows.Forms.Button();
			this.templatelNameTextBox3 = new System.Windows.Forms.TextBox();
			this.purposelNameLablel3 = new System.Windows.Forms.Label();
			this.clearTemplateLabel3 = new System.Windows.Forms.Label();
			this.templatelNameButton3 = new System.Windows.Forms.Button();
			this.templatelNameTextBox2 = new System.Windows.Forms.TextBox();
			this.purposelNameLablel2 = new System.Windows.Forms.Label();
			this.clearTemplateLabel2 = new System.Windows.Forms.Label();
			this.templatelNameButton2 = new System.Windows.Forms.Button();
			this.templatelNameTextBox1 = new System.Windows.Forms.TextBox();
			this.purposelNameLablel1 = new System.Windows.Forms.Label();
			this.clearTemplateLabel1 = new System.Windows.Forms.Label();
			this.templatelNameButton1 = new System.Windows.Forms.Button();
			this.variableGroupBox.SuspendLayout();
			this.variablePanel.SuspendLayout();
			this.headerPanel.SuspendLayout();
			this.templateNameGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// pageTitleLabel
			// 
			this.pageTitleLabel.AutoSize = true;
			this.pageTitleLabel.Location = new System.Drawing.Point(14, 15);
			this.pageTitleLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.pageTitleLabel.Name = "pageTitleLabel";
			this.pageTitleLabel.Size = new System.Drawing.Size(105, 15);
			this.pageTitleLabel.TabIndex = 0;
			this.pageTitleLabel.Text = "ページタイトル(*)";
			// 
			// pageTitleTextBox
			// 
			this.pageTitleTextBox.Location = new System.Drawing.Point(139, 12);
			this.pageTitleTextBox.Margin = new System.Windows.Forms.Padding(2);
			this.pageTitleTextBox.Name = "pageTitleTextBox";
			this.pageTitleTextBox.Size = new System.Drawing.Size(322, 22);
			this.pageTitleTextBox.TabIndex = 1;
			this.pageTitleTextBox.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
			// 
			// outputFileTextBox
			// 
			this.outputFileTextBox.Location = new System.Drawing.Point(139, 38);
			this.outputFileTextBox.Margin = new System.Windows.Forms.Padding(2);
			this.outputFileTextBox.Name = "outputFileTextBox";
			this.outputFileTextBox.Size = new System.Drawing.Size(398, 22);
			this.outputFileTextBox.TabIndex = 4;
			this.outputFileTextBox.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
			// 
			// outputFileLable
			// 
			this.outputFileLable.AutoSize = true;
			this.outputFileLable.Location = new System.Drawing.Point(14, 41);
			this.outputFileLable.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.outputFileLable.Name = "outputFileLable";
			this.outputFileLable.Size = new System.Drawing.Size(112, 15);
			this.outputFileLable.TabIndex = 3;
			this.outputFileLable.Text = "生成ファイル名(*)";
			// 
			// saveButton
			// 
			this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.saveButton.Enabled = false;
			this.saveButton.Location = new System.Drawing.Point(218, 484);
			this.saveButton.Margin = new System.Windows.Forms.Padding(2);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(72, 30);
			this.saveButton.TabIndex = 7;
			this.saveButton.Text = "登録";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(294, 484);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(72, 30);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "中止";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// variableGroupBox
			// 
			this.variableGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.variableGroupBox.Controls.Add(this.variablePanel);
			this.variableGroupBox.Location = new System.Drawing.Point(6, 249);
			this.variableGroupBox.Margin = new System.Windows.Forms.Padding(2);
			this.variableGroupBox.Name = "variableGroupBox";
			this.variableGroupBox.Padding = new System.Windows.Forms.Padding(2);
			this.variableGroupBox.Size = new System.Drawing.Size(571, 228);
			this.variableGroupBox.TabIndex = 6;
			this.variableGroupBox.TabStop = false;
			this.variableGroupBox.Text = "ページ変数";
			// 
			// variablePanel
			// 
			this.variablePanel.Controls.Add(this.variableEditor);
			this.variablePanel.Controls.Add(this.headerPanel);
			this.variablePanel.Location = new System.Drawing.Point(6, 21);
			this.variablePanel.Name = "variablePanel";
			this.variablePanel.Size = new System.Drawing.Size(560, 201);
			this.variablePanel.TabIndex = 4;
			// 
			// variableEditor
			// 
			this.variableEditor.AutoScroll = true;
			this.variableEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.variableEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.variableEditor.Location = new System.Drawing.Point(0, 23);
			this.variableEditor.Margin = new System.Windows.Forms.Padding(4);
			this.variableEditor.Name = "variableEditor";
			this.variableEditor.Size = new System.Drawing.Size(560, 178);
			this.variableEditor.TabIndex = 0;
			// 
			// headerPanel
			// 
			this.headerPanel.Controls.Add(this.valueLabel);
			this.headerPanel.Controls.Add(this.nameLabel);
			this.headerPanel.Controls.Add(this.leftLabel);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = "headerPanel";
			this.headerPanel.Size = new System.Drawing.Size(560, 23);
			this.headerPanel.TabIndex = 3;
			// 
			// valueLabel
			// 
			this.valueLabel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.valueLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.valueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.valueLabel.ForeColor = System.Drawing.Color.White;
			this.valueLabel.Location = new System.Drawing.Point(170, 0);
			this.valueLabel.Name = "valueLabel";
			this.valueLabel.Size = new System.Drawing.Size(390, 23);
			this.valueLabel.TabIndex = 2;
			this.valueLabel.Text = " 変数値";
			this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nameLabel
			// 
			this.nameLabel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.nameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.nameLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.nameLabel.ForeColor = System.Drawing.Color.White;
			this.nameLabel.Location = new System.Drawing.Point(10, 0);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(160, 23);
			this.nameLabel.TabIndex = 1;
			this.nameLabel.Text = " 変数名";
			this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// leftLabel
			// 
			this.leftLabel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.leftLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.leftLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftLabel.ForeColor = System.Drawing.Color.White;
			this.leftLabel.Location = new System.Drawing.Point(0, 0);
			this.leftLabel.Name = "leftLabel";
			this.leftLabel.Size = new System.Drawing.Size(10, 23);
			this.leftLabel.TabIndex = 0;
			this.leftLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// noteLabel
			// 
			this.noteLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.noteLabel.AutoSize = true;
			this.noteLabel.ForeColor = System.Drawing.Color.RoyalBlue;
			this.noteLabel.Location = new System.Drawing.Point(14, 492);
			this.noteLabel.Name = "noteLabel";
			this.noteLabel.Size = new System.Drawing.Size(123, 15);
			this.noteLabel.TabIndex = 9;
			this.noteLabel.Text = "(*)は必須項目です";
			// 
			// noIndexCheckBox
			// 
			this.noIndexCheckBox.AutoSize = true;
			this.noIndexCheckBox.Location = new System.Drawing.Point(470, 14);
			this.noIndexCheckBox.Name = "noIndexCheckBox";
			this.noIndexCheckBox.Size = new System.Drawing.Size(108, 19);
			this.noIndexCheckBox.TabIndex = 2;
			this.noIndexCheckBox.Text = "目次から除外";
			this.noIndexCheckBox.UseVisualStyleBackColor = true;
			// 
			// templateNameGroupBox
			// 
			this.templateNameGroupBox.Controls.Add(this.templatelNameTextBox6);
			this.templateNameGroupBox.Controls.Add(this.purposelNameLablel6);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel6);
			this.templateNameGroupBox.Controls.Add(this.templatelNameButton6);
			this.templateNameGroupBox.Controls.Add(this.templatelNameTextBox5);
			this.templateNameGroupBox.Controls.Add(this.purposelNameLablel5);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel5);
			this.templateNameGroupBox.Controls.Add(this.templatelNameButton5);
			this.templateNameGroupBox.Controls.Add(this.templatelNameTextBox4);
			this.templateNameGroupBox.Controls.Add(this.purposelNameLablel4);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel4);
			this.templateNameGroupBox.Controls.Add(this.templatelNameButton4);
			this.templateNameGroupBox.Controls.Add(this.templatelNameTextBox3);
			this.templateNameGroupBox.Controls.Add(this.purposelNameLablel3);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel3);
			this.templateNameGroupBox.Controls.Add(this.templatelNameButton3);
			this.templateNameGroupBox.Controls.Add(this.templatelNameTextBox2);
			this.templateNameGroupBox.Controls.Add(this.purposelNameLablel2);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel2);
			this.templateNameGroupBox.Controls.Add(this.templatelNameButton2);
			this.templateNameGroupBox.Controls.Add(this.templatelNameTextBox1);
			this.templateNameGroupBox.Controls.Add(this.purposelNameLablel1);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel1);
			this.templateNameGroupBox.Controls.Add(this.templatelNameButton1);
			this.templateNameGroupBox.Location = new System.Drawing.Point(6, 65);
			this.templateNameGroupBox.Name = "templateNameGroupBox";
			this.templateNameGroupBox.Size = new System.Drawing.Size(571, 179);
			this.templateNameGroupBox.TabIndex = 5;
			this.templateNameGroupBox.TabStop = false;
			this.templateNameGroupBox.Text = "文書目的別テンプレート";
			// 
			// templatelNameTextBox6
			// 
			this.templatelNameTextBox6.Location = new System.Drawing.Point(133, 150);
			this.templatelNameTextBox6.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameTextBox6.Name = "templatelNameTextBox6";
			this.templatelNameTextBox6.ReadOnly = true;
			this.templatelNameTextBox6.Size = new System.Drawing.Size(398, 22);
			this.templatelNameTextBox6.TabIndex = 21;
			// 
			// purposelNameLablel6
			// 
			this.purposelNameLablel6.AutoSize = true;
			this.purposelNameLablel6.Location = new System.Drawing.Point(8, 153);
			this.purposelNameLablel6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposelNameLablel6.Name = "purposelNameLablel6";
			this.purposelNameLablel6.Size = new System.Drawing.Size(52, 15);
			this.purposelNameLablel6.TabIndex = 20;
			this.purposelNameLablel6.Text = "目的名";
			// 
			// clearTemplateLabel6
			// 
			this.clearTemplateLabel6.AutoSize = true;
			this.clearTemplateLabel6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.clearTemplateLabel6.ForeColor = System.Drawing.Color.Red;
			this.clearTemplateLabel6.Location = new System.Drawing.Point(532, 148);
			this.clearTemplateLabel6.Name = "clearTemplateLabel6";
			this.clearTemplateLabel6.Size = new System.Drawing.Size(12, 12);
			this.clearTemplateLabel6.TabIndex = 22;
			this.clearTemplateLabel6.Text = "x";
			this.clearTemplateLabel6.Click += new System.EventHandler(this.clearTemplateLabel_Click);
			// 
			// templatelNameButton6
			// 
			this.templatelNameButton6.Location = new System.Drawing.Point(544, 150);
			this.templatelNameButton6.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameButton6.Name = "templatelNameButton6";
			this.templatelNameButton6.Size = new System.Drawing.Size(22, 22);
			this.templatelNameButton6.TabIndex = 23;
			this.templatelNameButton6.Text = "...";
			this.templatelNameButton6.UseVisualStyleBackColor = true;
			this.templatelNameButton6.Click += new System.EventHandler(this.templatelNameButton_Click);
			// 
			// templatelNameTextBox5
			// 
			this.templatelNameTextBox5.Location = new System.Drawing.Point(133, 124);
			this.templatelNameTextBox5.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameTextBox5.Name = "templatelNameTextBox5";
			this.templatelNameTextBox5.ReadOnly = true;
			this.templatelNameTextBox5.Size = new System.Drawing.Size(398, 22);
			this.templatelNameTextBox5.TabIndex = 17;
			// 
			// purposelNameLablel5
			// 
			this.purposelNameLablel5.AutoSize = true;
			this.purposelNameLablel5.Location = new System.Drawing.Point(8, 127);
			this.purposelNameLablel5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposelNameLablel5.Name = "purposelNameLablel5";
			this.purposelNameLablel5.Size = new System.Drawing.Size(52, 15);
			this.purposelNameLablel5.TabIndex = 16;
			this.purposelNameLablel5.Text = "目的名";
			// 
			// clearTemplateLabel5
			// 
			this.clearTemplateLabel5.AutoSize = true;
			this.clearTemplateLabel5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.clearTemplateLabel5.ForeColor = System.Drawing.Color.Red;
			this.clearTemplateLabel5.Location = new System.Drawing.Point(532, 122);
			this.clearTemplateLabel5.Name = "clearTemplateLabel5";
			this.clearTemplateLabel5.Size = new System.Drawing.Size(12, 12);
			this.clearTemplateLabel5.TabIndex = 18;
			this.clearTemplateLabel5.Text = "x";
			this.clearTemplateLabel5.Click += new System.EventHandler(this.clearTemplateLabel_Click);
			// 
			// templatelNameButton5
			// 
			this.templatelNameButton5.Location = new System.Drawing.Point(544, 124);
			this.templatelNameButton5.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameButton5.Name = "templatelNameButton5";
			this.templatelNameButton5.Size = new System.Drawing.Size(22, 22);
			this.templatelNameButton5.TabIndex = 19;
			this.templatelNameButton5.Text = "...";
			this.templatelNameButton5.UseVisualStyleBackColor = true;
			this.templatelNameButton5.Click += new System.EventHandler(this.templatelNameButton_Click);
			// 
			// templatelNameTextBox4
			// 
			this.templatelNameTextBox4.Location = new System.Drawing.Point(133, 98);
			this.templatelNameTextBox4.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameTextBox4.Name = "templatelNameTextBox4";
			this.templatelNameTextBox4.ReadOnly = true;
			this.templatelNameTextBox4.Size = new System.Drawing.Size(398, 22);
			this.templatelNameTextBox4.TabIndex = 13;
			// 
			// purposelNameLablel4
			// 
			this.purposelNameLablel4.AutoSize = true;
			this.purposelNameLablel4.Location = new System.Drawing.Point(8, 101);
			this.purposelNameLablel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposelNameLablel4.Name = "purposelNameLablel4";
			this.purposelNameLablel4.Size = new System.Drawing.Size(52, 15);
			this.purposelNameLablel4.TabIndex = 12;
			this.purposelNameLablel4.Text = "目的名";
			// 
			// clearTemplateLabel4
			// 
			this.clearTemplateLabel4.AutoSize = true;
			this.clearTemplateLabel4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.clearTemplateLabel4.ForeColor = System.Drawing.Color.Red;
			this.clearTemplateLabel4.Location = new System.Drawing.Point(532, 96);
			this.clearTemplateLabel4.Name = "clearTemplateLabel4";
			this.clearTemplateLabel4.Size = new System.Drawing.Size(12, 12);
			this.clearTemplateLabel4.TabIndex = 14;
			this.clearTemplateLabel4.Text = "x";
			this.clearTemplateLabel4.Click += new System.EventHandler(this.clearTemplateLabel_Click);
			// 
			// templatelNameButton4
			// 
			this.templatelNameButton4.Location = new System.Drawing.Point(544, 98);
			this.templatelNameButton4.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameButton4.Name = "templatelNameButton4";
			this.templatelNameButton4.Size = new System.Drawing.Size(22, 22);
			this.templatelNameButton4.TabIndex = 15;
			this.templatelNameButton4.Text = "...";
			this.templatelNameButton4.UseVisualStyleBackColor = true;
			this.templatelNameButton4.Click += new System.EventHandler(this.templatelNameButton_Click);
			// 
			// templatelNameTextBox3
			// 
			this.templatelNameTextBox3.Location = new System.Drawing.Point(133, 72);
			this.templatelNameTextBox3.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameTextBox3.Name = "templatelNameTextBox3";
			this.templatelNameTextBox3.ReadOnly = true;
			this.templatelNameTextBox3.Size = new System.Drawing.Size(398, 22);
			this.templatelNameTextBox3.TabIndex = 9;
			// 
			// purposelNameLablel3
			// 
			this.purposelNameLablel3.AutoSize = true;
			this.purposelNameLablel3.Location = new System.Drawing.Point(8, 75);
			this.purposelNameLablel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposelNameLablel3.Name = "purposelNameLablel3";
			this.purposelNameLablel3.Size = new System.Drawing.Size(52, 15);
			this.purposelNameLablel3.TabIndex = 8;
			this.purposelNameLablel3.Text = "目的名";
			// 
			// clearTemplateLabel3
			// 
			this.clearTemplateLabel3.AutoSize = true;
			this.clearTemplateLabel3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.clearTemplateLabel3.ForeColor = System.Drawing.Color.Red;
			this.clearTemplateLabel3.Location = new System.Drawing.Point(532, 70);
			this.clearTemplateLabel3.Name = "clearTemplateLabel3";
			this.clearTemplateLabel3.Size = new System.Drawing.Size(12, 12);
			this.clearTemplateLabel3.TabIndex = 10;
			this.clearTemplateLabel3.Text = "x";
			this.clearTemplateLabel3.Click += new System.EventHandler(this.clearTemplateLabel_Click);
			// 
			// templatelNameButton3
			// 
			this.templatelNameButton3.Location = new System.Drawing.Point(544, 72);
			this.templatelNameButton3.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameButton3.Name = "templatelNameButton3";
			this.templatelNameButton3.Size = new System.Drawing.Size(22, 22);
			this.templatelNameButton3.TabIndex = 11;
			this.templatelNameButton3.Text = "...";
			this.templatelNameButton3.UseVisualStyleBackColor = true;
			this.templatelNameButton3.Click += new System.EventHandler(this.templatelNameButton_Click);
			// 
			// templatelNameTextBox2
			// 
			this.templatelNameTextBox2.Location = new System.Drawing.Point(133, 46);
			this.templatelNameTextBox2.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameTextBox2.Name = "templatelNameTextBox2";
			this.templatelNameTextBox2.ReadOnly = true;
			this.templatelNameTextBox2.Size = new System.Drawing.Size(398, 22);
			this.templatelNameTextBox2.TabIndex = 5;
			// 
			// purposelNameLablel2
			// 
			this.purposelNameLablel2.AutoSize = true;
			this.purposelNameLablel2.Location = new System.Drawing.Point(8, 49);
			this.purposelNameLablel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposelNameLablel2.Name = "purposelNameLablel2";
			this.purposelNameLablel2.Size = new System.Drawing.Size(52, 15);
			this.purposelNameLablel2.TabIndex = 4;
			this.purposelNameLablel2.Text = "目的名";
			// 
			// clearTemplateLabel2
			// 
			this.clearTemplateLabel2.AutoSize = true;
			this.clearTemplateLabel2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.clearTemplateLabel2.ForeColor = System.Drawing.Color.Red;
			this.clearTemplateLabel2.Location = new System.Drawing.Point(532, 44);
			this.clearTemplateLabel2.Name = "clearTemplateLabel2";
			this.clearTemplateLabel2.Size = new System.Drawing.Size(12, 12);
			this.clearTemplateLabel2.TabIndex = 6;
			this.clearTemplateLabel2.Text = "x";
			this.clearTemplateLabel2.Click += new System.EventHandler(this.clearTemplateLabel_Click);
			// 
			// templatelNameButton2
			// 
			this.templatelNameButton2.Location = new System.Drawing.Point(544, 46);
			this.templatelNameButton2.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameButton2.Name = "templatelNameButton2";
			this.templatelNameButton2.Size = new System.Drawing.Size(22, 22);
			this.templatelNameButton2.TabIndex = 7;
			this.templatelNameButton2.Text = "...";
			this.templatelNameButton2.UseVisualStyleBackColor = true;
			this.templatelNameButton2.Click += new System.EventHandler(this.templatelNameButton_Click);
			// 
			// templatelNameTextBox1
			// 
			this.templatelNameTextBox1.Location = new System.Drawing.Point(133, 20);
			this.templatelNameTextBox1.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameTextBox1.Name = "templatelNameTextBox1";
			this.templatelNameTextBox1.ReadOnly = true;
			this.templatelNameTextBox1.Size = new System.Drawing.Size(398, 22);
			this.templatelNameTextBox1.TabIndex = 1;
			// 
			// purposelNameLablel1
			// 
			this.purposelNameLablel1.AutoSize = true;
			this.purposelNameLablel1.Location = new System.Drawing.Point(8, 23);
			this.purposelNameLablel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposelNameLablel1.Name = "purposelNameLablel1";
			this.purposelNameLablel1.Size = new System.Drawing.Size(52, 15);
			this.purposelNameLablel1.TabIndex = 0;
			this.purposelNameLablel1.Text = "目的名";
			// 
			// clearTemplateLabel1
			// 
			this.clearTemplateLabel1.AutoSize = true;
			this.clearTemplateLabel1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.clearTemplateLabel1.ForeColor = System.Drawing.Color.Red;
			this.clearTemplateLabel1.Location = new System.Drawing.Point(532, 18);
			this.clearTemplateLabel1.Name = "clearTemplateLabel1";
			this.clearTemplateLabel1.Size = new System.Drawing.Size(12, 12);
			this.clearTemplateLabel1.TabIndex = 2;
			this.clearTemplateLabel1.Text = "x";
			this.clearTemplateLabel1.Click += new System.EventHandler(this.clearTemplateLabel_Click);
			// 
			// templatelNameButton1
			// 
			this.templatelNameButton1.Location = new System.Drawing.Point(544, 20);
			this.templatelNameButton1.Margin = new System.Windows.Forms.Padding(2);
			this.templatelNameButton1.Name = "templatelNameButton1";
			this.templatelNameButton1.Size = new System.Drawing.Size(22, 22);
			this.templatelNameButton1.TabIndex = 3;
			this.templatelNameButton1.Text = "...";
			this.templatelNameButton1.UseVisualStyleBackColor = true;
			this.templatelNameButton1.Click += new System.EventHandler(this.templatelNameButton_Click);
			// 
			// PagePropertyDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 519);
			this.Controls.Add(this.templateNameGroupBox);
			this.Controls.Add(this.noIndexCheckBox);
			this.Controls.Add(this.noteLabel);
			this.Controls.Add(this.variableGroupBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.outputFileTextBox);
			this.Controls.Add(this.outputFileLable);
			this.Controls.Add(this.pageTitleTextBox);
			this.Controls.Add(this.pageTitleLabel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PagePropertyDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ページのプロパティ";
			this.Load += new System.EventHandler(this.PagePropertyDialog_Load);
			this.Shown += new System.EventHandler(this.PagePropertyDialog_Shown);
			this.variableGroupBox.ResumeLayout(false);
			this.variablePanel.ResumeLayout(false);
			this.headerPanel.ResumeLayout(false);
			this.templateNameGroupBox.ResumeLayout(false);
			this.templateNameGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// ツール画面
		/// </summary>
		private Book book;

		/// <summary>
		/// ページ情報
		/// </summary>
		private Page page;

		/// <summary>
		/// purposelNameLablelX のコントロールをコンテナ管理する配列
		/// </summary>
		private Label[] purposelNameLablel;

		/// <summary>
		/// templatelNameTextBoxX のコントロールをコンテナ管理する配列
		/// </summary>
		private TextBox[] templatelNameTextBox;

		/// <summary>
		/// clearTemplateLabelX のコントロールをコンテナ管理する配列
		/// </summary>
		private Label[] clearTemplateLabel;

		/// <summary>
		/// templatelNameButtonX のコントロールをコンテナ管理する配列
		/// </summary>
		private Button[] templatelNameButton;

		/// <summary>
		/// デザイナ変数
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label pageTitleLabel;
		private System.Windows.Forms.TextBox pageTitleTextBox;
		private System.Windows.Forms.TextBox outputFileTextBox;
		private System.Windows.Forms.Label outputFileLable;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox variableGroupBox;
		private System.Windows.Forms.Label noteLabel;
		private System.Windows.Forms.Panel variablePanel;
		private VariableEditor variableEditor;
		private System.Windows.Forms.Panel headerPanel;
		private System.Windows.Forms.Label valueLabel;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Label leftLabel;
		private System.Windows.Forms.CheckBox noIndexCheckBox;
		private System.Windows.Forms.GroupBox templateNameGroupBox;
		private System.Windows.Forms.TextBox templatelNameTextBox6;
		private System.Windows.Forms.Label purposelNameLablel6;
		private System.Windows.Forms.Label clearTemplateLabel6;
		private System.Windows.Forms.Button templatelNameButton6;
		private System.Windows.Forms.TextBox templatelNameTextBox5;
		private System.Windows.Forms.Label purposelNameLablel5;
		private System.Windows.Forms.Label clearTemplateLabel5;
		private System.Windows.Forms.Button templatelNameButton5;
		private System.Windows.Forms.TextBox templatelNameTextBox4;
		private System.Windows.Forms.Label purposelNameLablel4;
		private System.Windows.Forms.Label clearTemplateLabel4;
		private System.Windows.Forms.Button templatelNameButton4;
		private System.Windows.Forms.TextBox templatelNameTextBox3;
		private System.Windows.Forms.Label purposelNameLablel3;
		private System.Windows.Forms.Label clearTemplateLabel3;
		private System.Windows.Forms.Button templatelNameButton3;
		private System.Windows.Forms.TextBox templatelNameTextBox2;
		private System.Windows.Forms.Label purposelNameLablel2;
		private System.Windows.Forms.Label clearTemplateLabel2;
		private System.Windows.Forms.Button templatelNameButton2;
		private System.Windows.Forms.TextBox templatelNameTextBox1;
		private System.Windows.Forms.Label purposelNameLablel1;
		private System.Windows.Forms.Label clearTemplateLabel1;
		private System.Windows.Forms.Button templatelNameButton1;
	}
}
