namespace Ikaru
{
    partial class SystemSettingDialog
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettingDialog));
            this.contentsVariableNameLabel = new System.Windows.Forms.Label();
            this.contentsVariableNameTextBox = new System.Windows.Forms.TextBox();
            this.bookIndexVariableNameTextBox = new System.Windows.Forms.TextBox();
            this.bookIndexVariableNameLabel = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.variableNameGroupBox = new System.Windows.Forms.GroupBox();
            this.partialIndexVariableNameTextBox = new System.Windows.Forms.TextBox();
            this.partialIndexVariableNameLabel = new System.Windows.Forms.Label();
            this.bookTitleVariableNameTextBox = new System.Windows.Forms.TextBox();
            this.bookTitleVariableNameLabel = new System.Windows.Forms.Label();
            this.pageTitleVariableNameTextBox = new System.Windows.Forms.TextBox();
            this.pageTitleVariableNameLabel = new System.Windows.Forms.Label();
            this.variableNameNoteLabel = new System.Windows.Forms.Label();
            this.pageIndexVariableNameTextBox = new System.Windows.Forms.TextBox();
            this.pageIndexVariableNameLabel = new System.Windows.Forms.Label();
            this.fontSizeGroupBox = new System.Windows.Forms.GroupBox();
            this.fontSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.variableNameGroupBox.SuspendLayout();
            this.fontSizeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // contentsVariableNameLabel
            // 
            this.contentsVariableNameLabel.AutoSize = true;
            this.contentsVariableNameLabel.Location = new System.Drawing.Point(15, 224);
            this.contentsVariableNameLabel.Name = "contentsVariableNameLabel";
            this.contentsVariableNameLabel.Size = new System.Drawing.Size(73, 15);
            this.contentsVariableNameLabel.TabIndex = 5;
            this.contentsVariableNameLabel.Text = "ページ内容";
            // 
            // contentsVariableNameTextBox
            // 
            this.contentsVariableNameTextBox.Location = new System.Drawing.Point(108, 221);
            this.contentsVariableNameTextBox.Name = "contentsVariableNameTextBox";
            this.contentsVariableNameTextBox.Size = new System.Drawing.Size(443, 22);
            this.contentsVariableNameTextBox.TabIndex = 6;
            this.contentsVariableNameTextBox.TextChanged += new System.EventHandler(this.variableNameTextBox_TextChanged);
            // 
            // bookIndexVariableNameTextBox
            // 
            this.bookIndexVariableNameTextBox.Location = new System.Drawing.Point(108, 249);
            this.bookIndexVariableNameTextBox.Name = "bookIndexVariableNameTextBox";
            this.bookIndexVariableNameTextBox.Size = new System.Drawing.Size(443, 22);
            this.bookIndexVariableNameTextBox.TabIndex = 8;
            this.bookIndexVariableNameTextBox.TextChanged += new System.EventHandler(this.variableNameTextBox_TextChanged);
            // 
            // bookIndexVariableNameLabel
            // 
            this.bookIndexVariableNameLabel.AutoSize = true;
            this.bookIndexVariableNameLabel.Location = new System.Drawing.Point(15, 252);
            this.bookIndexVariableNameLabel.Name = "bookIndexVariableNameLabel";
            this.bookIndexVariableNameLabel.Size = new System.Drawing.Size(67, 15);
            this.bookIndexVariableNameLabel.TabIndex = 7;
            this.bookIndexVariableNameLabel.Text = "文書目次";
            // 
            // saveButton
            // 
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(217, 410);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(72, 30);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "登録";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // button4
            // 
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(295, 410);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(72, 30);
            this.button4.TabIndex = 3;
            this.button4.Text = "中止";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // variableNameGroupBox
            // 
            this.variableNameGroupBox.Controls.Add(this.partialIndexVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.partialIndexVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.bookTitleVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.bookTitleVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.pageTitleVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.pageTitleVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.variableNameNoteLabel);
            this.variableNameGroupBox.Controls.Add(this.pageIndexVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.pageIndexVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.contentsVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.contentsVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.bookIndexVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.bookIndexVariableNameLabel);
            this.variableNameGroupBox.Location = new System.Drawing.Point(6, 12);
            this.variableNameGroupBox.Name = "variableNameGroupBox";
            this.variableNameGroupBox.Size = new System.Drawing.Size(572, 341);
            this.variableNameGroupBox.TabIndex = 0;
            this.variableNameGroupBox.TabStop = false;
            this.variableNameGroupBox.Text = "システム変数名規定値";
            // 
            // partialIndexVariableNameTextBox
            // 
            this.partialIndexVariableNameTextBox.Location = new System.Drawing.Point(108, 277);
            this.partialIndexVariableNameTextBox.Name = "partialIndexVariableNameTextBox";
            this.partialIndexVariableNameTextBox.Size = new System.Drawing.Size(443, 22);
            this.partialIndexVariableNameTextBox.TabIndex = 10;
            this.partialIndexVariableNameTextBox.TextChanged += new System.EventHandler(this.variableNameTextBox_TextChanged);
            // 
            // partialIndexVariableNameLabel
            // 
            this.partialIndexVariableNameLabel.AutoSize = true;
            this.partialIndexVariableNameLabel.Location = new System.Drawing.Point(15, 280);
            this.partialIndexVariableNameLabel.Name = "partialIndexVariableNameLabel";
            this.partialIndexVariableNameLabel.Size = new System.Drawing.Size(67, 15);
            this.partialIndexVariableNameLabel.TabIndex = 9;
            this.partialIndexVariableNameLabel.Text = "部分目次";
            // 
            // bookTitleVariableNameTextBox
            // 
            this.bookTitleVariableNameTextBox.Location = new System.Drawing.Point(108, 165);
            this.bookTitleVariableNameTextBox.Name = "bookTitleVariableNameTextBox";
            this.bookTitleVariableNameTextBox.Size = new System.Drawing.Size(443, 22);
            this.bookTitleVariableNameTextBox.TabIndex = 2;
            this.bookTitleVariableNameTextBox.TextChanged += new System.EventHandler(this.variableNameTextBox_TextChanged);
            // 
            // bookTitleVariableNameLabel
            // 
            this.bookTitleVariableNameLabel.AutoSize = true;
            this.bookTitleVariableNameLabel.Location = new System.Drawing.Point(15, 168);
            this.bookTitleVariableNameLabel.Name = "bookTitleVariableNameLabel";
            this.bookTitleVariableNameLabel.Size = new System.Drawing.Size(81, 15);
            this.bookTitleVariableNameLabel.TabIndex = 1;
            this.bookTitleVariableNameLabel.Text = "文書タイトル";
            // 
            // pageTitleVariableNameTextBox
            // 
            this.pageTitleVariableNameTextBox.Location = new System.Drawing.Point(108, 193);
            this.pageTitleVariableNameTextBox.Name = "pageTitleVariableNameTextBox";
            this.pageTitleVariableNameTextBox.Size = new System.Drawing.Size(443, 22);
            this.pageTitleVariableNameTextBox.TabIndex = 4;
            this.pageTitleVariableNameTextBox.TextChanged += new System.EventHandler(this.variableNameTextBox_TextChanged);
            // 
            // pageTitleVariableNameLabel
            // 
            this.pageTitleVariableNameLabel.AutoSize = true;
            this.pageTitleVariableNameLabel.Location = new System.Drawing.Point(15, 196);
            this.pageTitleVariableNameLabel.Name = "pageTitleVariableNameLabel";
            this.pageTitleVariableNameLabel.Size = new System.Drawing.Size(87, 15);
            this.pageTitleVariableNameLabel.TabIndex = 3;
            this.pageTitleVariableNameLabel.Text = "ページタイトル";
            // 
            // variableNameNoteLabel
            // 
            this.variableNameNoteLabel.Font = new System.Drawing.Font("メイリオ", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.variableNameNoteLabel.ForeColor = System.Drawing.Color.RoyalBlue;
            this.variableNameNoteLabel.Location = new System.Drawing.Point(16, 18);
            this.variableNameNoteLabel.Name = "variableNameNoteLabel";
            this.variableNameNoteLabel.Size = new System.Drawing.Size(535, 140);
            this.variableNameNoteLabel.TabIndex = 0;
            this.variableNameNoteLabel.Text = "システム変数はHTML作成時にシステムより値が設定される変数です。\r\nシステム変数を用いて下記の6つの値をHTML上に表示することができます。\r\nシステム変数名は自由に設定することができます。\r\nここで設定するのはシステム変数名の規定値です。\r\n規定値は新しい文書を作成時するときにコピーされ、新しい文書のシステム変数の初期値になります。";
            // 
            // pageIndexVariableNameTextBox
            // 
            this.pageIndexVariableNameTextBox.Location = new System.Drawing.Point(108, 305);
            this.pageIndexVariableNameTextBox.Name = "pageIndexVariableNameTextBox";
            this.pageIndexVariableNameTextBox.Size = new System.Drawing.Size(443, 22);
            this.pageIndexVariableNameTextBox.TabIndex = 12;
            this.pageIndexVariableNameTextBox.TextChanged += new System.EventHandler(this.variableNameTextBox_TextChanged);
            // 
            // pageIndexVariableNameLabel
            // 
            this.pageIndexVariableNameLabel.AutoSize = true;
            this.pageIndexVariableNameLabel.Location = new System.Drawing.Point(15, 308);
            this.pageIndexVariableNameLabel.Name = "pageIndexVariableNameLabel";
            this.pageIndexVariableNameLabel.Size = new System.Drawing.Size(73, 15);
            this.pageIndexVariableNameLabel.TabIndex = 11;
            this.pageIndexVariableNameLabel.Text = "ページ目次";
            // 
            // fontSizeGroupBox
            // 
            this.fontSizeGroupBox.Controls.Add(this.fontSizeNumericUpDown);
            this.fontSizeGroupBox.Location = new System.Drawing.Point(6, 359);
            this.fontSizeGroupBox.Name = "fontSizeGroupBox";
            this.fontSizeGroupBox.Size = new System.Drawing.Size(159, 56);
            this.fontSizeGroupBox.TabIndex = 1;
            this.fontSizeGroupBox.TabStop = false;
            this.fontSizeGroupBox.Text = "フォントサイズ";
            // 
            // fontSizeNumericUpDown
            // 
            this.fontSizeNumericUpDown.DecimalPlaces = 2;
            this.fontSizeNumericUpDown.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.fontSizeNumericUpDown.Location = new System.Drawing.Point(70, 21);
            this.fontSizeNumericUpDown.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.fontSizeNumericUpDown.Minimum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.fontSizeNumericUpDown.Name = "fontSizeNumericUpDown";
            this.fontSizeNumericUpDown.Size = new System.Drawing.Size(64, 22);
            this.fontSizeNumericUpDown.TabIndex = 0;
            this.fontSizeNumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.fontSizeNumericUpDown.Value = new decimal(new int[] {
            1125,
            0,
            0,
            131072});
            this.fontSizeNumericUpDown.ValueChanged += new System.EventHandler(this.variableNameTextBox_TextChanged);
            // 
            // SystemSettingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 446);
            this.Controls.Add(this.fontSizeGroupBox);
            this.Controls.Add(this.variableNameGroupBox);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.saveButton);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemSettingDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "オプション";
            this.Load += new System.EventHandler(this.SystemSettingDialog_Load);
            this.variableNameGroupBox.ResumeLayout(false);
            this.variableNameGroupBox.PerformLayout();
            this.fontSizeGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fontSizeNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label contentsVariableNameLabel;
        private System.Windows.Forms.TextBox contentsVariableNameTextBox;
        private System.Windows.Forms.TextBox bookIndexVariableNameTextBox;
        private System.Windows.Forms.Label bookIndexVariableNameLabel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.GroupBox variableNameGroupBox;
        private System.Windows.Forms.TextBox pageIndexVariableNameTextBox;
        private System.Windows.Forms.Label pageIndexVariableNameLabel;
        private System.Windows.Forms.Label variableNameNoteLabel;
        private System.Windows.Forms.TextBox bookTitleVariableNameTextBox;
        private System.Windows.Forms.Label bookTitleVariableNameLabel;
        private System.Windows.Forms.TextBox pageTitleVariableNameTextBox;
        private System.Windows.Forms.Label pageTitleVariableNameLabel;
        private System.Windows.Forms.GroupBox fontSizeGroupBox;
        private System.Windows.Forms.NumericUpDown fontSizeNumericUpDown;
        private System.Windows.Forms.TextBox partialIndexVariableNameTextBox;
        private System.Windows.Forms.Label partialIndexVariableNameLabel;
    }
}
