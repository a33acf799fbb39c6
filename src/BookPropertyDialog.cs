/*
 * Edits a Book's title, its list of purposes, its document variables and its six system variable
 * names in a modal dialog, and writes them back to the Book only when the save button is clicked.
 * On Load each purpose is cloned into its own tab as a PurposeControl, so edits, additions and
 * removals stay in the tabs until saveButton_Click merges them into Book.PurposeList by each
 * clone's Index. Changes to the title, the system variable names and the purpose tabs funnel into
 * requiredItem_ValueChanged, which decides whether saving is allowed. After a save, callers can
 * read RemovePurposeIndexList and AddPurposeCount to learn how the purpose list changed.
 */
namespace Ikaru
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BookPropertyDialog : Form
    {
        /// <summary>
        /// The book being edited; it is only read until save, when its fields are overwritten in
        /// place.
        /// </summary>
        private Book book;
        private int addPurposeCount;
        private IContainer components;

        /// <summary>
        /// Positions removed from the book's original purpose list by the last save, added in
        /// descending order, e.g. [2, 0] when the first and third purposes were removed.
        /// </summary>
        public List<int> RemovePurposeIndexList { get; } = new List<int>();

        /// <summary>
        /// Number of purposes appended to the end of the book's list by the last save; both results
        /// are reset at the start of each save.
        /// </summary>
        public int AddPurposeCount { get { return addPurposeCount; } }

        /// <summary>
        /// Only stores the book; the form is filled from it later, in the Load handler.
        /// </summary>
        public BookPropertyDialog(Book book)
        {
            this.InitializeComponent();
            this.book = book;
        }
        /// <summary>
        /// Rebuilds the tab control from the book: the designer's sample tab is cleared first, then
        /// one tab is added per purpose.
        /// </summary>
        private void BookPropertyDialog_Load(object sender, EventArgs e)
        {
            this.bookTitleTextBox.Text = this.book.BookTitle;
            this.purposeTabControl.TabPages.Clear();
            for (var index = 0; index < this.book.PurposeList.Count; index++)
            {
                var purpose = this.book.PurposeList[index];
                var control = new PurposeControl();
                control.Book = this.book;
                // The clone keeps tab edits off the book, so cancelling leaves it unchanged; Index
                // records the original position that saving matches on.
                control.Purpose = (Purpose)this.book.PurposeList[index].Clone();
                control.Purpose.Index = index;
                control.PurposeNameChanged += new EventHandler(this.purposeControl_PurposeNameChanged);
                control.PurposeRemove += new EventHandler(this.purposeControl_PurposeRemove);
                control.RequiredItemValueChanged += new EventHandler(this.requiredItem_ValueChanged);
                // A lone purpose can't be removed, which keeps at least one tab for
                // addPurposeButton_Click to read from.
                control.CanRemovePurpose = this.book.PurposeList.Count > 1;
                var tabPage = new TabPage();
                tabPage.Text = purpose.PurposeName;
                tabPage.Controls.Add(control);
                control.Dock = DockStyle.Fill;
                this.purposeTabControl.TabPages.Add(tabPage);
            }
            this.variableEditor.SetVariableList(this.book.VariableList);
            this.bookTitleVariableNameTextBox.Text = this.book.BookTitleVariableName;
            this.pageTitleVariableNameTextBox.Text = this.book.PageTitleVariableName;
            this.contentsVariableNameTextBox.Text = this.book.ContentsVariableName;
            this.bookIndexVariableNameTextBox.Text = this.book.BookIndexVariableName;
            this.partialIndexVariableNameTextBox.Text = this.book.PartialIndexVariableName;
            this.pageIndexVariableNameTextBox.Text = this.book.PageIndexVariableName;
        }

        private void addPurposeButton_Click(object sender, EventArgs e)
        {
            var purpose = new Purpose();
            // Index -1 never matches an original position, so saving treats this purpose as new
            // and appends it.
            purpose.Index = -1;
            // Takes the extension from the first tab, which the one-tab minimum keeps present.
            purpose.Extention = ((PurposeControl)this.purposeTabControl.TabPages[0].Controls[0]).Purpose.Extention;
            var control = new PurposeControl();
            control.Book = this.book;
            control.Purpose = purpose;
            control.PurposeNameChanged += new EventHandler(this.purposeControl_PurposeNameChanged);
            control.PurposeRemove += new EventHandler(this.purposeControl_PurposeRemove);
            control.RequiredItemValueChanged += new EventHandler(this.requiredItem_ValueChanged);
            var tabPage = new TabPage("新しい目的");
            tabPage.Controls.Add(control);
            control.Dock = DockStyle.Fill;
            this.purposeTabControl.TabPages.Add(tabPage);
            this.purposeTabControl.SelectedTab = tabPage;
            // With a second tab now present, every tab becomes removable again.
            for (var index = 0; index < this.purposeTabControl.TabPages.Count; index++)
            {
                control = ((PurposeControl)this.purposeTabControl.TabPages[index].Controls[0]);
                control.CanRemovePurpose = this.purposeTabControl.TabPages.Count > 1;
            }
            // The new tab's PurposeControl now counts toward validation, so the save button's
            // state is recomputed.
            this.requiredItem_ValueChanged(sender, e);
        }
        private void purposeControl_PurposeRemove(object sender, EventArgs e)
        {
            foreach (TabPage tabPage in this.purposeTabControl.TabPages)
            {
                // Each tab holds a single PurposeControl as its first control, so the sender
                // identifies its tab.
                if (sender == tabPage.Controls[0])
                {
                    this.purposeTabControl.TabPages.Remove(tabPage);
                    this.requiredItem_ValueChanged(sender, e);
                    // The break is required because the tab collection was just changed inside the
                    // foreach.
                    break;
                }
            }
            // Dropping to one tab makes the last one unremovable.
            for (var index = 0; index < this.purposeTabControl.TabPages.Count; index++)
            {
                ((PurposeControl)this.purposeTabControl.TabPages[index].Controls[0]).CanRemovePurpose = this.purposeTabControl.TabPages.Count > 1;
            }
        }
        private void purposeControl_PurposeNameChanged(object sender, EventArgs e)
        {
            foreach (TabPage tabPage in purposeTabControl.TabPages)
            {
                if (sender == tabPage.Controls[0])
                {
                    var purposeName = ((PurposeControl)sender).Purpose.PurposeName.Trim();
                    // A blank or whitespace-only name falls back to the same caption new tabs get.
                    tabPage.Text = purposeName == string.Empty ? "新しい目的" : purposeName;
                    break;
                }
            }
        }
        /// <summary>
        /// Enables save only when every purpose tab reports its required items filled and the book
        /// title and all six system variable names are non-blank after trimming; the first unfilled
        /// tab disables it at once without checking the text boxes.
        /// </summary>
        private void requiredItem_ValueChanged(object sender, EventArgs e)
        {
            foreach (TabPage tabPage in purposeTabControl.TabPages)
            {
                if (!((PurposeControl)tabPage.Controls[0]).RequiredItemFilled)
                {
                    this.saveButton.Enabled = false;
                    return;
                }
            }
            var bookTitle = bookTitleTextBox.Text.Trim();
            var bookTitleVariableName = bookTitleVariableNameTextBox.Text.Trim();
            var pageTitleVariableName = pageTitleVariableNameTextBox.Text.Trim();
            var contentsVariableName = contentsVariableNameTextBox.Text.Trim();
            var bookIndexVariableName = bookIndexVariableNameTextBox.Text.Trim();
            var partialIndexVariableName = partialIndexVariableNameTextBox.Text.Trim();
            var pageIndexVariableName = pageIndexVariableNameTextBox.Text.Trim();
            this.saveButton.Enabled
                = bookTitle != string.Empty
                && bookTitleVariableName != string.Empty
                && pageTitleVariableName != string.Empty
                && contentsVariableName != string.Empty
                && bookIndexVariableName != string.Empty
                && partialIndexVariableName != string.Empty
                && pageIndexVariableName != string.Empty;
        }
        /// <summary>
        /// Merges the tabs into the book. Because the button's DialogResult is OK, the dialog
        /// closes with OK after this handler returns.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            this.book.BookTitle = bookTitleTextBox.Text.Trim();

            // 目的タブを取得
            this.RemovePurposeIndexList.Clear();
            this.addPurposeCount = 0;
            var purposeList = new List<Purpose>();
            foreach (TabPage tabPage in this.purposeTabControl.TabPages)
            {
                purposeList.Add(((PurposeControl)tabPage.Controls[0]).Purpose);
            }
            // 書籍の目的リストから編集の目的リストに存在しないに目的を削除する
            for (var index = this.book.PurposeList.Count - 1; index >= 0; index--)
            {
                // Walking from the end keeps RemoveAt from shifting positions not yet checked.
                // Example: originals 0,1,2 with 1 removed and one added give tab Indexes [0,2,-1];
                // position 1 is removed, leaving [p0,p2].
                if (purposeList.Find(x => x.Index == index) == null)
                {
                    this.book.PurposeList.RemoveAt(index);
                    this.RemovePurposeIndexList.Add(index);
                }
            }
            // If the selected purpose was removed, no kept purpose matches and selection falls
            // back to position 0.
            var newSelectedPurposeIndex = 0;  // 選択が削除された場合の対応
            // Loaded tabs come first in their old order and added ones after, so the first
            // positions overwrite the kept originals; in the example p0 and p2 land at 0 and 1,
            // and the new purpose is appended with AddPurposeCount 1. A selection of 2 becomes 1.
            for (var index = 0; index < purposeList.Count; index++)
            {
                if (index < this.book.PurposeList.Count)
                {
                    this.book.PurposeList[index] = purposeList[index];
                    if (purposeList[index].Index == this.book.SelectedPurposeIndex)
                    {
                        newSelectedPurposeIndex = index;
                    }
                }
                else
                {
                    this.book.PurposeList.Add(purposeList[index]);
                    this.addPurposeCount += 1;
                }
            }
            // 新しい目的を設定
            this.book.SelectedPurposeIndex = newSelectedPurposeIndex;
            // The list is not empty here, since at least one tab always remains.
            this.book.SelectedPurpose = this.book.PurposeList[this.book.SelectedPurposeIndex];
            // 文書変数を設定
            var variableList = this.variableEditor.GetVariableList();
            this.book.VariableList.Clear();
            foreach (var variable in variableList)
            {
                // Rows with an empty name are dropped; each kept row is copied into a new
                // Variable.
                if (variable.Name != string.Empty)
                {
                    this.book.VariableList.Add(new Variable(variable.Name, variable.Value));
                }
            }
            // システム変数名を設定
            this.book.BookTitleVariableName = this.bookTitleVariableNameTextBox.Text.Trim();
            this.book.PageTitleVariableName = this.pageTitleVariableNameTextBox.Text.Trim();
            this.book.ContentsVariableName = this.contentsVariableNameTextBox.Text.Trim();
            this.book.BookIndexVariableName = this.bookIndexVariableNameTextBox.Text.Trim();
            this.book.PartialIndexVariableName = this.partialIndexVariableNameTextBox.Text.Trim();
            this.book.PageIndexVariableName = this.pageIndexVariableNameTextBox.Text.Trim();

            // Flags the book as changed for code that reads it after the dialog closes.
            this.book.PropertyModified = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; tabPage1 and purposeControl1 are removed when Load clears the tabs, and
        /// saveButton starts disabled until validation passes.
        /// </summary>
        private void InitializeComponent()
        {
            this.bookTitleLabel = new Label();
            this.bookTitleTextBox = new TextBox();
            this.saveButton = new Button();
            this.button4 = new Button();
            this.variableNameGroupBox = new GroupBox();
            this.partialIndexVariableNameTextBox = new TextBox();
            this.partialIndexVariableNameLabel = new Label();
            this.bookTitleVariableNameTextBox = new TextBox();
            this.bookTitleVariableNameLabel = new Label();
            this.pageTitleVariableNameTextBox = new TextBox();
            this.pageTitleVariableNameLabel = new Label();
            this.pageIndexVariableNameTextBox = new TextBox();
            this.pageIndexVariableNameLabel = new Label();
            this.contentsVariableNameTextBox = new TextBox();
            this.contentsVariableNameLabel = new Label();
            this.bookIndexVariableNameTextBox = new TextBox();
            this.bookIndexVariableNameLabel = new Label();
            this.noteLabel = new Label();
            this.purposeTabControl = new TabControl();
            this.tabPage1 = new TabPage();
            this.purposeControl1 = new PurposeControl();
            this.purposeGroupBox = new GroupBox();
            this.addPurposeButton = new Button();
            this.variableGroupBox = new GroupBox();
            this.variablePanel = new Panel();
            this.variableEditor = new VariableEditor();
            this.headerPanel = new Panel();
            this.valueLabel = new Label();
            this.nameLabel = new Label();
            this.leftLabel = new Label();
            this.variableNameGroupBox.SuspendLayout();
            this.purposeTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.purposeGroupBox.SuspendLayout();
            this.variableGroupBox.SuspendLayout();
            this.variablePanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            base.SuspendLayout();
            this.bookTitleLabel.AutoSize = true;
            this.bookTitleLabel.Location = new System.Drawing.Point(14, 15);
            this.bookTitleLabel.Name = "bookTitleLabel";
            this.bookTitleLabel.Size = new System.Drawing.Size(114, 15);
            this.bookTitleLabel.TabIndex = 0;
            this.bookTitleLabel.Text = "文書タイトル名(*)";
            this.bookTitleTextBox.Location = new System.Drawing.Point(139, 12);
            this.bookTitleTextBox.Name = "bookTitleTextBox";
            this.bookTitleTextBox.Size = new System.Drawing.Size(405, 22);
            this.bookTitleTextBox.TabIndex = 1;
            this.bookTitleTextBox.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
            this.saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.saveButton.DialogResult = DialogResult.OK;
            this.saveButton.Enabled = false;
            this.saveButton.Location = new System.Drawing.Point(217, 715);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(72, 30);
            this.saveButton.TabIndex = 5;
            this.saveButton.Text = "登録";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            this.button4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button4.DialogResult = DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(295, 715);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(72, 30);
            this.button4.TabIndex = 6;
            this.button4.Text = "中止";
            this.button4.UseVisualStyleBackColor = true;
            this.variableNameGroupBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.variableNameGroupBox.Controls.Add(this.partialIndexVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.partialIndexVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.bookTitleVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.bookTitleVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.pageTitleVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.pageTitleVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.pageIndexVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.pageIndexVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.contentsVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.contentsVariableNameLabel);
            this.variableNameGroupBox.Controls.Add(this.bookIndexVariableNameTextBox);
            this.variableNameGroupBox.Controls.Add(this.bookIndexVariableNameLabel);
            this.variableNameGroupBox.Location = new System.Drawing.Point(6, 515);
            this.variableNameGroupBox.Name = "variableNameGroupBox";
            this.variableNameGroupBox.Size = new System.Drawing.Size(572, 195);
            this.variableNameGroupBox.TabIndex = 4;
            this.variableNameGroupBox.TabStop = false;
            this.variableNameGroupBox.Text = "システム変数名";
            this.partialIndexVariableNameTextBox.Location = new System.Drawing.Point(133, 133);
            this.partialIndexVariableNameTextBox.Name = "partialIndexVariableNameTextBox";
            this.partialIndexVariableNameTextBox.Size = new System.Drawing.Size(433, 22);
            this.partialIndexVariableNameTextBox.TabIndex = 9;
            this.partialIndexVariableNameTextBox.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
            this.partialIndexVariableNameLabel.AutoSize = true;
            this.partialIndexVariableNameLabel.Location = new System.Drawing.Point(8, 136);
            this.partialIndexVariableNameLabel.Name = "partialIndexVariableNameLabel";
            this.partialIndexVariableNameLabel.Size = new System.Drawing.Size(67, 15);
            this.partialIndexVariableNameLabel.TabIndex = 8;
            this.partialIndexVariableNameLabel.Text = "部分目次";
            this.bookTitleVariableNameTextBox.Location = new System.Drawing.Point(133, 21);
            this.bookTitleVariableNameTextBox.Name = "bookTitleVariableNameTextBox";
            this.bookTitleVariableNameTextBox.Size = new System.Drawing.Size(433, 22);
            this.bookTitleVariableNameTextBox.TabIndex = 1;
            this.bookTitleVariableNameTextBox.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
            this.bookTitleVariableNameLabel.AutoSize = true;
            this.bookTitleVariableNameLabel.Location = new System.Drawing.Point(8, 24);
            this.bookTitleVariableNameLabel.Name = "bookTitleVariableNameLabel";
            this.bookTitleVariableNameLabel.Size = new System.Drawing.Size(99, 15);
            this.bookTitleVariableNameLabel.TabIndex = 0;
            this.bookTitleVariableNameLabel.Text = "文書タイトル(*)";
            this.bookTitleVariableNameLabel.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
            this.pageTitleVariableNameTextBox.Location = new System.Drawing.Point(133, 49);
            this.pageTitleVariableNameTextBox.Name = "pageTitleVariableNameTextBox";
            this.pageTitleVariableNameTextBox.Size = new System.Drawing.Size(433, 22);
            this.pageTitleVariableNameTextBox.TabIndex = 3;
            this.pageTitleVariableNameTextBox.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
            this.pageTitleVariableNameLabel.AutoSize = true;
            this.pageTitleVariableNameLabel.Location = new System.Drawing.Point(8, 52);
            this.pageTitleVariableNameLabel.Name = "pageTitleVariableNameLabel";
            this.pageTitleVariableNameLabel.Size = new System.Drawing.Size(105, 15);
            this.pageTitleVariableNameLabel.TabIndex = 2;
            this.pageTitleVariableNameLabel.Text = "ページタイトル(*)";
            this.pageIndexVariableNameTextBox.Location = new System.Drawing.Point(133, 161);
            this.pageIndexVariableNameTextBox.Name = "pageIndexVariableNameTextBox";
            this.pageIndexVariableNameTextBox.Size = new System.Drawing.Size(433, 22);
            this.pageIndexVariableNameTextBox.TabIndex = 11;
            this.pageIndexVariableNameTextBox.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
            this.pageIndexVariableNameLabel.AutoSize = true;
            this.pageIndexVariableNameLabel.Location = new System.Drawing.Point(8, 164);
            this.pageIndexVariableNameLabel.Name = "pageIndexVariableNameLabel";
            this.pageIndexVariableNameLabel.Size = new System.Drawing.Size(91, 15);
            this.pageIndexVariableNameLabel.TabIndex = 10;
            this.pageIndexVariableNameLabel.Text = "ページ目次(*)";
            this.contentsVariableNameTextBox.Location = new System.Drawing.Point(133, 77);
            this.contentsVariableNameTextBox.Name = "contentsVariableNameTextBox";
            this.contentsVariableNameTextBox.Size = new System.Drawing.Size(433, 22);
            this.contentsVariableNameTextBox.TabIndex = 5;
            this.contentsVariableNameTextBox.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
            this.contentsVariableNameLabel.AutoSize = true;
            this.contentsVariableNameLabel.Location = new System.Drawing.Point(8, 80);
            this.contentsVariableNameLabel.Name = "contentsVariableNameLabel";
            this.contentsVariableNameLabel.Size = new System.Drawing.Size(91, 15);
            this.contentsVariableNameLabel.TabIndex = 4;
            this.contentsVariableNameLabel.Text = "ページ内容(*)";
            this.bookIndexVariableNameTextBox.Location = new System.Drawing.Point(133, 105);
            this.bookIndexVariableNameTextBox.Name = "bookIndexVariableNameTextBox";
            this.bookIndexVariableNameTextBox.Size = new System.Drawing.Size(433, 22);
            this.bookIndexVariableNameTextBox.TabIndex = 7;
            this.bookIndexVariableNameTextBox.TextChanged += new System.EventHandler(this.requiredItem_ValueChanged);
            this.bookIndexVariableNameLabel.AutoSize = true;
            this.bookIndexVariableNameLabel.Location = new System.Drawing.Point(8, 108);
            this.bookIndexVariableNameLabel.Name = "bookIndexVariableNameLabel";
            this.bookIndexVariableNameLabel.Size = new System.Drawing.Size(85, 15);
            this.bookIndexVariableNameLabel.TabIndex = 6;
            this.bookIndexVariableNameLabel.Text = "文書目次(*)";
            this.noteLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.noteLabel.AutoSize = true;
            this.noteLabel.ForeColor = System.Drawing.Color.RoyalBlue;
            this.noteLabel.Location = new System.Drawing.Point(14, 723);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(123, 15);
            this.noteLabel.TabIndex = 7;
            this.noteLabel.Text = "(*)は必須項目です";
            this.purposeTabControl.Controls.Add(this.tabPage1);
            this.purposeTabControl.Dock = DockStyle.Fill;
            this.purposeTabControl.Location = new System.Drawing.Point(3, 18);
            this.purposeTabControl.Name = "purposeTabControl";
            this.purposeTabControl.SelectedIndex = 0;
            this.purposeTabControl.Size = new System.Drawing.Size(566, 214);
            this.purposeTabControl.TabIndex = 0;
            this.tabPage1.Controls.Add(this.purposeControl1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(558, 185);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Web";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.purposeControl1.Dock = DockStyle.Top;
            this.purposeControl1.Font = new System.Drawing.Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.purposeControl1.Location = new System.Drawing.Point(3, 3);
            this.purposeControl1.Margin = new Padding(4);
            this.purposeControl1.Name = "purposeControl1";
            this.purposeControl1.Size = new System.Drawing.Size(552, 183);
            this.purposeControl1.TabIndex = 0;
            this.purposeGroupBox.Controls.Add(this.addPurposeButton);
            this.purposeGroupBox.Controls.Add(this.purposeTabControl);
            this.purposeGroupBox.Location = new System.Drawing.Point(6, 40);
            this.purposeGroupBox.Name = "purposeGroupBox";
            this.purposeGroupBox.Size = new System.Drawing.Size(572, 235);
            this.purposeGroupBox.TabIndex = 2;
            this.purposeGroupBox.TabStop = false;
            this.purposeGroupBox.Text = "文書目的別設定";
            this.addPurposeButton.Font = new System.Drawing.Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.addPurposeButton.ForeColor = SystemColors.MenuHighlight;
            this.addPurposeButton.Location = new System.Drawing.Point(491, 13);
            this.addPurposeButton.Name = "addPurposeButton";
            this.addPurposeButton.Size = new System.Drawing.Size(72, 24);
            this.addPurposeButton.TabIndex = 1;
            this.addPurposeButton.Text = "目的追加";
            this.addPurposeButton.UseVisualStyleBackColor = true;
            this.addPurposeButton.Click += new System.EventHandler(this.addPurposeButton_Click);
            this.variableGroupBox.Controls.Add(this.variablePanel);
            this.variableGroupBox.Location = new System.Drawing.Point(6, 281);
            this.variableGroupBox.Name = "variableGroupBox";
            this.variableGroupBox.Size = new System.Drawing.Size(572, 228);
            this.variableGroupBox.TabIndex = 3;
            this.variableGroupBox.TabStop = false;
            this.variableGroupBox.Text = "文書変数";
            this.variablePanel.Controls.Add(this.variableEditor);
            this.variablePanel.Controls.Add(this.headerPanel);
            this.variablePanel.Location = new System.Drawing.Point(6, 21);
            this.variablePanel.Name = "variablePanel";
            this.variablePanel.Size = new System.Drawing.Size(560, 201);
            this.variablePanel.TabIndex = 3;
            this.variableEditor.AutoScroll = true;
            this.variableEditor.BorderStyle = BorderStyle.FixedSingle;
            this.variableEditor.Dock = DockStyle.Fill;
            this.variableEditor.Location = new System.Drawing.Point(0, 23);
            this.variableEditor.Margin = new Padding(4);
            this.variableEditor.Name = "variableEditor";
            this.variableEditor.Size = new System.Drawing.Size(560, 178);
            this.variableEditor.TabIndex = 0;
            this.headerPanel.Controls.Add(this.valueLabel);
            this.headerPanel.Controls.Add(this.nameLabel);
            this.headerPanel.Controls.Add(this.leftLabel);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Font = new System.Drawing.Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(560, 23);
            this.headerPanel.TabIndex = 3;
            this.valueLabel.BackColor = SystemColors.ControlDarkDark;
            this.valueLabel.BorderStyle = BorderStyle.Fixed3D;
            this.valueLabel.Dock = DockStyle.Fill;
            this.valueLabel.ForeColor = System.Drawing.Color.White;
            this.valueLabel.Location = new System.Drawing.Point(170, 0);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(390, 23);
            this.valueLabel.TabIndex = 1;
            this.valueLabel.Text = " 変数値";
            this.valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.nameLabel.BackColor = SystemColors.ControlDarkDark;
            this.nameLabel.BorderStyle = BorderStyle.Fixed3D;
            this.nameLabel.Dock = DockStyle.Left;
            this.nameLabel.ForeColor = System.Drawing.Color.White;
            this.nameLabel.Location = new System.Drawing.Point(10, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(160, 23);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = " 変数名";
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.leftLabel.BackColor = SystemColors.ControlDarkDark;
            this.leftLabel.BorderStyle = BorderStyle.Fixed3D;
            this.leftLabel.Dock = DockStyle.Left;
            this.leftLabel.ForeColor = System.Drawing.Color.White;
            this.leftLabel.Location = new System.Drawing.Point(0, 0);
            this.leftLabel.Name = "leftLabel";
            this.leftLabel.Size = new System.Drawing.Size(10, 23);
            this.leftLabel.TabIndex = 2;
            this.leftLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            base.AutoScaleDimensions = new SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(584, 749);
            base.Controls.Add(this.variableGroupBox);
            base.Controls.Add(this.purposeGroupBox);
            base.Controls.Add(this.noteLabel);
            base.Controls.Add(this.variableNameGroupBox);
            base.Controls.Add(this.button4);
            base.Controls.Add(this.saveButton);
            base.Controls.Add(this.bookTitleTextBox);
            base.Controls.Add(this.bookTitleLabel);
            base.Font = new System.Drawing.Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Margin = new Padding(4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "BookPropertyDialog";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "文書のプロパティ";
            base.Load += new System.EventHandler(this.BookPropertyDialog_Load);
            this.variableNameGroupBox.ResumeLayout(false);
            this.variableNameGroupBox.PerformLayout();
            this.purposeTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.purposeGroupBox.ResumeLayout(false);
            this.variableGroupBox.ResumeLayout(false);
            this.variablePanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private Label bookTitleLabel;
        private TextBox bookTitleTextBox;
        private Button saveButton;
        private Button button4;
        private GroupBox variableNameGroupBox;
        private TextBox bookTitleVariableNameTextBox;
        private Label bookTitleVariableNameLabel;
        private TextBox pageTitleVariableNameTextBox;
        private Label pageTitleVariableNameLabel;
        private TextBox pageIndexVariableNameTextBox;
        private Label pageIndexVariableNameLabel;
        private TextBox contentsVariableNameTextBox;
        private Label contentsVariableNameLabel;
        private TextBox bookIndexVariableNameTextBox;
        private Label bookIndexVariableNameLabel;
        private Label noteLabel;
        private TextBox partialIndexVariableNameTextBox;
        private Label partialIndexVariableNameLabel;
        /// <summary>
        /// Each tab page holds one PurposeControl at Controls[0]; the handlers cast it without
        /// checks.
        /// </summary>
        private TabControl purposeTabControl;
        private TabPage tabPage1;
        private GroupBox purposeGroupBox;
        private PurposeControl purposeControl1;
        private GroupBox variableGroupBox;
        private Panel variablePanel;
        /// <summary>
        /// Holds the variable rows: filled by SetVariableList on Load and read by GetVariableList
        /// on save.
        /// </summary>
        private VariableEditor variableEditor;
        private Panel headerPanel;
        private Label valueLabel;
        private Label nameLabel;
        private Label leftLabel;
        private Button addPurposeButton;
    }
}
