using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ikaru
{
	/// <summary>
	/// 変数の一覧を編集するコントロール。1行に変数名と変数値を1組ずつ表示する。
	/// </summary>
	/// <remarks>
	/// 最後の行は常に空行で、そこに入力すると次の空行が追加される。行の左端の「x」で行を削除する。
	/// </remarks>
	public class VariableEditor : System.Windows.Forms.UserControl
	{
		public VariableEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 変数の一覧を表示する
		/// </summary>
		/// <param name="variableList">変数の一覧</param>
		public void SetVariableList(List<Variable> variableList)
		{
			this.SuspendLayout();
			while (this.Controls.Count > 0)
			{
				this.Controls[0].Dispose();
			}
			foreach (Variable variable in variableList)
			{
				AddRow(variable.Name, variable.Value);
			}
			AddRow("", "");
			this.ResumeLayout();
		}

		/// <summary>
		/// 表示している行を上から順に新しい変数の一覧として返す(空行も含む)
		/// </summary>
		/// <returns>変数の一覧</returns>
		public List<Variable> GetVariableList()
		{
			List<Variable> variableList = new List<Variable>();
			// Rows dock to the top in reverse order of the collection, so the last control is the
			// top row.
			for (int i = this.Controls.Count - 1; i >= 0; i--)
			{
				Control row = this.Controls[i];
				variableList.Add(new Variable(row.Controls["nameTextBox"].Text.Trim(), row.Controls["valueTextBox"].Text));
			}
			return variableList;
		}

		/// <summary>
		/// 一番下に行を追加する
		/// </summary>
		private void AddRow(string name, string value)
		{
			Panel row = new Panel();
			TextBox valueTextBox = new TextBox();
			TextBox nameTextBox = new TextBox();
			Label removeLabel = new Label();
			// The dialogs' header cells were laid out at 8 x 15 pixels per character of this font
			// and are scaled with it, so the row's cells are widened by the same factor.
			float scale = this.CurrentAutoScaleDimensions.Width / 8F;
			row.SuspendLayout();

			valueTextBox.Dock = DockStyle.Fill;
			valueTextBox.Name = "valueTextBox";
			valueTextBox.TabIndex = 1;
			valueTextBox.Text = value;
			valueTextBox.TextChanged += new EventHandler(this.rowTextBox_TextChanged);

			nameTextBox.Dock = DockStyle.Left;
			nameTextBox.Name = "nameTextBox";
			nameTextBox.TabIndex = 0;
			nameTextBox.Width = (int)(160 * scale);
			nameTextBox.Text = name;
			nameTextBox.TextChanged += new EventHandler(this.rowTextBox_TextChanged);

			// The label and the name box are as wide as the header's left and "変数名" cells, so the
			// boxes line up with the headers above them.
			removeLabel.Dock = DockStyle.Left;
			removeLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			removeLabel.ForeColor = System.Drawing.Color.Red;
			removeLabel.Name = "removeLabel";
			removeLabel.Text = "x";
			removeLabel.Width = (int)(10 * scale);
			removeLabel.Click += new EventHandler(this.removeLabel_Click);

			row.Controls.Add(valueTextBox);
			row.Controls.Add(nameTextBox);
			row.Controls.Add(removeLabel);
			row.Dock = DockStyle.Top;
			row.TabIndex = this.Controls.Count;
			this.Controls.Add(row);
			// Measured once the row takes this control's font.
			row.Height = nameTextBox.PreferredHeight;
			// Index 0 docks last, which puts the new row below the others.
			row.BringToFront();
			row.ResumeLayout();
		}

		/// <summary>
		/// 最後の行に入力されたら、次の空行を追加する
		/// </summary>
		private void rowTextBox_TextChanged(object sender, EventArgs e)
		{
			if (((Control)sender).Parent == this.Controls[0] && ((Control)sender).Text != string.Empty)
			{
				AddRow("", "");
			}
		}

		/// <summary>
		/// 行を削除する。最後の空行を削除したときは空行を追加し直す。
		/// </summary>
		private void removeLabel_Click(object sender, EventArgs e)
		{
			Control row = ((Control)sender).Parent;
			bool lastRow = row == this.Controls[0];
			this.Controls.Remove(row);
			row.Dispose();
			if (lastRow)
			{
				AddRow("", "");
			}
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// VariableEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "VariableEditor";
			this.Size = new System.Drawing.Size(560, 178);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
