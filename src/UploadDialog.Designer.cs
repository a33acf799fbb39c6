namespace Ikaru
{
    partial class UploadDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.messageLabel = new System.Windows.Forms.Label();
            this.createOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.allFilesRadioButton = new System.Windows.Forms.RadioButton();
            this.newFileCheckBox = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.progressLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.messageLabel.ForeColor = System.Drawing.SystemColors.Highlight;
            this.messageLabel.Location = new System.Drawing.Point(13, 9);
            this.messageLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(107, 15);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "messageLabel";
            // 
            // createOnlyRadioButton
            // 
            this.createOnlyRadioButton.AutoSize = true;
            this.createOnlyRadioButton.Location = new System.Drawing.Point(13, 38);
            this.createOnlyRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.createOnlyRadioButton.Name = "createOnlyRadioButton";
            this.createOnlyRadioButton.Size = new System.Drawing.Size(191, 19);
            this.createOnlyRadioButton.TabIndex = 1;
            this.createOnlyRadioButton.TabStop = true;
            this.createOnlyRadioButton.Text = "イカルで生成したファイルのみ";
            this.createOnlyRadioButton.UseVisualStyleBackColor = true;
            // 
            // allFilesRadioButton
            // 
            this.allFilesRadioButton.AutoSize = true;
            this.allFilesRadioButton.Location = new System.Drawing.Point(13, 65);
            this.allFilesRadioButton.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.allFilesRadioButton.Name = "allFilesRadioButton";
            this.allFilesRadioButton.Size = new System.Drawing.Size(266, 19);
            this.allFilesRadioButton.TabIndex = 2;
            this.allFilesRadioButton.TabStop = true;
            this.allFilesRadioButton.Text = "生成先フォルダに含まれるすべてのファイル";
            this.allFilesRadioButton.UseVisualStyleBackColor = true;
            // 
            // newFileCheckBox
            // 
            this.newFileCheckBox.AutoSize = true;
            this.newFileCheckBox.Location = new System.Drawing.Point(13, 92);
            this.newFileCheckBox.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.newFileCheckBox.Name = "newFileCheckBox";
            this.newFileCheckBox.Size = new System.Drawing.Size(284, 19);
            this.newFileCheckBox.TabIndex = 3;
            this.newFileCheckBox.Text = "タイムスタンプの新しいファイルのみアップロード";
            this.newFileCheckBox.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(211, 147);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 30);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "実行";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(297, 147);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 30);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "中止";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(14, 121);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(559, 20);
            this.progressBar.TabIndex = 6;
            // 
            // progressLabel
            // 
            this.progressLabel.Location = new System.Drawing.Point(388, 144);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(188, 19);
            this.progressLabel.TabIndex = 7;
            this.progressLabel.Text = " 9999 / 9999 (upload:9999)";
            this.progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UploadDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(588, 184);
            this.Controls.Add(this.progressLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.newFileCheckBox);
            this.Controls.Add(this.allFilesRadioButton);
            this.Controls.Add(this.createOnlyRadioButton);
            this.Controls.Add(this.messageLabel);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WEBへアップロード";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.RadioButton createOnlyRadioButton;
        private System.Windows.Forms.RadioButton allFilesRadioButton;
        private System.Windows.Forms.CheckBox newFileCheckBox;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label progressLabel;
    }
}
