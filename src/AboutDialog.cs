/*
 * Shows a fixed-size about box: the constructor builds the controls, then fills the product label
 * from the assembly's product attribute (or the assembly's simple name if there is none) and the
 * version label from the assembly version. The one OK button is both the accept and the cancel
 * button, so Enter and Esc both close the box with OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Ikaru
{
	/// <summary>
	/// プログラムの名前とバージョンをアセンブリから読んで表示する
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label productLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Button okButton;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AboutDialog()
		{
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();

			// The entry assembly may be another program (a host or a test runner), so the
			// attributes are read from the assembly that holds this class.
			Assembly assembly = typeof(AboutDialog).Assembly;
			AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
			this.productLabel.Text = (product != null ? product.Product : assembly.GetName().Name);
			this.versionLabel.Text = "バージョン " + assembly.GetName().Version.ToString();
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
		/// Creates the labels the constructor then writes to, so it must run before they are used
		/// or the label fields are still null.
		/// </summary>
		private void InitializeComponent()
		{
			this.productLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// productLabel
			// 
			this.productLabel.AutoSize = true;
			this.productLabel.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.productLabel.Location = new System.Drawing.Point(24, 24);
			this.productLabel.Name = "productLabel";
			this.productLabel.Size = new System.Drawing.Size(60, 19);
			this.productLabel.TabIndex = 0;
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new System.Drawing.Point(26, 60);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(60, 15);
			this.versionLabel.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(202, 98);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(88, 28);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			// 
			// AboutDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(304, 140);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.productLabel);
			this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バージョン情報";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
