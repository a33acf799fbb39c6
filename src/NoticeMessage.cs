/*
 * Shows a short white-text notice and hides it when the timer's 3000 ms interval ends. SetVisible
 * restarts the timer, so a new message within that time gets its own full three seconds; the tick
 * stops the timer, so it fires once per message.
 */
using System;
using System.Windows.Forms;

namespace Ikaru
{
	/// <summary>
	/// 保存などの結果を画面の隅に数秒間だけ表示する通知
	/// </summary>
	public class NoticeMessage : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.Timer hideTimer;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public NoticeMessage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// メッセージを表示し、数秒後に隠す。表示中に呼ばれたときは新しいメッセージで表示時間を数え直す。
		/// </summary>
		public void SetVisible(string message)
		{
			this.hideTimer.Stop();
			this.messageLabel.Text = message;
			this.Visible = true;
			// Raises the notice above sibling controls so it is not drawn beneath them.
			this.BringToFront();
			this.hideTimer.Start();
		}

		private void hideTimer_Tick(object sender, EventArgs e)
		{
			this.hideTimer.Stop();
			this.Visible = false;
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.messageLabel = new System.Windows.Forms.Label();
			this.hideTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// messageLabel
			// 
			this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.messageLabel.ForeColor = System.Drawing.Color.White;
			this.messageLabel.Location = new System.Drawing.Point(0, 0);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Padding = new System.Windows.Forms.Padding(4);
			this.messageLabel.Size = new System.Drawing.Size(202, 75);
			this.messageLabel.TabIndex = 0;
			this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// hideTimer
			// 
			this.hideTimer.Interval = 3000;
			this.hideTimer.Tick += new System.EventHandler(this.hideTimer_Tick);
			// 
			// NoticeMessage
			// 
			this.Controls.Add(this.messageLabel);
			this.Name = "NoticeMessage";
			this.Size = new System.Drawing.Size(202, 75);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
