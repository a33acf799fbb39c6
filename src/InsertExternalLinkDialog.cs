/*
 * Asks for an address and a link text and returns them as an HTML anchor through LinkTag. The
 * insert button stays disabled until the address box holds any text, and the two buttons close the
 * dialog with OK or Cancel.
 */
using System;
using System.Windows.Forms;

namespace Ikaru
{
	public class InsertExternalLinkDialog : Form
	{
		private System.ComponentModel.IContainer components;
		private Label urlLabel;
		private TextBox urlTextBox;
		private Label titleLabel;
		private TextBox titleTextBox;
		private Button cancelButton;
		private Button saveButton;

		/// <summary>入力されたアドレスとテキストのリンクタグを返します。</summary>
		public string LinkTag
		{
			get
			{
				return string.Format("<a href=\"{0}\">{1}</a>", urlTextBox.Text, titleTextBox.Text);
			}
		}

		public InsertExternalLinkDialog()
		{
			InitializeComponent();
		}

		private void urlTextBox_TextChanged(object sender, EventArgs e)
		{
			saveButton.Enabled = (urlTextBox.Text != string.Empty);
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
			this.urlLabel = new System.Windows.Forms.Label();
			this.urlTextBox = new System.Windows.Forms.TextBox();
			this.titleLabel = new System.Windows.Forms.Label();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// urlLabel
			// 
			this.urlLabel.AutoSize = true;
			this.urlLabel.Location = new System.Drawing.Point(14, 15);
			this.urlLabel.Name = "urlLabel";
			this.urlLabel.Size = new System.Drawing.Size(52, 15);
			this.urlLabel.TabIndex = 0;
			this.urlLabel.Text = "アドレス";
			// 
			// urlTextBox
			// 
			this.urlTextBox.Location = new System.Drawing.Point(93, 12);
			this.urlTextBox.Name = "urlTextBox";
			this.urlTextBox.Size = new System.Drawing.Size(479, 22);
			this.urlTextBox.TabIndex = 1;
			this.urlTextBox.TextChanged += new System.EventHandler(this.urlTextBox_TextChanged);
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Location = new System.Drawing.Point(14, 44);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(52, 15);
			this.titleLabel.TabIndex = 2;
			this.titleLabel.Text = "テキスト";
			// 
			// titleTextBox
			// 
			this.titleTextBox.Location = new System.Drawing.Point(93, 41);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(479, 22);
			this.titleTextBox.TabIndex = 3;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(296, 68);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(72, 30);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "中止";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// saveButton
			// 
			this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.saveButton.Enabled = false;
			this.saveButton.Location = new System.Drawing.Point(220, 68);
			this.saveButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(72, 30);
			this.saveButton.TabIndex = 4;
			this.saveButton.Text = "挿入";
			this.saveButton.UseVisualStyleBackColor = true;
			// 
			// InsertExternalLinkDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 102);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.titleTextBox);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.urlTextBox);
			this.Controls.Add(this.urlLabel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertExternalLinkDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "外部リンクの挿入";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
