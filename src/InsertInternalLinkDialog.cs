/*
 * Builds an HTML anchor that points to a page of the book, to a paragraph anchor on it, or within
 * the current page. Index 0 of each combo box is a plain string, and the later entries are
 * ComboBoxItem values. The constructor lists the pages, and choosing a page refills the paragraph
 * list and fires its change handler, which proposes link text. LinkTag then reads both selections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ikaru
{
	public class InsertInternalLinkDialog : Form
	{
		private BookEditor bookEditor;
		private TreeNode pageNode;
		private System.ComponentModel.IContainer components;
		private ComboBox pageComboBox;
		private Label pageLabel;
		private Label paragraphLabel;
		private ComboBox paragraphComboBox;
		private Label titleLabel;
		private TextBox titleTextBox;
		private Button cancelButton;
		private Button saveButton;

		/// <summary>
		/// When the current page is selected with its first entry, the tag links to the page's
		/// output file if no paragraph has an ID. Otherwise it targets the first listed paragraph's
		/// #ID. Any other current-page paragraph gives #ID. Another page gives its file name, plus
		/// #ID when a paragraph is chosen.
		/// </summary>
		public string LinkTag
		{
			get
			{
				Page linkPage = pageComboBox.SelectedIndex > 0 ? (Page)((TreeNode)((ComboBoxItem)pageComboBox.SelectedItem).Value).Tag : null;
				Paragraph linkParagraph = paragraphComboBox.SelectedIndex > 0 ? ((Paragraph)((ComboBoxItem)paragraphComboBox.SelectedItem).Value) : null;

				if (linkPage == null)
				{
					if (linkParagraph == null)
					{
						if (paragraphComboBox.Items.Count == 1)
						{
							return string.Format("<a href=\"{0}\">{1}</a>", bookEditor.Book.GetOutputFileName(((Page)pageNode.Tag).OutputFileName), titleTextBox.Text);
						}
						else
						{
							linkParagraph = (Paragraph)((ComboBoxItem)paragraphComboBox.Items[1]).Value;
						}
					}

					return String.Format("<a href=\"#{0}\">{1}</a>", linkParagraph.ID, titleTextBox.Text);
				}
				else
				{
					string fileName = bookEditor.Book.GetOutputFileName(linkPage.OutputFileName);

					if (paragraphComboBox.SelectedIndex == 0)
					{
						return string.Format("<a href=\"{0}\">{1}</a>", fileName, titleTextBox.Text);
					}

					return string.Format("<a href=\"{0}#{1}\">{2}</a>", fileName, linkParagraph.ID, titleTextBox.Text);
				}
			}
		}

		public InsertInternalLinkDialog(BookEditor bookEditor, TreeNode pageNode)
		{
			InitializeComponent();

			this.bookEditor = bookEditor;
			this.pageNode = pageNode;

			pageComboBox.Items.Clear();
			pageComboBox.Items.Add("現在のページ");

			// Pages come from the tree's first root node, and each node's Tag must be a Page.
			foreach (TreeNode simpleNode in bookEditor.GetSimpleNodeList(pageNode.TreeView.Nodes[0]))
			{
				pageComboBox.Items.Add(new ComboBoxItem(simpleNode, ((Page)simpleNode.Tag).Title));
			}
			// Setting the index after the items are added raises
			// pageComboBox_SelectedIndexChanged, which fills the paragraph list for the first
			// time.
			pageComboBox.SelectedIndex = 0;
		}

		private void pageComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 stands for pageNode, the page being edited.
			Page linkPage = (Page)(pageComboBox.SelectedIndex == 0 ? pageNode : ((TreeNode)((ComboBoxItem)pageComboBox.SelectedItem).Value)).Tag;

			paragraphComboBox.Items.Clear();
			paragraphComboBox.Items.Add(pageComboBox.SelectedIndex == 0 ? "先頭に戻る" : "ページの先頭");

			SetParagraphComboBox(linkPage.ParagraphList, paragraphComboBox);

			paragraphComboBox.SelectedIndex = 0;

			saveButton.Enabled = (pageComboBox.SelectedItem != null && paragraphComboBox.SelectedItem != null);
		}

		private void paragraphComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			saveButton.Enabled = (pageComboBox.SelectedItem != null && paragraphComboBox.SelectedItem != null);

			if (saveButton.Enabled)
			{
				// For another page's top entry the suggested text comes from the page item; in
				// every other case it comes from the paragraph entry.
				if (pageComboBox.SelectedIndex > 0 && paragraphComboBox.SelectedIndex == 0)
				{
					titleTextBox.Text = pageComboBox.SelectedItem.ToString();
				}
				else
				{
					titleTextBox.Text = paragraphComboBox.SelectedItem.ToString();
				}
			}
		}

		/// <summary>
		/// Walks depth-first in list order; a paragraph with an empty ID is skipped, but its
		/// children are still visited.
		/// </summary>
		private void SetParagraphComboBox(List<Paragraph> paragraphList, ComboBox comboBox)
		{
			foreach (Paragraph paragraph in paragraphList)
			{
				if (paragraph.ID != string.Empty)
				{
					comboBox.Items.Add(new ComboBoxItem(paragraph, paragraph.Text));
				}

				SetParagraphComboBox(paragraph.ParagraphList, comboBox);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertInternalLinkDialog));
			this.pageComboBox = new System.Windows.Forms.ComboBox();
			this.pageLabel = new System.Windows.Forms.Label();
			this.paragraphLabel = new System.Windows.Forms.Label();
			this.paragraphComboBox = new System.Windows.Forms.ComboBox();
			this.titleLabel = new System.Windows.Forms.Label();
			this.titleTextBox = new System.Windows.Forms.TextBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pageComboBox
			// 
			this.pageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.pageComboBox.FormattingEnabled = true;
			this.pageComboBox.Location = new System.Drawing.Point(93, 12);
			this.pageComboBox.Name = "pageComboBox";
			this.pageComboBox.Size = new System.Drawing.Size(479, 23);
			this.pageComboBox.TabIndex = 1;
			this.pageComboBox.SelectedIndexChanged += new System.EventHandler(this.pageComboBox_SelectedIndexChanged);
			// 
			// pageLabel
			// 
			this.pageLabel.AutoSize = true;
			this.pageLabel.Location = new System.Drawing.Point(14, 15);
			this.pageLabel.Name = "pageLabel";
			this.pageLabel.Size = new System.Drawing.Size(73, 15);
			this.pageLabel.TabIndex = 0;
			this.pageLabel.Text = "リンクページ";
			// 
			// paragraphLabel
			// 
			this.paragraphLabel.AutoSize = true;
			this.paragraphLabel.Location = new System.Drawing.Point(14, 44);
			this.paragraphLabel.Name = "paragraphLabel";
			this.paragraphLabel.Size = new System.Drawing.Size(67, 15);
			this.paragraphLabel.TabIndex = 2;
			this.paragraphLabel.Text = "リンク個所";
			// 
			// paragraphComboBox
			// 
			this.paragraphComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.paragraphComboBox.FormattingEnabled = true;
			this.paragraphComboBox.Location = new System.Drawing.Point(93, 41);
			this.paragraphComboBox.Name = "paragraphComboBox";
			this.paragraphComboBox.Size = new System.Drawing.Size(479, 23);
			this.paragraphComboBox.TabIndex = 3;
			this.paragraphComboBox.SelectedIndexChanged += new System.EventHandler(this.paragraphComboBox_SelectedIndexChanged);
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Location = new System.Drawing.Point(14, 73);
			this.titleLabel.Name = "titleLabel";
			this.titleLabel.Size = new System.Drawing.Size(52, 15);
			this.titleLabel.TabIndex = 4;
			this.titleLabel.Text = "テキスト";
			// 
			// titleTextBox
			// 
			this.titleTextBox.Location = new System.Drawing.Point(93, 70);
			this.titleTextBox.Name = "titleTextBox";
			this.titleTextBox.Size = new System.Drawing.Size(479, 22);
			this.titleTextBox.TabIndex = 5;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(296, 97);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(72, 30);
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "中止";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// saveButton
			// 
			this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.saveButton.Enabled = false;
			this.saveButton.Location = new System.Drawing.Point(220, 97);
			this.saveButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(72, 30);
			this.saveButton.TabIndex = 6;
			this.saveButton.Text = "挿入";
			this.saveButton.UseVisualStyleBackColor = true;
			// 
			// InsertInternalLinkDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 131);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.titleTextBox);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.paragraphLabel);
			this.Controls.Add(this.paragraphComboBox);
			this.Controls.Add(this.pageLabel);
			this.Controls.Add(this.pageComboBox);
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertInternalLinkDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "内部リンクの挿入";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
