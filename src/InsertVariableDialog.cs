/*
 * Lists the variable names that can be inserted on a page and returns the chosen one through
 * VariableName. The constructor adds names without repeats, and the insert button is enabled only
 * while an item is selected.
 */
using System;
using System.Windows.Forms;

namespace Ikaru
{
	public class InsertVariableDialog : Form
	{
		private System.ComponentModel.IContainer components;
		private Label variableLabel;
		private ListBox variableListBox;
		private Button cancelButton;
		private Button saveButton;

		/// <summary>選択された変数名を返します。</summary>
		public string VariableName
		{
			// Null when nothing is selected, which is also when the insert button is disabled.
			get { return (string)variableListBox.SelectedItem; }
		}

		public InsertVariableDialog(Book book, TreeNode pageNode)
		{
			InitializeComponent();

			// The names follow BookEditor.CreateHtml: the built-in variables, then the page's own,
			// each ancestor's outward, then the book's. A name is listed once, as it is substituted
			// once.
			AddName(book.BookTitleVariableName);
			AddName(book.PageTitleVariableName);
			AddName(book.BookIndexVariableName);
			AddName(book.PartialIndexVariableName);
			AddName(book.PageIndexVariableName);

			// The walk stops at the book node, whose Tag holds no Page.
			for (TreeNode node = pageNode; node.Parent != null; node = node.Parent)
			{
				// The cast relies on each node below the book carrying its Page in Tag.
				foreach (Variable variable in ((Page)node.Tag).VariableList)
				{
					AddName(variable.Name);
				}
			}

			foreach (Variable variable in book.VariableList)
			{
				AddName(variable.Name);
			}
		}

		private void AddName(string name)
		{
			// Strings compare by value here, so a page variable with the same name as an
			// ancestor's or the book's stays at its first, innermost position.
			if (!variableListBox.Items.Contains(name))
			{
				variableListBox.Items.Add(name);
			}
		}

		private void variableListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			saveButton.Enabled = (variableListBox.SelectedItem != null);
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
			this.variableLabel = new System.Windows.Forms.Label();
			this.variableListBox = new System.Windows.Forms.ListBox();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// variableLabel
			// 
			this.variableLabel.AutoSize = true;
			this.variableLabel.Location = new System.Drawing.Point(14, 15);
			this.variableLabel.Name = "variableLabel";
			this.variableLabel.Size = new System.Drawing.Size(37, 15);
			this.variableLabel.TabIndex = 0;
			this.variableLabel.Text = "変数";
			// 
			// variableListBox
			// 
			this.variableListBox.FormattingEnabled = true;
			this.variableListBox.Location = new System.Drawing.Point(93, 12);
			this.variableListBox.Name = "variableListBox";
			this.variableListBox.Size = new System.Drawing.Size(279, 184);
			this.variableListBox.TabIndex = 1;
			this.variableListBox.SelectedIndexChanged += new System.EventHandler(this.variableListBox_SelectedIndexChanged);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(196, 203);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(72, 30);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "中止";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// saveButton
			// 
			this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.saveButton.Enabled = false;
			this.saveButton.Location = new System.Drawing.Point(120, 203);
			this.saveButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(72, 30);
			this.saveButton.TabIndex = 2;
			this.saveButton.Text = "挿入";
			this.saveButton.UseVisualStyleBackColor = true;
			// 
			// InsertVariableDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(384, 237);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.saveButton);
			this.Controls.Add(this.variableListBox);
			this.Controls.Add(this.variableLabel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InsertVariableDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "変数の挿入";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
