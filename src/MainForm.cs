/*
 * Runs the main window of a book editor: it wires the book and page editors to each other, keeps
 * one Book instance that every menu and start-panel command acts on, and routes opening, creating
 * and saving through shared helpers. Every action that would replace the current book first calls
 * SaveModified, which can save through saveFileMenu_Click or cancel the action. After any load or
 * reset, the same sequence runs: bookEditor.SetBook, pageEditor.UpdatePurpose, then SetTitle.
 * SystemSetting supplies font size, the start-page flag and the recent-file list, and is saved
 * when options change and when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Diagnostics;

namespace Ikaru
{
    public partial class MainForm : Form
    {
		/// <summary>
		/// The single book for the form's lifetime; loading and new-file creation refill this same
		/// object rather than replacing it.
		/// </summary>
		private Book book = new Book();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MainForm()
		{
            InitializeComponent();

            // The editor fields are only created by InitializeComponent, so the two editors can be
            // linked to each other only after that call.
            bookEditor.PageEditor = pageEditor;
            pageEditor.BookEditor = bookEditor;
        }

		#region フォームイベント
		/// <summary>
		/// フォームが読み込まれたときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_Load(object sender, EventArgs e)
		{
            // Settings must be loaded first because the font sizes, recent files and start-page
            // flag below are read from them.
            SystemSetting.Load();

            startPanel.Font = new Font(startPanel.Font.OriginalFontName, SystemSetting.FontSize);
            bookEditor.SetFontSize(SystemSetting.FontSize);
            pageEditor.SetFontSize(SystemSetting.FontSize);

            // Builds a default book with one purpose named "Web", selected at index 0, and one
            // page numbered 1, so the editors always have a purpose and a page to show.
            book.Clear();
            book.PurposeList.Clear();
            Purpose purpose = new Purpose();
            purpose.PurposeName = "Web";
            book.PurposeList.Add(purpose);            
            book.SelectedPurposeIndex = 0;
            book.SelectedPurpose = purpose;
            book.PageList.Add(new Page(1));

            bookEditor.SetBook(book);
            pageEditor.UpdatePurpose();
            SetTitle();

            startPanel.SetRecentFiles();
            startPanel.OpenStartPage = SystemSetting.OpenStartPage;
            // The start panel is shown at launch only when the saved setting asks for it;
            // otherwise the editing area stays visible.
            if (SystemSetting.OpenStartPage)
            {
                ShowStartPanel(true);
                startPanel.ShowStartPage();
            }
        }

        /// <summary>
        /// フォームが閉じるときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the user cancels the save prompt, or chooses to save and the save fails or is
            // cancelled, closing is stopped and settings are not written.
            if (!SaveModified())
            {
                e.Cancel = true;
                return;
            }

            // The checkbox state on the start panel is copied back into the settings only when it
            // differs, and the settings are flagged as modified in that case.
            if (startPanel.OpenStartPage != SystemSetting.OpenStartPage)
            {
                SystemSetting.OpenStartPage = startPanel.OpenStartPage;
                SystemSetting.Modified = true;
            }
            SystemSetting.Save();
        }
        #endregion

        #region スタートパネルイベントハンドラ
        private void startPanel_CommandClicked(object sender, EventArgs e)
        {
            // The sender must be a LinkLabel whose Tag holds a command string; the cast fails on
            // anything else.
            LinkLabel linkLabel = (LinkLabel)sender;
            string command = (string)linkLabel.Tag;

            // For "openRecent:" followed by a path, Substring(11) removes the 11-character prefix,
            // so "openRecent:notes.book" opens "notes.book".
            if (command.StartsWith("openRecent:"))
            {
                if (!SaveModified()) return;

                OpenFile(command.Substring(11));
            }
            else
            {
                // The openFile, newFile and openManual commands reuse the menu handlers, which do
                // their own save check; unknown commands do nothing.
                switch (command)
                {
                    case "openFile":
                        openFileMenuItem_Click(sender, e);
                        break;
                    case "newFile":
                        newFileMenuItem_Click(sender, e);
                        break;
                    case "openManual":
                        manualMenuItem_Click(sender, e);
                        break;
                    case "openSample1":
                    case "openSample2":
                        // Opening a bundled sample replaces the current book, so the save prompt
                        // runs first here because OpenFile itself does not ask.
                        if (!SaveModified()) return;

                        if (command == "openSample1")
                        {
                            OpenFile(Path.Combine(Application.StartupPath, @"data\野鳥観察.book"));
                        }
                        else
                        {
                            OpenFile(Path.Combine(Application.StartupPath, @"data\マニュアル.book"));
                        }
                        break;
                    case "closeStart":
                        ShowStartPanel(false);
                        break;
                }
            }
        }
        #endregion

        #region 文書編集コンポーネントのイベントハンドラ
        /// <summary>
        /// 文章が変更されたときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bookEditor_BookModified(object sender, EventArgs e)
        {
            SetTitle();
        }

        #endregion

        #region メニュー
        /// <summary>
		/// 「ファイルを開く」メニューを選択したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void openFileMenuItem_Click(object sender, System.EventArgs e)
        {
            if (!SaveModified()) return;

            OpenFileDialog dlg = new OpenFileDialog();
            if (SystemSetting.RecentFiles.Count > 0)
            {
                // The most recently used file, entry 0, sets the dialog's starting folder and
                // name; with no recent files the dialog uses its own default.
                dlg.FileName = Path.GetFileName(SystemSetting.RecentFiles[0]);
                dlg.InitialDirectory = Path.GetDirectoryName(SystemSetting.RecentFiles[0]);
            }
            dlg.Filter = "文書ファイル(*.book)|*.book";
            dlg.Title = "開くファイルを選択してください";
            dlg.RestoreDirectory = true;
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                OpenFile(dlg.FileName);
            }
        }

        /// <summary>
        /// 最近使用したファイルリストを開くときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openRecentFileMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The submenu is rebuilt on every opening so it matches the current recent-file list;
            // entries whose file no longer exists are skipped.
            openRecentFileMenuItem.DropDownItems.Clear();
            foreach (string fileName in SystemSetting.RecentFiles)
            {
                if (File.Exists(fileName))
                {
                    // Each item shows the file name without its extension and keeps the full path
                    // in Tag for the click handler.
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(Path.GetFileNameWithoutExtension(fileName));
                    menuItem.Tag = fileName;
                    menuItem.Click += new EventHandler(openRecentFileMenuItem_Click);
                    openRecentFileMenuItem.DropDownItems.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// 最近使用したファイルを開く時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openRecentFileMenuItem_Click(object sender, EventArgs e)
        {
            if (!SaveModified()) return;

            OpenFile((string)((ToolStripMenuItem)sender).Tag);
        }


        /// <summary>
        /// 「新規作成」メニューを選択したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void newFileMenuItem_Click(object sender, EventArgs e)
        {
            if (!SaveModified()) return;

            // The book is reset only when the dialog returns OK; the dialog is disposed in either
            // case.
            NewFileDialog dlg = new NewFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                book.Clear();
                book.BookTitle = dlg.BookTitle;
                Purpose purpose = new Purpose();
                purpose.PurposeName = dlg.PurposeName;
                purpose.TemplateName = dlg.TemplateName;
                purpose.OutputFolder = dlg.OutputFolder;
                purpose.Extention = dlg.Extention;
                book.PurposeList.Clear();
                book.PurposeList.Add(purpose);
                book.SelectedPurposeIndex = 0;
                book.SelectedPurpose = purpose;                
                book.FileName = dlg.FileName;
                // PropertyModified marks the new book's properties as changed.
                book.PropertyModified = true;
                book.PageList.Add(new Page(1));

                bookEditor.SetBook(book);
                pageEditor.UpdatePurpose();
                SetTitle();
                ShowStartPanel(false);
            }
            dlg.Dispose();
        }

        /// <summary>
		/// 「ファイルを上書き保存」メニューを選択したときの処理
		/// 「ファイルに名前を付けて保存」メニューを選択したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void saveFileMenu_Click(object sender, EventArgs e)
        {
            // This handler serves overwrite-save, save-as, the page editor's save button and the
            // save prompt; only the save-as item or a book with no file name opens the dialog, so
            // other senders save straight to the current name.
            string fileName = book.FileName;

            if (sender == saveAsFileMenuItem || book.FileName == string.Empty)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                if (book.FileName == string.Empty)
                {
                    dlg.FileName = "新しい文書.book";
                }
                else
                {
                    dlg.FileName = Path.GetFileName(book.FileName);
                    dlg.InitialDirectory = Path.GetDirectoryName(book.FileName);
                }
                dlg.Filter = "文書ファイル(*.book)|*.book";
                dlg.Title = "保存先のファイルを選択してください";
                dlg.RestoreDirectory = true;
                dlg.OverwritePrompt = true;
                dlg.CheckPathExists = true;
                // Cancelling the dialog returns with nothing saved and Modified unchanged, which
                // SaveModified reads as a failed save.
                if (dlg.ShowDialog() != DialogResult.OK) return;

                fileName = dlg.FileName;
            }

            try
            {
                // Both calls sit in the same try, so an exception from either shows a message and
                // leaves Modified and the title as they were.
                bookEditor.GetPageList();
                book.SaveFile(fileName);
                book.Modified = false;
                SetTitle();
                SystemSetting.UpdateRecentFile(fileName);
				noticeMessage.SetVisible(fileName + "に保存しました");				
			}
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
		/// 「終了」メニューを選択したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void exitMenu_Click(object sender, EventArgs e)
        {
            Close();
        }

		/// <summary>
		/// オプションメニューを選択したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void optionMenuItem_Click(object sender, EventArgs e)
		{
            // The old size is kept so the fonts are reapplied only when the dialog actually
            // changed it.
            float oldFontSize = SystemSetting.FontSize;
            SystemSettingDialog dlg = new SystemSettingDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Settings are written only when the dialog returns OK.
                SystemSetting.Save();
                if (SystemSetting.FontSize != oldFontSize)
                {
                    startPanel.Font = new Font(startPanel.Font.OriginalFontName, SystemSetting.FontSize);
                    bookEditor.SetFontSize(SystemSetting.FontSize);
                    pageEditor.SetFontSize(SystemSetting.FontSize);
                }
            }
        }

        private void openLocalFolderMenuItem_Click(object sender, EventArgs e)
        {
            // The folder is opened only when the selected purpose has a non-empty output folder
            // that exists.
            if(book.SelectedPurpose.OutputFolder != string.Empty && Directory.Exists(book.SelectedPurpose.OutputFolder))
            {
                Process.Start(book.SelectedPurpose.OutputFolder);
            }
        }

        /// <summary>
        /// スタート画面を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showStartMenuItem_Click(object sender, EventArgs e)
        {
            startPanel.SetRecentFiles();
            ShowStartPanel(true);
            startPanel.ShowStartPage();

        }

        /// <summary>
        /// マニュアルメニューを選択したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void manualMenuItem_Click(object sender, System.EventArgs e)
        {
            // The manual is an HTML file under the application folder, passed to Process.Start as
            // a file URL.
            string indexFile = Path.Combine(Application.StartupPath, @"data\manual\index.html");
            Process.Start("file://" + indexFile);
        }

		/// <summary>
		/// ヘルプ(バージョン情報)メニューを選択したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void aboutMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutDialog dlg = new AboutDialog();
			dlg.ShowDialog();
			dlg.Dispose();
        }
        #endregion

        #region ユーザーメソッド

        /// <summary>
        /// フォームタイトルにファイル名と「保存済み」または「編集中」と付加する
        /// </summary>
        private void SetTitle()
        {
            // For a modified book saved as "notes.book" the title becomes "*notes - イカル"; an
            // unsaved new book without a file name shows "新しい文書 - イカル".
            this.Text = string.Format("{0}{1} - イカル",
                (book.Modified)?"*":"",
                (book.FileName == ""?"新しい文書":Path.GetFileNameWithoutExtension(book.FileName)));
        }

        /// <summary>
        /// スタートページの表示と内容をセットする
        /// スタートページを表示する場合は文書の編集画面は非表示にする
        /// </summary>
        /// <param name="show"></param>
        private void ShowStartPanel(bool show)
        {
            // The start panel and the split container take turns filling the client area: the one
            // shown is docked to fill and the other is hidden.
            if (show)
            {
                splitContainer.Visible = false;
                startPanel.Dock = DockStyle.Fill;
                startPanel.Visible = true;
                startPanel.ShowStartPage();
            }
            else
            {
                startPanel.Visible = false;
                splitContainer.Dock = DockStyle.Fill;
                splitContainer.Visible = true;
            }
        }

        /// <summary>
        /// 指定したファイルを開く
        /// </summary>
        /// <param name="fileName"></param>
        private void OpenFile(string fileName)
        {
            try
            {
                // On success the editors are rebound, the start panel is hidden and the path moves
                // into the recent-file list; any exception is shown in a message box and these
                // steps are skipped.
                book.LoadFile(fileName);
                bookEditor.SetBook(book);
                pageEditor.UpdatePurpose();
                SetTitle();
                ShowStartPanel(false);
                SystemSetting.UpdateRecentFile(fileName);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 編集中のファイルを保存するかどうか確認する
        /// </summary>
        private bool SaveModified()
        {
            // Returns true when the caller may discard the current book: when it is unchanged,
            // when the user answers No, or when Yes leads to a successful save.
            if (!book.Modified) return true;

            DialogResult result = MessageBox.Show("文書の変更を保存しますか？", "保存確認", MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.No)
            {
                return true;
            }
            else if(result == DialogResult.Yes)
            {
                // Passing saveFileMenuItem as sender makes this an overwrite-save, which still
                // opens the dialog when the book has no file name.
                saveFileMenu_Click(saveFileMenuItem, null);
                // A save that fails or is cancelled leaves Modified true, so the caller is told to
                // stop.
                return !book.Modified;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
