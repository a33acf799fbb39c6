/*
 * Shows a tool window that collects search text, replace text, options and a range, and hands the
 * actual search to the owning form through four events. Each button handler parses the pattern
 * when regex is on, raises its event, and then moves the typed strings to the top of their history
 * lists. The histories are loaded from SystemSetting each time the window is shown. They are
 * written back on closing only when a click changed them, which the modified field tracks. A user
 * close hides the window instead, so one instance keeps its state across showings.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ikaru
{
    public class SearchReplaceDialog : Form
    {
        // 置換モードで表示する場合はtrueに設定する
        private bool useReplace = false;

        // 検索文字列や置換文字列が変更されたかを示すフラグ
        private bool modified = false;

        /// <summary>
        /// Write-only. Besides showing or hiding the replace controls, it restacks every control
        /// below the search box from a running y offset and sets the client height to the final
        /// offset, so neither mode leaves a gap.
        /// </summary>
        public bool UseReplace
        {
            set
            {
                useReplace = value;
                this.Text = (useReplace == true) ? "置換" : "検索";

                // 置換用のコンポーネントの表示/非表示を切り替える
                replaceStringLabel.Visible = useReplace;
                replaceStringComboBox.Visible = useReplace;
                replaceButton.Visible = useReplace;
                replaceAllButton.Visible = useReplace;

                // Worked trace: in replace mode the replace label lands at 56, the range label at
                // 104, the options at 155, the find buttons at 234, the replace buttons at 268,
                // and the height is 302. In search mode the range label moves up to 56, the
                // options to 107 and the find buttons to 186, with a height of 220.
                int y = 56;

                if (useReplace == true)
                {
                    replaceStringLabel.Top = y;
                    replaceStringComboBox.Top = y + 18;
                    y += 48;
                }

                searchRangeLabel.Top = y;
                searchRangeComboBox.Top = y + 18;
                y += 51;

                searchOptionGroupBox.Top = y;
                y += 79;

                previousButton.Top = y;
                nextButton.Top = y;
                y += 34;

                if (useReplace == true)
                {
                    replaceButton.Top = y;
                    replaceAllButton.Top = y;
                    y += 34;
                }

                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, y);
            }
        }

        // 検索用の文字列を取得するプロパティ
        public string SearchString
        {
            get { return searchStringComboBox.Text; }
        }

        // 置換用の文字列を取得するプロパティ
        public string ReplaceString
        {
            get { return replaceStringComboBox.Text; }
        }

        /// <summary>
        /// Index of the chosen range. The designer fills index 0 as the current page and 1 as all
        /// pages of the document, and Shown resets it to 0.
        /// </summary>
        public int SearchRange { get { return searchRangeComboBox.SelectedIndex; } }

        // 大文字と小文字を区別するかを返すプロパティ
        public bool CaseSensitive { get { return caseSensitiveCheckBox.Checked; } }

        // 正規表現を使用するかを返すプロパティ
        public bool UseRegex { get { return useRegexCheckBox.Checked; } }

        // 前を検索ボタンが押されたときに発生するイベント
        public event EventHandler FindPreviousButtonClicked;

        // 次を検索ボタンが押されたときに発生するイベント
        public event EventHandler FindNextButtonClicked;

        // 置換ボタンが押されたときに発生するイベント
        public event EventHandler ReplaceButtonClicked;

        // すべて置換ボタンが押されたときに発生するイベント
        public event EventHandler ReplaceAllButtonClicked;

        public SearchReplaceDialog()
        {
            InitializeComponent();
        }

        // ダイアログが表示されたときの処理
        private void SearchReplaceDialog_Shown(object sender, EventArgs e)
        {
            // オーナフォームを取得します
            Form owner = this.Owner;
            // ダイアログの表示位置をメインフォームの右辺の少し上部に設定します
            this.Location = new System.Drawing.Point(owner.Right - this.Width - 50, owner.Top + 50);

            // 検索文字列のコンボボックスに最近使った検索文字列を表示する
            searchStringComboBox.Items.Clear();
            // The position above is taken from Owner's edges, so the dialog must be shown with an
            // owner set. Clearing first replaces any items left from an earlier showing, and
            // selecting index 0 puts the newest entry in the text box.
            foreach (string s in SystemSetting.SearchStrings)
            {
                searchStringComboBox.Items.Add(s);
            }

            if (searchStringComboBox.Items.Count > 0)
            {
                searchStringComboBox.SelectedIndex = 0;
            }

            // 置換文字列のコンボボックスに最近使った置換文字列を表示する
            replaceStringComboBox.Items.Clear();
            foreach (string s in SystemSetting.ReplaceStrings)
            {
                replaceStringComboBox.Items.Add(s);
            }

            if (replaceStringComboBox.Items.Count > 0)
            {
                replaceStringComboBox.SelectedIndex = 0;
            }

            searchRangeComboBox.SelectedIndex = 0;
            // Cleared last because filling the boxes above is not a user change. Only
            // UpdateSearchList sets it again.
            modified = false;
        }

        // ダイアログが閉じられるときに呼ばれるメソッド
        private void SearchReplaceDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ユーザが閉じるボタンを押したら閉じないようにして非表示にする
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form and its controls alive so the same instance can be
                // shown again. Other close reasons, such as the owner closing, let it close.
                this.Visible = false;
                e.Cancel = true;
            }

            // 検索文字列や置換文字列が変更されていたらシステム設定に保存する
            if (modified == true)
            {
                // コンボボックスの検索文字列をシステム設定クラスにコピーする        
                SystemSetting.SearchStrings.Clear();
                // This copy runs for every close reason, including the hidden case above. It
                // replaces the stored lists wholesale in combo-box order, newest first, and
                // SystemSetting.Modified then marks the settings as changed.
                for (int i = 0; i < searchStringComboBox.Items.Count; i++)
                {
                    SystemSetting.SearchStrings.Add(searchStringComboBox.Items[i].ToString());
                }

                // コンボボックスの置換文字列をシステム設定クラスにコピーする
                SystemSetting.ReplaceStrings.Clear();
                for (int i = 0; i < replaceStringComboBox.Items.Count; i++)
                {
                    SystemSetting.ReplaceStrings.Add(replaceStringComboBox.Items[i].ToString());
                }

                SystemSetting.Modified = true;
            }
        }

        /// <summary>
        /// Also called directly from UpdateSearchList. The designer starts all four buttons
        /// disabled, and they stay so until search text is typed. The replace buttons are toggled
        /// even while hidden.
        /// </summary>
        private void searchStringComboBox_TextChanged(object sender, EventArgs e)
        {
            // 検索文字列の入力がされている場合だけボタンをクリックできるようにする
            bool enabled = (searchStringComboBox.Text.Length > 0);

            previousButton.Enabled = enabled;
            nextButton.Enabled = enabled;
            replaceButton.Enabled = enabled;
            replaceAllButton.Enabled = enabled;
        }

        /// <summary>
        /// Order matters: a failed pattern check stops the click before anything is raised,
        /// subscribers read the properties while the boxes still hold the typed text, and only then
        /// is the history updated. The find handlers pass the clicked button as sender, while the
        /// replace handlers pass the dialog.
        /// </summary>
        private void previousButton_Click(object sender, EventArgs e)
        {
            // 正規表現のパターンをチェックする
            if (CheckRegexPattern() == false) return;

            if (FindPreviousButtonClicked != null)
            {
                FindPreviousButtonClicked(sender, e);
            }

            // 検索文字列/置換文字列のコンボボックスを更新する
            UpdateSearchList();
        }

        private void nextButton_Click(object sender, EventArgs e)
        {
            // 正規表現のパターンをチェックする
            if (CheckRegexPattern() == false) return;

            if (FindNextButtonClicked != null)
            {
                FindNextButtonClicked(sender, e);
            }

            // 検索文字列/置換文字列のコンボボックスを更新する
            UpdateSearchList();
        }

        private void replaceButton_Click(object sender, EventArgs e)
        {
            // 正規表現のパターンをチェックする
            if (CheckRegexPattern() == false) return;

            if (ReplaceButtonClicked != null)
            {
                ReplaceButtonClicked(this, e);
            }

            // 検索文字列/置換文字列のコンボボックスを更新する
            UpdateSearchList();
        }

        private void replaceAllButton_Click(object sender, EventArgs e)
        {
            // 正規表現のパターンをチェックする
            if (CheckRegexPattern() == false) return;

            if (ReplaceAllButtonClicked != null)
            {
                ReplaceAllButtonClicked(this, e);
            }

            // 検索文字列/置換文字列のコンボボックスを更新する
            UpdateSearchList();
        }

        private bool CheckRegexPattern()
        {
            if (useRegexCheckBox.Checked == true)
            {
                try
                {
                    // The match result is discarded; building the regex from the box text throws
                    // on an invalid pattern, and the exception message is shown after a fixed
                    // prefix. With regex off, any text passes.
                    Regex.Match("vallanex", searchStringComboBox.Text);
                }
                catch (Exception ex)
                {
                    ApplicationMessage.ShowErrorMessage("検索する文字列で正規表現の" + ex.Message);
                    return false;
                }
            }

            return true;
        }

        // 検索文字列/置換文字列のコンボボックスを更新するメソッド
        private void UpdateSearchList()
        {
            // 検索文字列のコンボボックスを更新する
            if ((searchStringComboBox.Items.Count == 0) ||
                (searchStringComboBox.Text != searchStringComboBox.Items[0].ToString()))
            {
                // コンボボックスに入力された検索文字列を保存する
                string searchString = searchStringComboBox.Text;

                // コンボボックスに同じ文字列がすでにあったら削除する      
                for (int i = 1; i < searchStringComboBox.Items.Count; i++)
                {
                    // Scanning starts at 1 because item 0 is already known to differ, and at most
                    // one earlier copy is removed. Example: items [a, b, c] with text b removes b
                    // at index 1, and the insert below gives [b, a, c].
                    if (searchString == searchStringComboBox.Items[i].ToString())
                    {
                        searchStringComboBox.Items.RemoveAt(i);
                        break;
                    }
                }

                // 検索文字列をリストの先頭に入れる
                searchStringComboBox.Items.Insert(0, searchString);
                // Caps the history at 20: a new string on a full list makes 21 items, and the
                // oldest, last item is dropped.
                if (searchStringComboBox.Items.Count > 20)
                {
                    searchStringComboBox.Items.RemoveAt(searchStringComboBox.Items.Count - 1);
                }

                // Reselecting item 0 keeps the entered text in the box. Mono fires no TextChanged
                // for it after clearing the box in RemoveAt, so the buttons are updated here.
                searchStringComboBox.SelectedIndex = 0;
                searchStringComboBox_TextChanged(this, EventArgs.Empty);

                // 修正フラグを有効にする
                this.modified = true;
            }

            // 置換文字列のコンボボックスを更新する
            if ((replaceStringComboBox.Items.Count == 0) ||
                (replaceStringComboBox.Text != replaceStringComboBox.Items[0].ToString()))
            {
                // コンボボックスに入力された置換文字列を保存する
                string replaceString = replaceStringComboBox.Text;

                // コンボボックスに同じ文字列がすでにあったら削除する      
                for (int i = 1; i < replaceStringComboBox.Items.Count; i++)
                {
                    // Same newest-first update and cap of 20 as the search list. No button state
                    // depends on the replace text, so no handler is called afterwards.
                    if (replaceString == replaceStringComboBox.Items[i].ToString())
                    {
                        replaceStringComboBox.Items.RemoveAt(i);
                        break;
                    }
                }

                // 置換文字列をリストの先頭に入れる
                replaceStringComboBox.Items.Insert(0, replaceString);
                if (replaceStringComboBox.Items.Count > 20)
                {
                    replaceStringComboBox.Items.RemoveAt(replaceStringComboBox.Items.Count - 1);
                }

                replaceStringComboBox.SelectedIndex = 0;

                // 修正フラグを有効にする
                this.modified = true;
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when called with disposing true; the base Form releases
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The positions set here match replace mode, and UseReplace recomputes the tops of the
        /// lower controls when assigned. The range box is a drop-down list, so the user can only
        /// pick one of its two items.
        /// </summary>
        private void InitializeComponent()
        {
            this.searchStringLabel = new System.Windows.Forms.Label();
            this.searchStringComboBox = new System.Windows.Forms.ComboBox();
            this.replaceStringComboBox = new System.Windows.Forms.ComboBox();
            this.replaceStringLabel = new System.Windows.Forms.Label();
            this.searchOptionGroupBox = new System.Windows.Forms.GroupBox();
            this.useRegexCheckBox = new System.Windows.Forms.CheckBox();
            this.caseSensitiveCheckBox = new System.Windows.Forms.CheckBox();
            this.previousButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.replaceButton = new System.Windows.Forms.Button();
            this.replaceAllButton = new System.Windows.Forms.Button();
            this.searchRangeComboBox = new System.Windows.Forms.ComboBox();
            this.searchRangeLabel = new System.Windows.Forms.Label();
            this.searchOptionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchStringLabel
            // 
            this.searchStringLabel.AutoSize = true;
            this.searchStringLabel.Location = new System.Drawing.Point(12, 8);
            this.searchStringLabel.Name = "searchStringLabel";
            this.searchStringLabel.Size = new System.Drawing.Size(132, 15);
            this.searchStringLabel.TabIndex = 0;
            this.searchStringLabel.Text = "検索する文字列(&N):";
            // 
            // searchStringComboBox
            // 
            this.searchStringComboBox.FormattingEnabled = true;
            this.searchStringComboBox.Location = new System.Drawing.Point(12, 26);
            this.searchStringComboBox.Name = "searchStringComboBox";
            this.searchStringComboBox.Size = new System.Drawing.Size(302, 23);
            this.searchStringComboBox.TabIndex = 1;
            this.searchStringComboBox.TextChanged += new System.EventHandler(this.searchStringComboBox_TextChanged);
            // 
            // replaceStringComboBox
            // 
            this.replaceStringComboBox.FormattingEnabled = true;
            this.replaceStringComboBox.Location = new System.Drawing.Point(12, 74);
            this.replaceStringComboBox.Name = "replaceStringComboBox";
            this.replaceStringComboBox.Size = new System.Drawing.Size(302, 23);
            this.replaceStringComboBox.TabIndex = 3;
            // 
            // replaceStringLabel
            // 
            this.replaceStringLabel.AutoSize = true;
            this.replaceStringLabel.Location = new System.Drawing.Point(12, 56);
            this.replaceStringLabel.Name = "replaceStringLabel";
            this.replaceStringLabel.Size = new System.Drawing.Size(135, 15);
            this.replaceStringLabel.TabIndex = 2;
            this.replaceStringLabel.Text = "置換後の文字列(&H):";
            // 
            // searchOptionGroupBox
            // 
            this.searchOptionGroupBox.Controls.Add(this.useRegexCheckBox);
            this.searchOptionGroupBox.Controls.Add(this.caseSensitiveCheckBox);
            this.searchOptionGroupBox.Location = new System.Drawing.Point(12, 155);
            this.searchOptionGroupBox.Name = "searchOptionGroupBox";
            this.searchOptionGroupBox.Size = new System.Drawing.Size(302, 73);
            this.searchOptionGroupBox.TabIndex = 6;
            this.searchOptionGroupBox.TabStop = false;
            this.searchOptionGroupBox.Text = "検索オプション(&O)";
            // 
            // useRegexCheckBox
            // 
            this.useRegexCheckBox.AutoSize = true;
            this.useRegexCheckBox.Location = new System.Drawing.Point(6, 46);
            this.useRegexCheckBox.Name = "useRegexCheckBox";
            this.useRegexCheckBox.Size = new System.Drawing.Size(173, 19);
            this.useRegexCheckBox.TabIndex = 1;
            this.useRegexCheckBox.Text = "正規表現を使用する(&E)";
            this.useRegexCheckBox.UseVisualStyleBackColor = true;
            // 
            // caseSensitiveCheckBox
            // 
            this.caseSensitiveCheckBox.AutoSize = true;
            this.caseSensitiveCheckBox.Location = new System.Drawing.Point(6, 21);
            this.caseSensitiveCheckBox.Name = "caseSensitiveCheckBox";
            this.caseSensitiveCheckBox.Size = new System.Drawing.Size(216, 19);
            this.caseSensitiveCheckBox.TabIndex = 0;
            this.caseSensitiveCheckBox.Text = "大文字と小文字を区別する(&C)";
            this.caseSensitiveCheckBox.UseVisualStyleBackColor = true;
            // 
            // previousButton
            // 
            this.previousButton.Enabled = false;
            this.previousButton.Location = new System.Drawing.Point(18, 234);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(142, 28);
            this.previousButton.TabIndex = 7;
            this.previousButton.Text = "前を検索(&P)";
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new System.EventHandler(this.previousButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Enabled = false;
            this.nextButton.Location = new System.Drawing.Point(166, 234);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(142, 28);
            this.nextButton.TabIndex = 8;
            this.nextButton.Text = "次を検索(&F)";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // replaceButton
            // 
            this.replaceButton.Enabled = false;
            this.replaceButton.Location = new System.Drawing.Point(18, 268);
            this.replaceButton.Name = "replaceButton";
            this.replaceButton.Size = new System.Drawing.Size(142, 28);
            this.replaceButton.TabIndex = 9;
            this.replaceButton.Text = "置換(&R)";
            this.replaceButton.UseVisualStyleBackColor = true;
            this.replaceButton.Click += new System.EventHandler(this.replaceButton_Click);
            // 
            // replaceAllButton
            // 
            this.replaceAllButton.Enabled = false;
            this.replaceAllButton.Location = new System.Drawing.Point(166, 268);
            this.replaceAllButton.Name = "replaceAllButton";
            this.replaceAllButton.Size = new System.Drawing.Size(142, 28);
            this.replaceAllButton.TabIndex = 10;
            this.replaceAllButton.Text = "全て置換(&A)";
            this.replaceAllButton.UseVisualStyleBackColor = true;
            this.replaceAllButton.Click += new System.EventHandler(this.replaceAllButton_Click);
            // 
            // searchRangeComboBox
            // 
            this.searchRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchRangeComboBox.FormattingEnabled = true;
            this.searchRangeComboBox.Items.AddRange(new object[] {
            "現在のページ",
            "文書内の全てのページ"});
            this.searchRangeComboBox.Location = new System.Drawing.Point(12, 122);
            this.searchRangeComboBox.Name = "searchRangeComboBox";
            this.searchRangeComboBox.Size = new System.Drawing.Size(302, 23);
            this.searchRangeComboBox.TabIndex = 5;
            // 
            // searchRangeLabel
            // 
            this.searchRangeLabel.AutoSize = true;
            this.searchRangeLabel.Location = new System.Drawing.Point(12, 104);
            this.searchRangeLabel.Name = "searchRangeLabel";
            this.searchRangeLabel.Size = new System.Drawing.Size(88, 15);
            this.searchRangeLabel.TabIndex = 4;
            this.searchRangeLabel.Text = "検索対象(&L):";
            // 
            // SearchReplaceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 303);
            this.Controls.Add(this.searchRangeComboBox);
            this.Controls.Add(this.searchRangeLabel);
            this.Controls.Add(this.replaceAllButton);
            this.Controls.Add(this.replaceButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.previousButton);
            this.Controls.Add(this.searchOptionGroupBox);
            this.Controls.Add(this.replaceStringComboBox);
            this.Controls.Add(this.replaceStringLabel);
            this.Controls.Add(this.searchStringComboBox);
            this.Controls.Add(this.searchStringLabel);
            this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SearchReplaceDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "検索と置換";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchReplaceDialog_FormClosing);
            this.Shown += new System.EventHandler(this.SearchReplaceDialog_Shown);
            this.searchOptionGroupBox.ResumeLayout(false);
            this.searchOptionGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// UseReplace moves and hides several of these controls, and the public properties read
        /// their values directly.
        /// </summary>
        private System.Windows.Forms.Label searchStringLabel;
        private System.Windows.Forms.ComboBox searchStringComboBox;
        private System.Windows.Forms.ComboBox replaceStringComboBox;
        private System.Windows.Forms.Label replaceStringLabel;
        private System.Windows.Forms.GroupBox searchOptionGroupBox;
        private System.Windows.Forms.CheckBox useRegexCheckBox;
        private System.Windows.Forms.CheckBox caseSensitiveCheckBox;
        private System.Windows.Forms.Button previousButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button replaceButton;
        private System.Windows.Forms.Button replaceAllButton;
        private System.Windows.Forms.ComboBox searchRangeComboBox;
        private System.Windows.Forms.Label searchRangeLabel;
    }
}
