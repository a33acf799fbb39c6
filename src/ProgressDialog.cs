/*
 * Shows a modeless progress window for work the caller runs on the window's own thread. The caller
 * calls Start, then sets Value as the work goes on. Each set pumps pending messages so the window
 * repaints and a cancel click is handled, and the caller polls CancelButtonClicked to stop.
 * WaitClose then turns the cancel button into a close button and blocks until the user closes the
 * window.
 */
using System;
using System.Windows.Forms;

namespace Ikaru
{
    /// <summary>
    /// 処理の進み具合を表示します。Start で表示し、Value を進めるごとに中止ボタンの操作を受け付けます。
    /// </summary>
    public class ProgressDialog : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label upperMessageLabel;
        private ProgressBar progressBar;
        private Button cancelButton;
        /// <summary>
        /// Set by the cancel button and never reset, so the caller can check it after any number of
        /// Value updates.
        /// </summary>
        private bool cancelButtonClicked;
        /// <summary>
        /// WaitClose の後は、中止ボタンが閉じるボタンになります。
        /// </summary>
        private bool waitClose;

        public ProgressDialog(string title, int minimum, int maximum)
        {
            InitializeComponent();
            this.Text = title;
            this.progressBar.Minimum = minimum;
            this.progressBar.Maximum = maximum;
            // Later Value assignments must stay within minimum..maximum, or ProgressBar throws
            // ArgumentOutOfRangeException.
            this.progressBar.Value = minimum;
            this.upperMessageLabel.Text = "";
        }

        public string UpperMessage
        {
            set { this.upperMessageLabel.Text = value; }
        }

        public bool CancelButtonEnabled
        {
            set { this.cancelButton.Enabled = value; }
        }

        public int Value
        {
            get { return this.progressBar.Value; }
            set
            {
                this.progressBar.Value = value;
                // 中止ボタンのクリックをここで処理させます。
                Application.DoEvents();
            }
        }

        public bool CancelButtonClicked
        {
            get { return cancelButtonClicked; }
        }

        /// <summary>処理を止めずに表示します。</summary>
        public void Start()
        {
            this.Show();
            Application.DoEvents();
        }

        /// <summary>中止ボタンを閉じるボタンに変え、利用者が閉じるまで待ちます。</summary>
        public void WaitClose()
        {
            waitClose = true;
            this.cancelButton.Text = "閉じる";
            this.cancelButton.Enabled = true;
            // Ends once Close hides the window, through the close button or the title bar; the 10
            // ms sleep keeps the loop from spinning at full speed.
            while (this.Visible)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (waitClose)
            {
                this.Close();
            }
            else
            {
                cancelButtonClicked = true;
                // Disabling the button stops repeat clicks while the caller finishes its current
                // step.
                this.cancelButton.Enabled = false;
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

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.upperMessageLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // upperMessageLabel
            // 
            this.upperMessageLabel.Location = new System.Drawing.Point(13, 9);
            this.upperMessageLabel.Name = "upperMessageLabel";
            this.upperMessageLabel.Size = new System.Drawing.Size(459, 40);
            this.upperMessageLabel.TabIndex = 0;
            this.upperMessageLabel.Text = "upperMessageLabel";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(14, 52);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(458, 20);
            this.progressBar.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(392, 80);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 30);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "中止";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 120);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.upperMessageLabel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ProgressDialog";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
