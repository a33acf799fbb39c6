/*
 * Lets the user pick an image inside the book's output folder and set its display size, then
 * builds an HTML img tag from those choices. Picking a file through imageFileButton_Click fills
 * originSize, resets displaySize and enables the other inputs and Insert. After that, the size
 * radio buttons, the aspect check box and the two size boxes all edit displaySize. LinkTag reads
 * the relative path, alt text and displaySize when the caller asks for the tag.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Ikaru
{
	public class InsertImageDialog : Form
	{
		private BookEditor bookEditor;
		/// <summary>
		/// Pixel size of the loaded image; it stays zero until a file loads, which the aspect code
		/// checks before dividing by it.
		/// </summary>
		private Size originSize;
		/// <summary>
		/// Size written into the tag: pixels under the second option, percent under the third; a
		/// zero part is left out of the tag.
		/// </summary>
		private Size displaySize;
		private System.ComponentModel.IContainer components;
		private Label imageFileLabel;
		private Label alternateLabel;
		private TextBox alternateTextBox;
		private Button cancelButton;
		private Button saveButton;
		private TextBox imageFileTextBox;
		private Button imageFileButton;
		private Label noteLabel;
		private Label sizeLabel;
		private TextBox originWidthTextBox;
		private TextBox originHeightTextBox;
		private Label originpxLabel;
		private Label originxLabel;
		private Label originLabel;
		private Label sizexLabel;
		private Label unitLabel;
		private TextBox heightTextBox;
		private TextBox widthTextBox;
		private CheckBox aspectCheckBox;
		private RadioButton sizeRadioButton1;
		private RadioButton sizeRadioButton2;
		private RadioButton sizeRadioButton3;

		/// <summary>
		/// Alt text is trimmed and attribute-encoded, and sizes appear only under the second or
		/// third option. A 640x480 image in pixel mode gives Width="640" Height="480"; percent mode
		/// with width 50 gives Width="50%".
		/// </summary>
		public string LinkTag
		{
			get
			{
				string linkTag = String.Format("<img src=\"{0}\"", imageFileTextBox.Text);
				if (alternateTextBox.Text.Trim() != string.Empty)
				{
					linkTag += String.Format(" alt=\"{0}\"", System.Web.HttpUtility.HtmlAttributeEncode(alternateTextBox.Text.Trim()));
				}
				if (sizeRadioButton2.Checked || sizeRadioButton3.Checked)
				{
					if (displaySize.Width != 0)
					{
						linkTag += String.Format(" Width=\"{0}{1}\"", displaySize.Width, sizeRadioButton2.Checked ? "" : "%");
					}
				}
				if (sizeRadioButton2.Checked || sizeRadioButton3.Checked)
				{
					if (displaySize.Height != 0)
					{
						linkTag += String.Format(" Height=\"{0}{1}\"", displaySize.Height, sizeRadioButton2.Checked ? "" : "%");
					}
				}
				linkTag += ">";

				return linkTag;
			}
		}

		public InsertImageDialog(BookEditor bookEditor)
		{
			InitializeComponent();

			this.bookEditor = bookEditor;

			// The trailing backslash makes the prefix test and Substring cut at a folder boundary,
			// so C:\out\ with C:\out\img\a.png yields img/a.png. This changes the shared purpose
			// setting itself.
			if (!bookEditor.Book.SelectedPurpose.OutputFolder.EndsWith("\\"))
			{
				bookEditor.Book.SelectedPurpose.OutputFolder += "\\";
			}

			// An empty menu replaces the default edit menu, so text cannot be pasted into the size
			// boxes through a right-click.
			widthTextBox.ContextMenu = new ContextMenu();
			heightTextBox.ContextMenu = new ContextMenu();
		}

		private void imageFileButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();

			dialog.Filter = "画像ファイル|*.bmp;*.png;*.jpg;*.jpeg;*.gif|すべてのファイル|*.*";
			dialog.FilterIndex = 1;
			dialog.Title = "挿入する画像ファイルを選択してください";

			if (imageFileTextBox.Text != String.Empty)
			{
				dialog.FileName = Path.GetFileName(imageFileTextBox.Text);
				dialog.InitialDirectory = Path.GetDirectoryName(imageFileTextBox.Text);
			}
			else
			{
				string topPath = new FileInfo(Directory.GetCurrentDirectory()).FullName;
				string outputPath = new FileInfo(bookEditor.Book.SelectedPurpose.OutputFolder).FullName;
				// If the current directory is outside the output folder, browsing starts in the
				// output folder; otherwise InitialDirectory is left unset.
				if (!topPath.StartsWith(outputPath))
				{
					dialog.InitialDirectory = bookEditor.Book.SelectedPurpose.OutputFolder;
				}
			}

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = new FileInfo(dialog.FileName).FullName;
				string folderName = new FileInfo(bookEditor.Book.SelectedPurpose.OutputFolder).FullName;

				// The match ignores case, so a path that differs from the folder only in letter
				// case is still accepted.
				if (!fileName.StartsWith(folderName, StringComparison.OrdinalIgnoreCase))
				{
					ApplicationMessage.ShowErrorMessage("挿入する画像は文書プロパティの生成先フォルダまたは配下のフォルダ内にある必要があります。");

					saveButton.Enabled = false;
					return;
				}

				imageFileTextBox.Text = fileName.Substring(folderName.Length).Replace("\\", "/");
				Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(fileName));

				// A file that is not an image, picked through the all-files filter, leaves Insert
				// disabled.
				try
				{
					// The using block disposes the bitmap once its size is read, so the file is
					// not kept open.
					using (Bitmap imageBitmap = new Bitmap(dialog.FileName))
					{
						originSize = imageBitmap.Size;
					}
				}
				catch (ArgumentException)
				{
					ApplicationMessage.ShowErrorMessage($"{Path.GetFileName(dialog.FileName)}は画像として読み込めません。");

					saveButton.Enabled = false;
					return;
				}
				originWidthTextBox.Text = originSize.Width.ToString();
				originHeightTextBox.Text = originSize.Height.ToString();

				widthTextBox.Text = "";
				heightTextBox.Text = "";
				unitLabel.Text = "";
				displaySize = Size.Empty;

				alternateTextBox.Enabled = true;
				sizeRadioButton1.Enabled = true;
				sizeRadioButton2.Enabled = true;
				sizeRadioButton3.Enabled = true;

				saveButton.Enabled = true;
			}
		}

		/// <summary>
		/// CheckedChanged fires for both the button being cleared and the one being set, and the
		/// sender test acts only on the newly checked one. Percent mode starts at 100x100 and pixel
		/// mode starts at the original size. The first option empties and disables the boxes.
		/// </summary>
		private void sizeRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender == sizeRadioButton1 && sizeRadioButton1.Checked)
				|| (sender == sizeRadioButton2 && sizeRadioButton2.Checked)
				|| (sender == sizeRadioButton3 && sizeRadioButton3.Checked))
			{
				displaySize = sizeRadioButton3.Checked ? new Size(100, 100) : originSize;
				widthTextBox.Text = sizeRadioButton1.Checked ? "" : displaySize.Width.ToString();
				heightTextBox.Text = sizeRadioButton1.Checked ? "" : displaySize.Height.ToString();
				widthTextBox.Enabled = !sizeRadioButton1.Checked;
				heightTextBox.Enabled = !sizeRadioButton1.Checked;
				aspectCheckBox.Enabled = !sizeRadioButton1.Checked;
			}
		}

		/// <summary>
		/// Checking the box re-applies the ratio to the current width with integer division, so
		/// width 320 on a 640x480 image gives height 240. Percent mode simply copies the width.
		/// </summary>
		private void aspectCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (aspectCheckBox.Checked && originSize.Width != 0)
			{
				if (sizeRadioButton2.Checked)
				{
					displaySize.Height = displaySize.Width * originSize.Height / originSize.Width;
				}
				else
				{
					displaySize.Height = displaySize.Width;
				}

				heightTextBox.Text = displaySize.Height.ToString();
			}
		}

		/// <summary>
		/// Only digits and backspace (0x08) get through.
		/// </summary>
		private void sizeTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x08)
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Only the focused box is read, so the value pushed into the other box is not taken back
		/// as user input. The leading "0" turns empty text into 0, and MaxLength 5 keeps the number
		/// within int. For example, typing height 120 on a 640x480 image gives width 160.
		/// </summary>
		private void sizeTextBox_TextChanged(object sender, EventArgs e)
		{
			if (widthTextBox.Focused)
			{
				displaySize.Width = int.Parse("0" + widthTextBox.Text);

				if (aspectCheckBox.Checked && displaySize.Width != 0 && originSize.Width != 0)
				{
					if (sizeRadioButton2.Checked)
					{
						displaySize.Height = displaySize.Width * originSize.Height / originSize.Width;
					}
					else
					{
						displaySize.Height = displaySize.Width;
					}

					heightTextBox.Text = displaySize.Height.ToString();
				}
			}

			if (heightTextBox.Focused)
			{
				displaySize.Height = int.Parse("0" + heightTextBox.Text);

				if (aspectCheckBox.Checked && displaySize.Height != 0 && originSize.Height != 0)
				{
					if (sizeRadioButton2.Checked)
					{
						displaySize.Width = displaySize.Height * originSize.Width / originSize.Height;
					}
					else
					{
						displaySize.Width = displaySize.Height;
					}

					widthTextBox.Text = displaySize.Width.ToString();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertImageDialog));
			this.imageFileLabel = new System.Windows.Forms.Label();
			this.alternateLabel = new System.Windows.Forms.Label();
			this.alternateTextBox = new System.Windows.Forms.TextBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.imageFileTextBox = new System.Windows.Forms.TextBox();
			this.imageFileButton = new System.Windows.Forms.Button();
			this.noteLabel = new System.Windows.Forms.Label();
			this.sizeLabel = new System.Windows.Forms.Label();
			this.originWidthTextBox = new System.Windows.Forms.TextBox();
			this.originHeightTextBox = new System.Windows.Forms.TextBox();
			this.originpxLabel = new System.Windows.Forms.Label();
			this.originxLabel = new System.Windows.Forms.Label();
			this.originLabel = new System.Windows.Forms.Label();
			this.sizexLabel = new System.Windows.Forms.Label();
			this.unitLabel = new System.Windows.Forms.Label();
			this.heightTextBox = new System.Windows.Forms.TextBox();
			this.widthTextBox = new System.Windows.Forms.TextBox();
			this.aspectCheckBox = new System.Windows.Forms.CheckBox();
			this.sizeRadioButton1 = new System.Windows.Forms.RadioButton();
			this.sizeRadioButton2 = new System.Windows.Forms.RadioButton();
			this.sizeRadioButton3 = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// imageFileLabel
			// 
			this.imageFileLabel.AutoSize = true;
			this.imageFileLabel.Location = new System.Drawing.Point(14, 37);
			this.imageFileLabel.Name = "imageFileLabel";
			this.imageFileLabel.Size = new System.Drawing.Size(79, 15);
			this.imageFileLabel.TabIndex = 1;
			this.imageFileLabel.Text = "画像ファイル";
			// 
			// alternateLabel
			// 
			this.alternateLabel.AutoSize = true;
			this.alternateLabel.Location = new System.Drawing.Point(14, 65);
			this.alternateLabel.Name = "alternateLabel";
			this.alternateLabel.Size = new System.Drawing.Size(82, 15);
			this.alternateLabel.TabIndex = 4;
			this.alternateLabel.Text = "代替テキスト";
			// 
			// alternateTextBox
			// 
			this.alternateTextBox.Enabled = false;
			this.alternateTextBox.Location = new System.Drawing.Point(99, 62);
			this.alternateTextBox.Name = "alternateTextBox";
			this.alternateTextBox.Size = new System.Drawing.Size(473, 22);
			this.alternateTextBox.TabIndex = 5;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(294, 154);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(72, 30);
			this.cancelButton.TabIndex = 21;
			this.cancelButton.Text = "中止";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// saveButton
			// 
			this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.saveButton.Enabled = false;
			this.saveButton.Location = new System.Drawing.Point(218, 154);
			this.saveButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(72, 30);
			this.saveButton.TabIndex = 20;
			this.saveButton.Text = "挿入";
			this.saveButton.UseVisualStyleBackColor = true;
			// 
			// imageFileTextBox
			// 
			this.imageFileTextBox.Location = new System.Drawing.Point(99, 34);
			this.imageFileTextBox.Name = "imageFileTextBox";
			this.imageFileTextBox.ReadOnly = true;
			this.imageFileTextBox.Size = new System.Drawing.Size(448, 22);
			this.imageFileTextBox.TabIndex = 2;
			// 
			// imageFileButton
			// 
			this.imageFileButton.Location = new System.Drawing.Point(550, 34);
			this.imageFileButton.Name = "imageFileButton";
			this.imageFileButton.Size = new System.Drawing.Size(22, 22);
			this.imageFileButton.TabIndex = 3;
			this.imageFileButton.Text = "...";
			this.imageFileButton.UseVisualStyleBackColor = true;
			this.imageFileButton.Click += new System.EventHandler(this.imageFileButton_Click);
			// 
			// noteLabel
			// 
			this.noteLabel.AutoSize = true;
			this.noteLabel.ForeColor = System.Drawing.Color.Red;
			this.noteLabel.Location = new System.Drawing.Point(15, 9);
			this.noteLabel.Name = "noteLabel";
			this.noteLabel.Size = new System.Drawing.Size(555, 15);
			this.noteLabel.TabIndex = 0;
			this.noteLabel.Text = "挿入する画像は文書プロパティの生成先フォルダまたは配下のフォルダ内にある必要がありま" +
    "す。\r\n";
			// 
			// sizeLabel
			// 
			this.sizeLabel.AutoSize = true;
			this.sizeLabel.Location = new System.Drawing.Point(15, 93);
			this.sizeLabel.Name = "sizeLabel";
			this.sizeLabel.Size = new System.Drawing.Size(72, 15);
			this.sizeLabel.TabIndex = 6;
			this.sizeLabel.Text = "表示サイズ";
			// 
			// originWidthTextBox
			// 
			this.originWidthTextBox.Location = new System.Drawing.Point(433, 118);
			this.originWidthTextBox.MaxLength = 5;
			this.originWidthTextBox.Name = "originWidthTextBox";
			this.originWidthTextBox.ReadOnly = true;
			this.originWidthTextBox.Size = new System.Drawing.Size(50, 22);
			this.originWidthTextBox.TabIndex = 16;
			this.originWidthTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// originHeightTextBox
			// 
			this.originHeightTextBox.Location = new System.Drawing.Point(497, 118);
			this.originHeightTextBox.MaxLength = 5;
			this.originHeightTextBox.Name = "originHeightTextBox";
			this.originHeightTextBox.ReadOnly = true;
			this.originHeightTextBox.Size = new System.Drawing.Size(50, 22);
			this.originHeightTextBox.TabIndex = 18;
			this.originHeightTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// originpxLabel
			// 
			this.originpxLabel.AutoSize = true;
			this.originpxLabel.Location = new System.Drawing.Point(547, 121);
			this.originpxLabel.Name = "originpxLabel";
			this.originpxLabel.Size = new System.Drawing.Size(21, 15);
			this.originpxLabel.TabIndex = 19;
			this.originpxLabel.Text = "px";
			// 
			// originxLabel
			// 
			this.originxLabel.AutoSize = true;
			this.originxLabel.Location = new System.Drawing.Point(483, 121);
			this.originxLabel.Name = "originxLabel";
			this.originxLabel.Size = new System.Drawing.Size(14, 15);
			this.originxLabel.TabIndex = 17;
			this.originxLabel.Text = "x";
			// 
			// originLabel
			// 
			this.originLabel.AutoSize = true;
			this.originLabel.Location = new System.Drawing.Point(394, 122);
			this.originLabel.Name = "originLabel";
			this.originLabel.Size = new System.Drawing.Size(37, 15);
			this.originLabel.TabIndex = 15;
			this.originLabel.Text = "原寸";
			// 
			// sizexLabel
			// 
			this.sizexLabel.AutoSize = true;
			this.sizexLabel.Location = new System.Drawing.Point(483, 93);
			this.sizexLabel.Name = "sizexLabel";
			this.sizexLabel.Size = new System.Drawing.Size(14, 15);
			this.sizexLabel.TabIndex = 11;
			this.sizexLabel.Text = "x";
			// 
			// unitLabel
			// 
			this.unitLabel.AutoSize = true;
			this.unitLabel.Location = new System.Drawing.Point(547, 93);
			this.unitLabel.Name = "unitLabel";
			this.unitLabel.Size = new System.Drawing.Size(21, 15);
			this.unitLabel.TabIndex = 13;
			this.unitLabel.Text = "px";
			// 
			// heightTextBox
			// 
			this.heightTextBox.Enabled = false;
			this.heightTextBox.Location = new System.Drawing.Point(497, 90);
			this.heightTextBox.MaxLength = 5;
			this.heightTextBox.Name = "heightTextBox";
			this.heightTextBox.Size = new System.Drawing.Size(50, 22);
			this.heightTextBox.TabIndex = 12;
			this.heightTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.heightTextBox.TextChanged += new System.EventHandler(this.sizeTextBox_TextChanged);
			this.heightTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sizeTextBox_KeyPress);
			// 
			// widthTextBox
			// 
			this.widthTextBox.Enabled = false;
			this.widthTextBox.Location = new System.Drawing.Point(433, 90);
			this.widthTextBox.MaxLength = 5;
			this.widthTextBox.Name = "widthTextBox";
			this.widthTextBox.Size = new System.Drawing.Size(50, 22);
			this.widthTextBox.TabIndex = 10;
			this.widthTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.widthTextBox.TextChanged += new System.EventHandler(this.sizeTextBox_TextChanged);
			this.widthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sizeTextBox_KeyPress);
			// 
			// aspectCheckBox
			// 
			this.aspectCheckBox.AutoSize = true;
			this.aspectCheckBox.Checked = true;
			this.aspectCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.aspectCheckBox.Enabled = false;
			this.aspectCheckBox.Location = new System.Drawing.Point(194, 120);
			this.aspectCheckBox.Name = "aspectCheckBox";
			this.aspectCheckBox.Size = new System.Drawing.Size(136, 19);
			this.aspectCheckBox.TabIndex = 14;
			this.aspectCheckBox.Text = "縦横比を維持する";
			this.aspectCheckBox.UseVisualStyleBackColor = true;
			this.aspectCheckBox.CheckedChanged += new System.EventHandler(this.aspectCheckBox_CheckedChanged);
			// 
			// sizeRadioButton1
			// 
			this.sizeRadioButton1.AutoSize = true;
			this.sizeRadioButton1.Enabled = false;
			this.sizeRadioButton1.Location = new System.Drawing.Point(99, 91);
			this.sizeRadioButton1.Name = "sizeRadioButton1";
			this.sizeRadioButton1.Size = new System.Drawing.Size(91, 19);
			this.sizeRadioButton1.TabIndex = 7;
			this.sizeRadioButton1.TabStop = true;
			this.sizeRadioButton1.Text = "指定しない";
			this.sizeRadioButton1.UseVisualStyleBackColor = true;
			this.sizeRadioButton1.CheckedChanged += new System.EventHandler(this.sizeRadioButton_CheckedChanged);
			// 
			// sizeRadioButton2
			// 
			this.sizeRadioButton2.AutoSize = true;
			this.sizeRadioButton2.Enabled = false;
			this.sizeRadioButton2.Location = new System.Drawing.Point(194, 91);
			this.sizeRadioButton2.Name = "sizeRadioButton2";
			this.sizeRadioButton2.Size = new System.Drawing.Size(100, 19);
			this.sizeRadioButton2.TabIndex = 8;
			this.sizeRadioButton2.TabStop = true;
			this.sizeRadioButton2.Text = "ピクセル指定";
			this.sizeRadioButton2.UseVisualStyleBackColor = true;
			this.sizeRadioButton2.CheckedChanged += new System.EventHandler(this.sizeRadioButton_CheckedChanged);
			// 
			// sizeRadioButton3
			// 
			this.sizeRadioButton3.AutoSize = true;
			this.sizeRadioButton3.Enabled = false;
			this.sizeRadioButton3.Location = new System.Drawing.Point(298, 91);
			this.sizeRadioButton3.Name = "sizeRadioButton3";
			this.sizeRadioButton3.Size = new System.Drawing.Size(113, 19);
			this.sizeRadioButton3.TabIndex = 9;
			this.sizeRadioButton3.TabStop = true;
			this.sizeRadioButton3.Text = "パーセント指定";
			this.sizeRadioButton3.UseVisualStyleBackColor = true;
			this.sizeRadioButton3.CheckedChanged += new System.EventHandler(this.sizeRadioButton_CheckedChanged);
			// 
			// InsertImageDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 191);
			this.Controls.Add(this.sizeRadioButton3);
			this.Controls.Add(this.aspectCheckBox);
			this.Controls.Add(this.sizeLabel);
			this.Controls.Add(this.sizeRadioButton2);
			this.Controls.Add(this.noteLabel);
			this.Controls.Add(this.sizexLabel);
			this.Controls.Add(this.imageFileButton);
			this.Controls.Add(this.sizeRadioButton1);
			this.Controls.Add(this.imageFileTextBox);
			this.Controls.Add(this.unitLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.originHeightTextBox);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.heightTextBox);
			this.Controls.Add(this.widthTextBox);
			this.Controls.Add(this.alternateTextBox);
			this.Controls.Add(this.originWidthTextBox);
			this.Controls.Add(this.alternateLabel);
			this.Controls.Add(this.originpxLabel);
			this.Controls.Add(this.imageFileLabel);
			this.Controls.Add(this.originLabel);
			this.Controls.Add(this.originxLabel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertImageDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "画像の挿入";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
