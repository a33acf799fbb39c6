/*
 * A modal dialog that edits one page's title, index-exclusion flag, output file name, one template
 * file per document purpose, and page variables. The constructor groups six designer-made template
 * rows into parallel arrays, where index i is the row for purpose i. Load copies the page into the
 * controls, hides rows past the book's purpose count, and shrinks the form to match. Shown then
 * scrolls each visible path to its end. The save button is enabled only while title and output
 * name are non-blank, and its click writes everything back to the page before its OK DialogResult
 * closes the dialog.
 */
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

			// Both references are kept as given, so saveButton_Click writes straight into the
			// caller's Page; cancelling leaves it untouched because nothing is copied back until
			// then.
			this.book = book;
			this.page = page;

			// 動的に生成するコントロールを配列化する
			purposeNameLabel = new System.Windows.Forms.Label[]
				{
					this.purposeNameLabel1,
					this.purposeNameLabel2,
					this.purposeNameLabel3,
					this.purposeNameLabel4,
					this.purposeNameLabel5,
					this.purposeNameLabel6,
				};
			// All four arrays must list rows in the same order, since every handler maps a clicked
			// control to its row by array index.
			templateNameTextBox = new System.Windows.Forms.TextBox[]
				{
					this.templateNameTextBox1,
					this.templateNameTextBox2,
					this.templateNameTextBox3,
					this.templateNameTextBox4,
					this.templateNameTextBox5,
					this.templateNameTextBox6,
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
			templateNameButton = new System.Windows.Forms.Button[]
				{
					this.templateNameButton1,
					this.templateNameButton2,
					this.templateNameButton3,
					this.templateNameButton4,
					this.templateNameButton5,
					this.templateNameButton6,
				};
		}

		/// <summary>
		/// ロードイベント
		/// </summary>
		private void PagePropertyDialog_Load(object sender, EventArgs e)
		{
			// 各コントロールにデータをセット
			pageTitleTextBox.Text = page.PageTitle;
			// Load reads the page only after construction, so the page must already be populated
			// when the dialog is shown.
			noIndexCheckBox.Checked = page.NoIndex;
			outputFileTextBox.Text = page.OutputFileName;

			// 動的生成用のコントロールを設定
			for(int i = 0; i < this.purposeNameLabel.Length; i++)
			{
				// A row is visible only when a purpose exists for its index; with four purposes,
				// rows 0–3 show and rows 4–5 hide.
				this.purposeNameLabel[i].Visible = i < this.book.PurposeList.Count;
				this.templateNameTextBox[i].Visible = i < this.book.PurposeList.Count;
				this.clearTemplateLabel[i].Visible = i < this.book.PurposeList.Count;
				this.templateNameButton[i].Visible = i < this.book.PurposeList.Count;

				// Each visible row reads page.TemplateNameList[i], so that list needs an entry for
				// every purpose shown here.
				if(i < this.book.PurposeList.Count)
				{
					// 目的名称を取得
					this.purposeNameLabel[i].Text = this.book.PurposeList[i].PurposeName + "用";

					// テンプレートファイル名を設定
					this.templateNameTextBox[i].Text = this.page.TemplateNameList[i];
				}
			}

			// 上で見えなくなった分だけ、背景のGroupBoxとダイアログの高さを短くする
			int downsize = (this.purposeNameLabel.Length - this.book.PurposeList.Count) * 26;

			// The 26 matches the vertical pitch between row tops (20, 46, 72, …); with four
			// purposes, (6 − 4) × 26 = 52 pixels come off both the group box and the form.
			this.templateNameGroupBox.Height -= downsize;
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
			for(int i = 0; i < this.templateNameTextBox.Length && i < this.book.PurposeList.Count; i++)
			{
				// This runs on Shown rather than Load, so the boxes are on screen when
				// ShowTextTail focuses and scrolls them; focus ends on the last visible box.
				ShowTextTail(this.templateNameTextBox[i]);
			}
		}

		/// <summary>
		/// 文書目的別テンプレートのクリアイベント
		/// </summary>
		private void clearTemplateLabel_Click(object sender, System.EventArgs e)
		{
			// クリックされたテキストボックスを特定
			int i = 0;
			// The empty-bodied loop only advances i until the sender matches a clear label by
			// reference.
			for(; i < clearTemplateLabel.Length && sender != clearTemplateLabel[i]; i++);

			// If the sender is not one of the clear labels, i equals the array length and nothing
			// is cleared.
			if(i < clearTemplateLabel.Length)
			{
				// テキストボックスをクリアする
				this.templateNameTextBox[i].Text = "";
			}
		}

		/// <summary>
		/// テンプレートファイル名指定イベント
		/// </summary>
		private void templateNameButton_Click(object sender, EventArgs e)
		{
			// クリックされたボタンを特定
			int i = 0;
			for(; i < templateNameButton.Length && sender != templateNameButton[i]; i++);
			// The lookup works like the one in clearTemplateLabel_Click; a sender outside the
			// array ends the handler.
			if(i == templateNameButton.Length)
			{
				return;
			}

			// テンプレートファイル選択ダイアログを表示
			OpenFileDialog dlg = new OpenFileDialog();
			// Filter index 1 is HTML and index 2 is all files; FilterIndex switches between them
			// below.
			dlg.Filter = "HTMLファイル(*.html;*.htm)|*.html;*.htm|すべてのファイル(*.*)|*.*";
			dlg.Title = "テンプレートファイルを選択してください";

			// With an existing path, the dialog opens on that file's folder with the name
			// preselected. Otherwise it starts in the folder of the book's file.
			if(this.templateNameTextBox[i].Text != string.Empty)
			{
				// テンプレートファイル名が指定済みの場合は、
				// テンプレートファイル名のファイル名とフォルダをパラメータとしてセット

				dlg.FileName = Path.GetFileName(this.templateNameTextBox[i].Text);
				dlg.InitialDirectory = Path.GetDirectoryName(this.templateNameTextBox[i].Text);

				// 拡張子を参考にフィルタを決定
				string extension = Path.GetExtension(this.templateNameTextBox[i].Text).ToLower();
				// Lowercasing makes ".HTM" count as HTML; any other extension selects "all files"
				// so the current file stays listed.
				if(extension != ".html" && extension != ".htm")
				{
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
				this.templateNameTextBox[i].Text = dlg.FileName;

				// テキストボックスを最後の文字が見えるようにスクロール
				ShowTextTail(this.templateNameTextBox[i]);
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
			page.NoIndex = this.noIndexCheckBox.Checked;
			page.OutputFileName = this.outputFileTextBox.Text.Trim();
			// This uses the same bound as Load, so only the rows shown to the user are written
			// back.
			for(int i = 0; i < this.templateNameTextBox.Length && i < this.book.PurposeList.Count; i++)
			{
				// The trimmed text replaces the stored name; a cleared row saves an empty string.
				page.TemplateNameList[i] = this.templateNameTextBox[i].Text.Trim();
			}

			// ページ変数を登録(注意:空の行は除外する)
			List<Variable> variableList = variableEditor.GetVariableList();
			// The list is emptied and rebuilt, so any variable deleted in the editor disappears
			// from the page.
			this.page.VariableList.Clear();
			foreach(Variable variable in variableList)
			{
				// Rows whose name is exactly empty are dropped; each kept row is stored as a new
				// Variable built from its name and value.
				if(variable.Name != string.Empty)
				{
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
			// The caret goes after the last character, then the box takes focus and scrolls to it,
			// so the end of a long path is visible.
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
			// Designer components are released only on an explicit Dispose; the base class then
			// disposes the form and its controls.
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
			this.outputFileLabel = new System.Windows.Forms.Label();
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
			this.templateNameTextBox6 = new System.Windows.Forms.TextBox();
			this.purposeNameLabel6 = new System.Windows.Forms.Label();
			this.clearTemplateLabel6 = new System.Windows.Forms.Label();
			this.templateNameButton6 = new System.Windows.Forms.Button();
			this.templateNameTextBox5 = new System.Windows.Forms.TextBox();
			this.purposeNameLabel5 = new System.Windows.Forms.Label();
			this.clearTemplateLabel5 = new System.Windows.Forms.Label();
			this.templateNameButton5 = new System.Windows.Forms.Button();
			this.templateNameTextBox4 = new System.Windows.Forms.TextBox();
			this.purposeNameLabel4 = new System.Windows.Forms.Label();
			this.clearTemplateLabel4 = new System.Windows.Forms.Label();
			this.templateNameButton4 = new System.Windows.Forms.Button();
			this.templateNameTextBox3 = new System.Windows.Forms.TextBox();
			this.purposeNameLabel3 = new System.Windows.Forms.Label();
			this.clearTemplateLabel3 = new System.Windows.Forms.Label();
			this.templateNameButton3 = new System.Windows.Forms.Button();
			this.templateNameTextBox2 = new System.Windows.Forms.TextBox();
			this.purposeNameLabel2 = new System.Windows.Forms.Label();
			this.clearTemplateLabel2 = new System.Windows.Forms.Label();
			this.templateNameButton2 = new System.Windows.Forms.Button();
			this.templateNameTextBox1 = new System.Windows.Forms.TextBox();
			this.purposeNameLabel1 = new System.Windows.Forms.Label();
			this.clearTemplateLabel1 = new System.Windows.Forms.Label();
			this.templateNameButton1 = new System.Windows.Forms.Button();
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
			// outputFileLabel
			// 
			this.outputFileLabel.AutoSize = true;
			this.outputFileLabel.Location = new System.Drawing.Point(14, 41);
			this.outputFileLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.outputFileLabel.Name = "outputFileLabel";
			this.outputFileLabel.Size = new System.Drawing.Size(112, 15);
			this.outputFileLabel.TabIndex = 3;
			this.outputFileLabel.Text = "生成ファイル名(*)";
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
			this.templateNameGroupBox.Controls.Add(this.templateNameTextBox6);
			this.templateNameGroupBox.Controls.Add(this.purposeNameLabel6);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel6);
			this.templateNameGroupBox.Controls.Add(this.templateNameButton6);
			this.templateNameGroupBox.Controls.Add(this.templateNameTextBox5);
			this.templateNameGroupBox.Controls.Add(this.purposeNameLabel5);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel5);
			this.templateNameGroupBox.Controls.Add(this.templateNameButton5);
			this.templateNameGroupBox.Controls.Add(this.templateNameTextBox4);
			this.templateNameGroupBox.Controls.Add(this.purposeNameLabel4);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel4);
			this.templateNameGroupBox.Controls.Add(this.templateNameButton4);
			this.templateNameGroupBox.Controls.Add(this.templateNameTextBox3);
			this.templateNameGroupBox.Controls.Add(this.purposeNameLabel3);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel3);
			this.templateNameGroupBox.Controls.Add(this.templateNameButton3);
			this.templateNameGroupBox.Controls.Add(this.templateNameTextBox2);
			this.templateNameGroupBox.Controls.Add(this.purposeNameLabel2);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel2);
			this.templateNameGroupBox.Controls.Add(this.templateNameButton2);
			this.templateNameGroupBox.Controls.Add(this.templateNameTextBox1);
			this.templateNameGroupBox.Controls.Add(this.purposeNameLabel1);
			this.templateNameGroupBox.Controls.Add(this.clearTemplateLabel1);
			this.templateNameGroupBox.Controls.Add(this.templateNameButton1);
			this.templateNameGroupBox.Location = new System.Drawing.Point(6, 65);
			this.templateNameGroupBox.Name = "templateNameGroupBox";
			this.templateNameGroupBox.Size = new System.Drawing.Size(571, 179);
			this.templateNameGroupBox.TabIndex = 5;
			this.templateNameGroupBox.TabStop = false;
			this.templateNameGroupBox.Text = "文書目的別テンプレート";
			// 
			// templateNameTextBox6
			// 
			this.templateNameTextBox6.Location = new System.Drawing.Point(133, 150);
			this.templateNameTextBox6.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameTextBox6.Name = "templateNameTextBox6";
			this.templateNameTextBox6.ReadOnly = true;
			this.templateNameTextBox6.Size = new System.Drawing.Size(398, 22);
			this.templateNameTextBox6.TabIndex = 21;
			// 
			// purposeNameLabel6
			// 
			this.purposeNameLabel6.AutoSize = true;
			this.purposeNameLabel6.Location = new System.Drawing.Point(8, 153);
			this.purposeNameLabel6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposeNameLabel6.Name = "purposeNameLabel6";
			this.purposeNameLabel6.Size = new System.Drawing.Size(52, 15);
			this.purposeNameLabel6.TabIndex = 20;
			this.purposeNameLabel6.Text = "目的名";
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
			// templateNameButton6
			// 
			this.templateNameButton6.Location = new System.Drawing.Point(544, 150);
			this.templateNameButton6.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameButton6.Name = "templateNameButton6";
			this.templateNameButton6.Size = new System.Drawing.Size(22, 22);
			this.templateNameButton6.TabIndex = 23;
			this.templateNameButton6.Text = "...";
			this.templateNameButton6.UseVisualStyleBackColor = true;
			this.templateNameButton6.Click += new System.EventHandler(this.templateNameButton_Click);
			// 
			// templateNameTextBox5
			// 
			this.templateNameTextBox5.Location = new System.Drawing.Point(133, 124);
			this.templateNameTextBox5.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameTextBox5.Name = "templateNameTextBox5";
			this.templateNameTextBox5.ReadOnly = true;
			this.templateNameTextBox5.Size = new System.Drawing.Size(398, 22);
			this.templateNameTextBox5.TabIndex = 17;
			// 
			// purposeNameLabel5
			// 
			this.purposeNameLabel5.AutoSize = true;
			this.purposeNameLabel5.Location = new System.Drawing.Point(8, 127);
			this.purposeNameLabel5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposeNameLabel5.Name = "purposeNameLabel5";
			this.purposeNameLabel5.Size = new System.Drawing.Size(52, 15);
			this.purposeNameLabel5.TabIndex = 16;
			this.purposeNameLabel5.Text = "目的名";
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
			// templateNameButton5
			// 
			this.templateNameButton5.Location = new System.Drawing.Point(544, 124);
			this.templateNameButton5.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameButton5.Name = "templateNameButton5";
			this.templateNameButton5.Size = new System.Drawing.Size(22, 22);
			this.templateNameButton5.TabIndex = 19;
			this.templateNameButton5.Text = "...";
			this.templateNameButton5.UseVisualStyleBackColor = true;
			this.templateNameButton5.Click += new System.EventHandler(this.templateNameButton_Click);
			// 
			// templateNameTextBox4
			// 
			this.templateNameTextBox4.Location = new System.Drawing.Point(133, 98);
			this.templateNameTextBox4.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameTextBox4.Name = "templateNameTextBox4";
			this.templateNameTextBox4.ReadOnly = true;
			this.templateNameTextBox4.Size = new System.Drawing.Size(398, 22);
			this.templateNameTextBox4.TabIndex = 13;
			// 
			// purposeNameLabel4
			// 
			this.purposeNameLabel4.AutoSize = true;
			this.purposeNameLabel4.Location = new System.Drawing.Point(8, 101);
			this.purposeNameLabel4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposeNameLabel4.Name = "purposeNameLabel4";
			this.purposeNameLabel4.Size = new System.Drawing.Size(52, 15);
			this.purposeNameLabel4.TabIndex = 12;
			this.purposeNameLabel4.Text = "目的名";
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
			// templateNameButton4
			// 
			this.templateNameButton4.Location = new System.Drawing.Point(544, 98);
			this.templateNameButton4.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameButton4.Name = "templateNameButton4";
			this.templateNameButton4.Size = new System.Drawing.Size(22, 22);
			this.templateNameButton4.TabIndex = 15;
			this.templateNameButton4.Text = "...";
			this.templateNameButton4.UseVisualStyleBackColor = true;
			this.templateNameButton4.Click += new System.EventHandler(this.templateNameButton_Click);
			// 
			// templateNameTextBox3
			// 
			this.templateNameTextBox3.Location = new System.Drawing.Point(133, 72);
			this.templateNameTextBox3.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameTextBox3.Name = "templateNameTextBox3";
			this.templateNameTextBox3.ReadOnly = true;
			this.templateNameTextBox3.Size = new System.Drawing.Size(398, 22);
			this.templateNameTextBox3.TabIndex = 9;
			// 
			// purposeNameLabel3
			// 
			this.purposeNameLabel3.AutoSize = true;
			this.purposeNameLabel3.Location = new System.Drawing.Point(8, 75);
			this.purposeNameLabel3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposeNameLabel3.Name = "purposeNameLabel3";
			this.purposeNameLabel3.Size = new System.Drawing.Size(52, 15);
			this.purposeNameLabel3.TabIndex = 8;
			this.purposeNameLabel3.Text = "目的名";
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
			// templateNameButton3
			// 
			this.templateNameButton3.Location = new System.Drawing.Point(544, 72);
			this.templateNameButton3.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameButton3.Name = "templateNameButton3";
			this.templateNameButton3.Size = new System.Drawing.Size(22, 22);
			this.templateNameButton3.TabIndex = 11;
			this.templateNameButton3.Text = "...";
			this.templateNameButton3.UseVisualStyleBackColor = true;
			this.templateNameButton3.Click += new System.EventHandler(this.templateNameButton_Click);
			// 
			// templateNameTextBox2
			// 
			this.templateNameTextBox2.Location = new System.Drawing.Point(133, 46);
			this.templateNameTextBox2.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameTextBox2.Name = "templateNameTextBox2";
			this.templateNameTextBox2.ReadOnly = true;
			this.templateNameTextBox2.Size = new System.Drawing.Size(398, 22);
			this.templateNameTextBox2.TabIndex = 5;
			// 
			// purposeNameLabel2
			// 
			this.purposeNameLabel2.AutoSize = true;
			this.purposeNameLabel2.Location = new System.Drawing.Point(8, 49);
			this.purposeNameLabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposeNameLabel2.Name = "purposeNameLabel2";
			this.purposeNameLabel2.Size = new System.Drawing.Size(52, 15);
			this.purposeNameLabel2.TabIndex = 4;
			this.purposeNameLabel2.Text = "目的名";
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
			// templateNameButton2
			// 
			this.templateNameButton2.Location = new System.Drawing.Point(544, 46);
			this.templateNameButton2.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameButton2.Name = "templateNameButton2";
			this.templateNameButton2.Size = new System.Drawing.Size(22, 22);
			this.templateNameButton2.TabIndex = 7;
			this.templateNameButton2.Text = "...";
			this.templateNameButton2.UseVisualStyleBackColor = true;
			this.templateNameButton2.Click += new System.EventHandler(this.templateNameButton_Click);
			// 
			// templateNameTextBox1
			// 
			this.templateNameTextBox1.Location = new System.Drawing.Point(133, 20);
			this.templateNameTextBox1.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameTextBox1.Name = "templateNameTextBox1";
			this.templateNameTextBox1.ReadOnly = true;
			this.templateNameTextBox1.Size = new System.Drawing.Size(398, 22);
			this.templateNameTextBox1.TabIndex = 1;
			// 
			// purposeNameLabel1
			// 
			this.purposeNameLabel1.AutoSize = true;
			this.purposeNameLabel1.Location = new System.Drawing.Point(8, 23);
			this.purposeNameLabel1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.purposeNameLabel1.Name = "purposeNameLabel1";
			this.purposeNameLabel1.Size = new System.Drawing.Size(52, 15);
			this.purposeNameLabel1.TabIndex = 0;
			this.purposeNameLabel1.Text = "目的名";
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
			// templateNameButton1
			// 
			this.templateNameButton1.Location = new System.Drawing.Point(544, 20);
			this.templateNameButton1.Margin = new System.Windows.Forms.Padding(2);
			this.templateNameButton1.Name = "templateNameButton1";
			this.templateNameButton1.Size = new System.Drawing.Size(22, 22);
			this.templateNameButton1.TabIndex = 3;
			this.templateNameButton1.Text = "...";
			this.templateNameButton1.UseVisualStyleBackColor = true;
			this.templateNameButton1.Click += new System.EventHandler(this.templateNameButton_Click);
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
			this.Controls.Add(this.outputFileLabel);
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
		/// purposeNameLabelX のコントロールをコンテナ管理する配列
		/// </summary>
		private Label[] purposeNameLabel;

		/// <summary>
		/// templateNameTextBoxX のコントロールをコンテナ管理する配列
		/// </summary>
		private TextBox[] templateNameTextBox;

		/// <summary>
		/// clearTemplateLabelX のコントロールをコンテナ管理する配列
		/// </summary>
		private Label[] clearTemplateLabel;

		/// <summary>
		/// templateNameButtonX のコントロールをコンテナ管理する配列
		/// </summary>
		private Button[] templateNameButton;

		/// <summary>
		/// デザイナ変数
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// These controls are created and laid out by InitializeComponent; the numbered template
		/// rows are reached through the arrays built in the constructor.
		/// </summary>
		private System.Windows.Forms.Label pageTitleLabel;
		private System.Windows.Forms.TextBox pageTitleTextBox;
		private System.Windows.Forms.TextBox outputFileTextBox;
		private System.Windows.Forms.Label outputFileLabel;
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
		private System.Windows.Forms.TextBox templateNameTextBox6;
		private System.Windows.Forms.Label purposeNameLabel6;
		private System.Windows.Forms.Label clearTemplateLabel6;
		private System.Windows.Forms.Button templateNameButton6;
		private System.Windows.Forms.TextBox templateNameTextBox5;
		private System.Windows.Forms.Label purposeNameLabel5;
		private System.Windows.Forms.Label clearTemplateLabel5;
		private System.Windows.Forms.Button templateNameButton5;
		private System.Windows.Forms.TextBox templateNameTextBox4;
		private System.Windows.Forms.Label purposeNameLabel4;
		private System.Windows.Forms.Label clearTemplateLabel4;
		private System.Windows.Forms.Button templateNameButton4;
		private System.Windows.Forms.TextBox templateNameTextBox3;
		private System.Windows.Forms.Label purposeNameLabel3;
		private System.Windows.Forms.Label clearTemplateLabel3;
		private System.Windows.Forms.Button templateNameButton3;
		private System.Windows.Forms.TextBox templateNameTextBox2;
		private System.Windows.Forms.Label purposeNameLabel2;
		private System.Windows.Forms.Label clearTemplateLabel2;
		private System.Windows.Forms.Button templateNameButton2;
		private System.Windows.Forms.TextBox templateNameTextBox1;
		private System.Windows.Forms.Label purposeNameLabel1;
		private System.Windows.Forms.Label clearTemplateLabel1;
		private System.Windows.Forms.Button templateNameButton1;
	}
}
