/*
 * Edits one page of a book as a tree of paragraphs painted on a double-buffered panel, with one
 * RichTextBox laid over the selected paragraph to edit its text, ID or style. RecalcLayout gives
 * each paragraph a Rect in content coordinates, and painting, hit testing and the overlay all
 * subtract scrollPosition from those rects. BeginEdit copies a field into the overlay and EndEdit
 * writes it back, recording the change in the page's UndoManager. Inserts, removals and moves go
 * through InsertParagraph, RemoveParagraph and MoveParagraph so they are recorded too, and each is
 * followed by RecalcLayout. Search and replace walk paragraphs in document order over one page or
 * the whole page tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Ikaru
{
/// <summary>
/// Holds one open page at a time, and OpenPage and ClosePage bracket it; the paragraph commands act
/// on currentParagraph. Paragraph Rect, Parent, Index and sibling links are refreshed by
/// RecalcLayout (through SetParentAndSiblings), so commands that change the tree call it before
/// those values are read again.
/// </summary>
public class PageEditor : UserControl
{
    private const int leftWidth = 0;
    private const int iconWidth = 6;
    /// <summary>
    /// Pixel width of the ID column drawn to the right of every paragraph while showID is on;
    /// layout, painting, hit testing and the overlay position all use it.
    /// </summary>
    private const int idWidth = 120;
    /// <summary>
    /// Pixel width of the style column, placed after the ID column when both are on.
    /// </summary>
    private const int styleWidth = 160;
    /// <summary>
    /// Horizontal step per nesting level: a paragraph at level n starts at x = 6 + n * 24. The add
    /// icons below the last paragraph use the same step.
    /// </summary>
    private const int indentWidth = 24;
    /// <summary>
    /// Inner padding on each side of a paragraph frame. A paragraph's height is its measured text
    /// height plus 2 * margin, and the overlay is inset by it.
    /// </summary>
    private const int margin = 3;
    private const int space = 2;

    /// <summary>
    /// Owning editor. It must be set through the BookEditor setter before any command runs, because
    /// UpdateTitleAndUndoMenu calls into it and the purpose, clipboard and insert commands read its
    /// Book.
    /// </summary>
    private BookEditor bookEditor;
    /// <summary>
    /// Tree node that is open. Its Tag is the Page, or null when the node has no page, a case
    /// OpenPage handles; the title box text is written back to this node.
    /// </summary>
    private TreeNode pageNode;
    /// <summary>
    /// Page taken from pageNode.Tag; while it is null, painting, layout and command updates do
    /// nothing.
    /// </summary>
    private Page page;
    /// <summary>
    /// Selected paragraph, or null. BeginEdit opens the overlay on this paragraph and EndEdit
    /// writes back into it, so code that changes it calls EndEdit first.
    /// </summary>
    private Paragraph currentParagraph;
    /// <summary>
    /// Set by BeginEdit while it fills the overlay, so textBox_TextChanged does not lay out again
    /// for that assignment; titleTextBox_TextChanged also checks it.
    /// </summary>
    private bool eventSuppress = false;
    private bool showID;
    private bool showStyle;
    /// <summary>
    /// Field the overlay is editing: 0 none, 1 paragraph text, 2 ID, 3 style. EndEdit resets it to
    /// 0, and painting uses it to choose background brushes.
    /// </summary>
    private int editKind = 0;
    /// <summary>
    /// Height of one line in the overlay font, measured in RecalcLayout. Scrolling keeps two of
    /// these below a paragraph, and it is the scroll bar's small step.
    /// </summary>
    private int lineHeight;
    /// <summary>
    /// Content y where the last paragraph's subtree ends; the row of add icons is drawn and hit
    /// tested 8 px below it.
    /// </summary>
    private int lastParagraphBottom;
    /// <summary>
    /// Content y shown at the top of editPanel. It is assigned only in vScrollBar_ValueChanged,
    /// after the painted pixels have been shifted, so set vScrollBar.Value instead of writing it.
    /// </summary>
    private int scrollPosition = 0;
    /// <summary>
    /// Same color as the overlay, so the field under edit is painted to match the box on top of it.
    /// </summary>
    private Brush textBackBrush;
    /// <summary>
    /// Title panel fill. OpenPage replaces it with blue when there is no page and with the title
    /// panel color otherwise.
    /// </summary>
    private Brush titleBackBrush;
    /// <summary>
    /// One dialog reused for every search; its buttons are hooked up once in the constructor.
    /// </summary>
    private SearchReplaceDialog searchReplaceDialog;

    private IContainer components;
    private RichTextBox textBox;
    private ContextMenuStrip paragraphMenuStrip;
    private ToolStripMenuItem addChildMenuItem;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripMenuItem moveUpMenuItem;
    private ToolStripMenuItem moveDownMenuItem;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripMenuItem removeParagraphMenuItem;
    private ToolStripMenuItem addbelowMenuItem;
    private DoubleBufferPanel editPanel;
    private ToolStripMenuItem moveLeftMenuItem;
    private ToolStripMenuItem moveRightMenuItem;
    private ContextMenuStrip editMenuStrip;
    private ToolStripMenuItem copyMenuItem;
    private ToolStripMenuItem cutMenuItem;
    private ToolStripMenuItem pasteMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripMenuItem showIDMenuItem;
    private ToolStripMenuItem showStyleMenuItem;
    private ToolStripMenuItem addAboveMenuItem;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem paragraphTypeMenuItem;
    private ToolStripMenuItem autoTypeMenuItem;
    private ToolStripMenuItem ntableTypeMenuItem;
    private ToolStripMenuItem ulistTypeMenuItem;
    private ImageList paragraphImageList;
    private ToolStripMenuItem htableTypeMenuItem;
    private ToolStripMenuItem olistTypeMenuItem;
    private ToolStripMenuItem textUndoMenuItem;
    private ToolStripMenuItem textRedoMenuItem;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripMenuItem rowTypeMenuItem;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripMenuItem insertMenuItem;
    private ToolStripMenuItem insertImageMenuItem;
    private ToolStripMenuItem insertInternalLinkMenuItem;
    private ToolStripMenuItem insertBookIndexMenuItem;
    private ToolStripMenuItem insertPageIndexMenuItem;
    private ToolStripMenuItem paragraphUndoMenuItem;
    private ToolStripMenuItem paragraphRedoMenuItem;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripMenuItem insertPartialIndexMenuItem;
    private ToolStripMenuItem insertVariableMenuItem;
    private ToolStripMenuItem customMenuItem;
    private ToolStripMenuItem encodeMenuItem;
    private ToolStripMenuItem nobrMenuItem;
    private ToolStripMenuItem pretextMenuItem;
    private ToolStripMenuItem moveRightSingleMenuItem;
    private Panel titlePanel;
    private RichTextBox titleTextBox;
    private ToolStripMenuItem hideMenuItem;
    private ToolStripMenuItem divisionMenuItem;
    private ToolStripMenuItem cutParagraphMenuItem;
    private ToolStripMenuItem copyParagraphMenuItem;
    private ToolStripMenuItem pasteParagraphMenuItem;
    private ContextMenuStrip topMenuStrip;
    private ToolStripMenuItem pasteTopParagraphMenuItem;
    private ToolStripButton addAboveButton;
    private ToolStripButton addBelowButton;
    private ToolStripButton addChildButton;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripButton moveUpButton;
    private ToolStripButton moveDownButton;
    private ToolStripButton moveLeftButton;
    private ToolStripButton moveRightButton;
    private ToolStripButton moveRightSingleButton;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripButton removeButton;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripButton showIDButton;
    private ToolStripButton showStyleButton;
    private ToolStripSeparator toolStripSeparator11;
    private ToolStripButton paragraphUndoButton;
    private ToolStripButton paragraphRedoButton;
    private ToolStripButton saveButton;
    private ToolStripDropDownButton purposeDropDownButton;
    private ToolStrip toolStrip;
    private ToolStripLabel purposeLabel;
    private ToolStripMenuItem searchMenuItem;
    private ToolStripSeparator toolStripSeparator12;
    private ToolStripMenuItem replaceMenuItem;
    private ToolStripSeparator toolStripSeparator13;
    private ToolStripButton searchButton;
    private ToolStripButton replaceButton;
    private ToolStripMenuItem dataMenuItem;
    private VScrollBar vScrollBar;
    private ToolStripMenuItem insertExternalLinkMenuItem;
    private ToolStripMenuItem separatorMenuItem;

    /// <summary>
    /// Shifts the panel's painted pixels vertically by cy instead of repainting everything; the
    /// strip that is uncovered is painted by the next Paint.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ScrollWindow")]
    public static extern int ScrollWindow(IntPtr hwnd, int cx, int cy, ref RECT rectScroll, ref RECT rectClip);

    private int infoWidth
    {
        get { return 6 + (this.showID ? PageEditor.idWidth : 0) + (this.showStyle ? PageEditor.styleWidth : 0); }
    }

    private int editAreaWidth
    {
        get { return this.ClientSize.Width - 6 + (this.showID ? PageEditor.idWidth : 0) + (this.showStyle ? PageEditor.styleWidth : 0); }
    }

    /// <summary>
    /// Combined width of the visible side columns, e.g. 120 + 160 = 280 with both on; paragraph
    /// width and the title box width shrink by this amount.
    /// </summary>
    private int optionWidth
    {
        get { return (this.showID ? PageEditor.idWidth : 0) + (this.showStyle ? PageEditor.styleWidth : 0); }
    }

    public BookEditor BookEditor
    {
        set { bookEditor = value; }
    }

    /// <summary>
    /// Raised from saveButton_Click after EndEdit, so text still in the overlay is already in the
    /// paragraph when handlers save.
    /// </summary>
    public event EventHandler SaveButton_Clicked;

    /// <summary>
    /// Designer layout comes first, then runtime settings: the scroll bar takes the system width,
    /// the brushes copy the designer colors, and the search dialog's four buttons are routed to
    /// this control's handlers.
    /// </summary>
    public PageEditor()
    {
        this.InitializeComponent();
        vScrollBar.Width = SystemInformation.VerticalScrollBarWidth;
        this.textBox.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        this.textBackBrush = new SolidBrush(this.textBox.BackColor);
        this.titleBackBrush = new SolidBrush(this.titlePanel.BackColor);
        this.searchReplaceDialog = new SearchReplaceDialog();
        // Find Previous reuses the Find Next handler. It passes this control as sender, which the
        // handler reads as the backward direction.
        this.searchReplaceDialog.FindPreviousButtonClicked += new EventHandler(searchReplaceDialog_FindPreviousButtonClicked);
        this.searchReplaceDialog.FindNextButtonClicked += new EventHandler(searchReplaceDialog_FindNextButtonClicked);
        this.searchReplaceDialog.ReplaceButtonClicked += new EventHandler(searchReplaceDialog_ReplaceButtonClicked);
        this.searchReplaceDialog.ReplaceAllButtonClicked += new EventHandler(searchReplaceDialog_ReplaceAllButtonClicked);
    }

    /// <summary>
    /// The title font becomes 1.2 times the given size (10 gives 12) and keeps its style; the text
    /// font keeps its family but is created without a style. The title panel is resized to one
    /// title line plus margins, then every paragraph is measured again.
    /// </summary>
    public void SetFontSize(float fontSize)
    {
        this.titleTextBox.Font = new Font(this.titleTextBox.Font.OriginalFontName, fontSize * 1.2f, this.titleTextBox.Font.Style);
        this.textBox.Font = new Font(this.textBox.Font.OriginalFontName, fontSize);
        Graphics g = this.titlePanel.CreateGraphics();
        // The 9999 width keeps the single character on one line, so this is the height of one
        // title line.
        this.titlePanel.Height = this.MeasureStringHeight(g, "楓", this.titleTextBox.Font, 9999) + margin * 2;
        this.titleTextBox.Location = new Point(13, 3);
        g.Dispose();
        this.RecalcLayout();
    }

    /// <summary>
    /// Opens the page stored in pageNode.Tag and restores the selection and scroll offset that
    /// ClosePage saved on it. A null Tag shows the title on blue with no paragraphs.
    /// </summary>
    public void OpenPage(TreeNode pageNode)
    {
        this.pageNode = pageNode;
        this.page = (Page)pageNode.Tag;
        this.titleTextBox.Text = pageNode.Text;
        this.currentParagraph = null;
        int scrollPosition = 0;
        if (this.page == null)
        {
            this.titleBackBrush = new SolidBrush(Color.Blue);
            this.titleTextBox.BackColor = Color.Blue;
            this.currentParagraph = null;
            this.CommandEnabled();
        }
        else
        {
            this.titleBackBrush = new SolidBrush(Color.FromArgb(192, 64, 0));
            this.titleTextBox.BackColor = Color.FromArgb(192, 64, 0);
            // Rects must be laid out before the saved paragraph's position can be read below.
            this.RecalcLayout();
            Paragraph p = (this.page.ParagraphList.Count > 0) ? this.page.ParagraphList[0] : null;
            // Walks the paragraphs in document order looking for the saved CurrentParagraph. If it
            // is no longer in the tree, nothing is selected and the view opens at the top.
            while (p != null)
            {
                if (p == this.page.CurrentParagraph)
                {
                    this.currentParagraph = this.page.CurrentParagraph;
                    // Starting from the saved offset, it scrolls down if the paragraph plus two
                    // lines of space runs past the view, then up if its top is hidden, so the top
                    // wins. E.g. view 400, saved 0, top 500, bottom 560, lineHeight 20: bottom 600
                    // gives 200, and top 500 >= 200 keeps 200.
                    int paragraphTop = this.currentParagraph.Rect.Top;
                    int paragraphBottom = this.currentParagraph.Rect.Bottom + this.lineHeight * 2;
                    scrollPosition = this.page.ScrollPosition;
                    if (paragraphBottom > scrollPosition + this.editPanel.ClientSize.Height)
                        scrollPosition = paragraphBottom - this.editPanel.ClientSize.Height;
                    if (paragraphTop >= scrollPosition)
                        break;
                    scrollPosition = paragraphTop;
                    break;
                }
                p = this.FindNextParagraph(this.page, p, false, false);
            }
        }
        // Setting Value runs vScrollBar_ValueChanged, which moves the painted pixels and updates
        // the scrollPosition field.
        this.vScrollBar.Value = scrollPosition;
        this.titlePanel.Invalidate();
        this.editPanel.Invalidate();
        this.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// Commits any open edit, then stores the selection and scroll offset on the page for the next
    /// OpenPage. With no page nothing is saved.
    /// </summary>
    public void ClosePage()
    {
        if (this.page != null)
        {
            this.EndEdit();
            this.page.CurrentParagraph = this.currentParagraph;
            this.page.ScrollPosition = this.scrollPosition;
        }
    }

    /// <summary>
    /// Setting Text fires titleTextBox_TextChanged, which writes the trimmed text back to the node
    /// and refreshes the undo buttons.
    /// </summary>
    public void UpdateTitle()
    {
        this.titleTextBox.Text = this.pageNode.Text;
    }

    /// <summary>
    /// Rebuilds the purpose drop-down from the book. Items are added only when there are two or
    /// more purposes, so with one purpose the button shows its name and opens an empty list. Each
    /// item's Tag is its index, which purposeMenu_Click reads.
    /// </summary>
    public void UpdatePurpose()
    {
        Book book = this.bookEditor.Book;
        this.purposeDropDownButton.Text = book.SelectedPurpose.PurposeName;
        this.purposeDropDownButton.DropDownItems.Clear();
        if (book.PurposeList.Count > 1)
        {
            for (int i = 0; i < book.PurposeList.Count; i++)
            {
                Purpose purpose = book.PurposeList[i];
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Text = purpose.PurposeName;
                menuItem.Tag = i;
                menuItem.Click += new EventHandler(purposeMenu_Click);
                this.purposeDropDownButton.DropDownItems.Add(menuItem);
            }
        }
    }

    /// <summary>
    /// A width change moves where text wraps, so every paragraph height is measured again.
    /// </summary>
    private void editPanel_SizeChanged(object sender, EventArgs e)
    {
        this.titlePanel.Invalidate();
        if (this.textBox.Visible)
        {
            // The layout is computed from the live editor text and not from the stored text. The
            // stored text is put back right after, so EndEdit still sees a difference and records
            // the change for undo. RichTextBox gives lines with \n (Mono's gives back the \r\n it was
            // filled with), while paragraphs store \r\n.
            string oldText = this.currentParagraph.Text;
            this.currentParagraph.Text = this.textBox.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
            this.RecalcLayout();
            this.currentParagraph.Text = oldText;
        }
        else
        {
            this.RecalcLayout();
        }
    }

    /// <summary>
    /// Stores both the index and the Purpose object on the book and updates the button label; the
    /// drop-down items are not rebuilt.
    /// </summary>
    private void purposeMenu_Click(object sender, EventArgs e)
    {
        ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
        Book book = this.bookEditor.Book;
        book.SelectedPurposeIndex = (int)menuItem.Tag;
        book.SelectedPurpose = book.PurposeList[book.SelectedPurposeIndex];
        purposeDropDownButton.Text = book.SelectedPurpose.PurposeName;
    }

    /// <summary>
    /// Keeps the tree node label in step while typing. PageTitle and the undo record are updated
    /// only in titleTextBox_Leave.
    /// </summary>
    private void titleTextBox_TextChanged(object sender, EventArgs e)
    {
        if (this.pageNode == null || this.eventSuppress)
            return;
        this.pageNode.Text = this.titleTextBox.Text.Trim();
        this.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// Moving focus to the title commits the overlay and deselects the paragraph. The old row is
    /// invalidated before currentParagraph is cleared, so its highlight is erased.
    /// </summary>
    private void titleTextBox_Enter(object sender, EventArgs e)
    {
        this.EndEdit();
        this.RedrawParagraph(this.currentParagraph);
        this.currentParagraph = null;
        this.CommandEnabled();
    }

    /// <summary>
    /// On leaving the title, a changed title is stored on the page as a single ModifyPageTitle
    /// bundle, so paragraph undo can restore it. Nothing is recorded when there is no page.
    /// </summary>
    private void titleTextBox_Leave(object sender, EventArgs e)
    {
        this.pageNode.Text = this.titleTextBox.Text.Trim();
        if (this.page != null && this.pageNode.Text != this.page.PageTitle)
        {
            this.page.UndoManager.AddOperation(OperationType.ModifyPageTitle, this.currentParagraph, this.page.PageTitle, this.pageNode.Text, true);
            this.page.PageTitle = this.pageNode.Text;
        }
        this.titleTextBox.SelectionLength = 0;
        this.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// Fills the title strip, sizes the title box to end where the paragraph column ends, and draws
    /// the ID and STYLE headings over the side columns. These line up with editPanel because both
    /// use editPanel.ClientSize.Width minus optionWidth as the column edge.
    /// </summary>
    private void titlePanel_Paint(object sender, PaintEventArgs e)
    {
        e.Graphics.FillRectangle(this.titleBackBrush, new Rectangle(0, 0, titlePanel.ClientSize.Width, this.titlePanel.ClientSize.Height));
        if (this.page == null)
        {
            this.titleTextBox.Width = this.titlePanel.ClientSize.Width - this.titleTextBox.Left * 2;
            return;
        }

        int right = this.editPanel.ClientSize.Width - this.optionWidth;
        this.titleTextBox.Width = right - this.titleTextBox.Left * 2;
        Pen lightPen = SystemPens.ControlLight;
        Pen darkPen = SystemPens.ControlDark;

        if (this.showID)
        {
            // A light and a dark line side by side form the divider before each heading.
            e.Graphics.DrawLine(lightPen, right, 0, right, this.titlePanel.ClientSize.Height);
            e.Graphics.DrawLine(darkPen, right - 1, 0, right - 1, this.titlePanel.ClientSize.Height);
            Rectangle rect = new Rectangle(right, 0, PageEditor.idWidth, titlePanel.ClientSize.Height);
            rect.Inflate(-PageEditor.margin, -PageEditor.margin);
            e.Graphics.DrawString("ID", this.titleTextBox.Font, Brushes.White, rect);
            right += PageEditor.idWidth;
        }

        if (this.showStyle)
        {
            e.Graphics.DrawLine(lightPen, right, 0, right, this.titlePanel.ClientSize.Height);
            e.Graphics.DrawLine(darkPen, right - 1, 0, right - 1, this.titlePanel.ClientSize.Height);
            Rectangle rect = new Rectangle(right, 0, PageEditor.styleWidth, titlePanel.ClientSize.Height);
            rect.Inflate(-PageEditor.margin, -PageEditor.margin);
            e.Graphics.DrawString("STYLE", titleTextBox.Font, Brushes.White, rect);
        }
    }

    /// <summary>
    /// Keyboard entry for paragraph commands; arrow keys arrive here because IsInputKey returns
    /// true for every key. Ctrl and Alt combinations call the same handlers as the menus, and plain
    /// Up and Down only move the selection.
    /// </summary>
    private void PageEditor_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Modifiers == Keys.Control)
        {
            switch (e.KeyCode)
            {
            case Keys.X:
                this.cutParagraphMenuItem_Click(sender, EventArgs.Empty);
                break;
            case Keys.C:
                this.copyParagraphMenuItem_Click(sender, EventArgs.Empty);
                break;
            case Keys.V:
                this.pasteParagraphMenuItem_Click(sender, EventArgs.Empty);
                break;
            case Keys.Right:
                this.moveRightMenuItem_Click(sender, EventArgs.Empty);
                break;
            case Keys.Left:
                this.moveLeftMenuItem_Click(sender, EventArgs.Empty);
                break;
            case Keys.Up:
                this.moveUpMenuItem_Click(sender, EventArgs.Empty);
                break;
            case Keys.Down:
                this.moveDownMenuItem_Click(sender, EventArgs.Empty);
                break;
            case Keys.Z:
                this.paragraphUndoMenuItem_Click(sender, EventArgs.Empty);
                break;
            case Keys.Y:
                this.paragraphRedoMenuItem_Click(sender, EventArgs.Empty);
                break;
            }
        }
        else if (e.Modifiers == Keys.Alt)
        {
            switch (e.KeyCode)
            {
            // Alt+Left outdents like Ctrl+Left; Alt+Right indents without taking the children
            // along.
            case Keys.Left:
                this.moveLeftMenuItem_Click(sender, EventArgs.Empty);
                break;
            case Keys.Right:
                this.moveRightSingleMenuItem_Click(sender, EventArgs.Empty);
                break;
            }
        }
        else
        {
            switch (e.KeyCode)
            {
            case Keys.Up:
            case Keys.Down:
                if (this.currentParagraph == null)
                    break;
                // loop is false, so the selection stops at the first and last paragraph instead of
                // wrapping.
                Paragraph newParagraph = this.FindNextParagraph(this.page, this.currentParagraph, false, e.KeyCode == Keys.Up);
                if (newParagraph != null)
                {
                    // Both the old and the new row are invalidated so the highlight moves.
                    this.RedrawParagraph(this.currentParagraph);
                    this.currentParagraph = newParagraph;
                    this.RedrawParagraph(this.currentParagraph);
                    this.EnsureVisible(this.currentParagraph);
                }
                break;
            }
        }
    }

    /// <summary>
    /// A scroll gesture by the user commits and hides any open edit before the view moves.
    /// </summary>
    private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
    {
        this.EndEdit();
    }

    /// <summary>
    /// y is the pixel shift: going from 100 to 160 gives y = -60, moving the painted content up 60
    /// px. The field is updated after ScrollWindow, and the uncovered strip is painted later with
    /// the new offset.
    /// </summary>
    private void vScrollBar_ValueChanged(object sender, EventArgs e)
    {
        int scrollPosition = this.vScrollBar.Value;
        if (scrollPosition == this.scrollPosition)
            return;
        int y = this.scrollPosition - scrollPosition;
        RECT scrollRect, clipRect;
        scrollRect.left = this.editPanel.ClientRectangle.Left;
        scrollRect.top = this.editPanel.ClientRectangle.Top;
        scrollRect.right = this.editPanel.ClientRectangle.Right;
        scrollRect.bottom = this.editPanel.ClientRectangle.Bottom;
        clipRect.left = this.editPanel.ClientRectangle.Left;
        clipRect.top = this.editPanel.ClientRectangle.Top;
        clipRect.right = this.editPanel.ClientRectangle.Right;
        clipRect.bottom = this.editPanel.ClientRectangle.Bottom;
        ScrollWindow(this.editPanel.Handle, 0, y, ref scrollRect, ref clipRect);
        this.scrollPosition = scrollPosition;
    }

    /// <summary>
    /// Paints every paragraph, re-anchors the overlay to its paragraph's current screen y, and
    /// draws the add icons below the last paragraph.
    /// </summary>
    private void editPanel_Paint(object sender, PaintEventArgs e)
    {
        if (this.page == null)
            return;
        foreach (Paragraph p in this.page.ParagraphList)
            this.DrawParagraph(e, 1, p);

        // Only Y is updated, since the scroll offset may have changed since BeginEdit; X stays
        // where GetTextBoxRect put it.
        if (this.textBox.Visible)
            this.textBox.Location = new Point(this.textBox.Location.X, this.currentParagraph.Rect.Top - this.scrollPosition + PageEditor.margin);

        // One add icon per nesting level along the chain of last children, each indentWidth
        // further right. E.g. a page whose last top-level paragraph has one leaf child gets icons
        // at x 6, 30 and 54, and an empty page gets one at 6. editPanel_MouseDown hit tests the
        // same positions.
        int left = 6;
        int top = this.lastParagraphBottom + 8 - this.scrollPosition;
        if (top <= this.editPanel.ClientSize.Height)
        {
            List<Paragraph> pl = this.page.ParagraphList;
            for (;;)
            {
                this.paragraphImageList.Draw(e.Graphics, left, top, 0);
                if (pl.Count == 0)
                    break;
                pl = pl[pl.Count - 1].ParagraphList;
                left += PageEditor.indentWidth;
            }
        }
    }

    /// <summary>
    /// Handles MouseClick. It commits any edit, takes focus so keys reach PageEditor_KeyDown, then
    /// selects the paragraph under the pointer by y alone, so a click anywhere across the row
    /// selects it.
    /// </summary>
    private void editPanel_MouseDown(object sender, MouseEventArgs e)
    {
        if (this.page == null)
            return;

        this.EndEdit();
        this.Focus();
        this.RedrawParagraph(this.currentParagraph);
        this.currentParagraph = this.FindParagraph(null, e.Location);
        this.RedrawParagraph(this.currentParagraph);
        if (this.currentParagraph != null)
        {
            this.CommandEnabled();
            Rectangle rect = this.currentParagraph.Rect;
            rect.Y -= this.scrollPosition;
            if (e.Button == MouseButtons.Left)
            {
                // hitTest is the editKind to open: 1 inside the paragraph rect, 2 in the ID
                // column, 3 in the style column, and 0 elsewhere, such as the type icon area on
                // the left.
                int hitTest = 0;
                if (rect.Contains(e.Location))
                {
                    hitTest = 1;
                }
                else
                {
                    int x = rect.Right;
                    if (this.showID)
                    {
                        if (e.X >= x && e.X < x + PageEditor.idWidth)
                        {
                            hitTest = 2;
                        }
                        x += PageEditor.idWidth;
                    }
                    if (this.showStyle)
                    {
                        if (e.X >= x && e.X < x + PageEditor.styleWidth)
                        {
                            hitTest = 3;
                        }
                    }
                }
                if (hitTest != 0)
                {
                    // The caret position is taken from the stored text before BeginEdit fills the
                    // box. -1 means the click fell past every character, so the caret goes to the
                    // end.
                    int characterPosition = this.GetCharacterPosition(this.currentParagraph, hitTest, e.Location);
                    this.BeginEdit(hitTest, true);
                    if (characterPosition == -1)
                        characterPosition = this.GetTextBoxText(this.currentParagraph, hitTest).Length;
                    this.textBox.SelectionStart = characterPosition;
                    this.textBox.SelectionLength = 0;
                }
            }
            // Right click shows the paragraph menu on the row just selected.
            if (e.Button == MouseButtons.Right)
                this.paragraphMenuStrip.Show(this.editPanel, e.Location);
        }
        else
        {
            // No paragraph row was hit, so the add icons are tested with the same geometry as
            // editPanel_Paint. parentParagraph tracks the paragraph that owns pl, so the new
            // paragraph is appended to that list.
            int left = 6;
            int top = this.lastParagraphBottom + 8 - this.scrollPosition;
            Paragraph parentParagraph = null;
            List<Paragraph> pl = this.page.ParagraphList;
            for(;;)
            {
                Rectangle rect = new Rectangle(left, top, 16, 16);
                if (rect.Contains(e.Location))
                {
                    this.EndEdit();
                    Paragraph paragraph = new Paragraph();
                    this.InsertParagraph(parentParagraph, pl.Count, paragraph, true);
                    // Layout must run before BeginEdit, since the new paragraph has no Rect until
                    // then.
                    this.RecalcLayout();
                    this.currentParagraph = paragraph;
                    this.BeginEdit(1, true);
                    return;
                }
                if (pl.Count == 0)
                    break;
                left += PageEditor.indentWidth;
                parentParagraph = pl[pl.Count - 1];
                pl = parentParagraph.ParagraphList;
            }
        }
    }

    /// <summary>
    /// Enter is swallowed except when editing paragraph text, so ID and style stay on one line.
    /// </summary>
    private void textBox_KeyDown(object sender, KeyEventArgs e)
    {
        if (this.editKind!=1 && e.KeyData == Keys.Return)
            e.SuppressKeyPress = true;
    }

    /// <summary>
    /// Grows or shrinks the paragraph while typing. The box text is measured at the box width; when
    /// that differs from the paragraph's inner height (Rect height minus 2 * margin), the page is
    /// laid out with the live text as in editPanel_SizeChanged, so following paragraphs move. E.g.
    /// rect height 26 with margin 3 gives 20, and a second line measuring 40 triggers the relayout.
    /// </summary>
    private void textBox_TextChanged(object sender, EventArgs e)
    {
        if (this.editKind == 0 || !this.textBox.Visible || this.eventSuppress)
            return;

        if (this.editKind == 1)
        {
            Graphics g = this.editPanel.CreateGraphics();
            int width = this.textBox.Width;
            int height = this.MeasureStringHeight(g, this.textBox.Text, this.textBox.Font, width);
            g.Dispose();
            if (height != this.currentParagraph.Rect.Height - margin * 2)
            {
                string oldText = this.currentParagraph.Text;
                this.currentParagraph.Text = this.textBox.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
                this.RecalcLayout();
                this.currentParagraph.Text = oldText;
            }
        }

        // Refreshed on each keystroke because the overlay's own CanUndo feeds the undo buttons.
        this.UpdateTitleAndUndoMenu();
    }

    private void searchReplaceDialog_FindPreviousButtonClicked(object sender, EventArgs e)
    {
        this.searchReplaceDialog_FindNextButtonClicked(this, e);
    }
    
    /// <summary>
    /// Searches in three stages and stops at the first match: the rest of the open overlay, then
    /// the other paragraphs of this page, then, unless the range is the page (searchRange 0), other
    /// pages in tree order. A match is shown by opening a text edit on its paragraph and selecting
    /// the matched text.
    /// </summary>
    private void searchReplaceDialog_FindNextButtonClicked(object sender, EventArgs e)
    {
        bool previous = (sender == this);
        string searchString = this.searchReplaceDialog.SearchString;
        int searchRange = this.searchReplaceDialog.SearchRange;
        bool caseSensitive = this.searchReplaceDialog.CaseSensitive;
        bool useRegex = this.searchReplaceDialog.UseRegex;

        if (this.currentParagraph != null && this.textBox.Visible)
        {
            // Forward starts one past the caret, so a match already selected at the caret is
            // skipped; backward starts at the caret and finds a match lying entirely before it.
            int currentIndex = this.textBox.SelectionStart + (previous ? 0 : 1);
            int[] findData = StringSearch(this.textBox.Text, searchString, currentIndex, caseSensitive, useRegex, previous);
            if (findData != null)
            {
                this.textBox.SelectionStart = findData[0];
                this.textBox.SelectionLength = findData[1];
                this.textBox.Focus();
                return;
            }
        }

        Paragraph currentParagraph;
        // Start paragraph: the one after the open overlay, which was already searched; else the
        // selected one; else the page's first. With page range the walk wraps (loop is true) and
        // ends on returning to the start.
        if (this.currentParagraph != null && this.textBox.Visible)
            currentParagraph = this.FindNextParagraph(this.page, this.currentParagraph, (searchRange == 0), previous);
        else if (this.currentParagraph != null)
            currentParagraph = this.currentParagraph;
        else
            currentParagraph = (this.page != null && this.page.ParagraphList.Count > 0) ? this.page.ParagraphList[0] : null;
        Paragraph startParagraph = currentParagraph;

        while (currentParagraph != null)
        {
            // For the paragraph whose overlay is open, the live box text is searched instead of
            // the stored text.
            int[] findData = StringSearch((currentParagraph == this.currentParagraph && this.textBox.Visible) ? this.textBox.Text : currentParagraph.Text,
                searchString, -1, caseSensitive, useRegex, previous);
            if (findData != null)
            {
                this.EndEdit();
                this.currentParagraph = currentParagraph;
                this.BeginEdit(1, true);
                // The search runs again on the box text because positions from the stored text
                // need not match the box, which holds \n where paragraphs store \r\n.
                findData = StringSearch(this.textBox.Text, searchString, -1, caseSensitive, useRegex, previous);
                this.textBox.SelectionStart = findData[0];
                this.textBox.SelectionLength = findData[1];
                this.textBox.Focus();
                return;
            }
            currentParagraph = FindNextParagraph(this.page, currentParagraph, (searchRange == 0), previous);
            // Coming back to the first paragraph examined ends the wrapped walk.
            if (currentParagraph == startParagraph)
                break;
        }

        if (searchRange == 0)
        {
            ApplicationMessage.ShowInformation("指定の検索文字列は見つかりません");
            return;
        }

        // Other pages are visited with FindNextNode wrapping round the tree. Forward starts at a
        // page's first paragraph; backward starts at its last in document order, the deepest last
        // descendant.
        TreeNode pageNode = this.FindNextNode(this.pageNode, true, previous);
        TreeNode startPageNode = pageNode;
        while (pageNode != null)
        {
            Page page = (Page)pageNode.Tag;
            currentParagraph = null;
            if (page.ParagraphList.Count > 0)
            {
                if (!previous)
                    currentParagraph = page.ParagraphList[0];
                else
                {
                    currentParagraph = page.ParagraphList[page.ParagraphList.Count - 1];
                    while (currentParagraph.ParagraphList.Count > 0)
                        currentParagraph = currentParagraph.ParagraphList[currentParagraph.ParagraphList.Count - 1];
                }
            }
            while (currentParagraph != null)
            {
                int[] findData = StringSearch((currentParagraph == this.currentParagraph && this.textBox.Visible) ? this.textBox.Text : currentParagraph.Text,
                    searchString, -1, caseSensitive, useRegex, previous);
                if (findData != null)
                {
                    this.EndEdit();
                    pageNode.TreeView.SelectedNode = pageNode;
                    this.currentParagraph = currentParagraph;
                    this.BeginEdit(1, true);
                    findData = StringSearch(this.textBox.Text, searchString, -1, caseSensitive, useRegex, previous);
                    this.textBox.SelectionStart = findData[0];
                    this.textBox.SelectionLength = findData[1];
                    this.textBox.Focus();
                    return;
                }
                currentParagraph = this.FindNextParagraph(page, currentParagraph, (searchRange == 0), previous);
            }
            pageNode = this.FindNextNode(pageNode, true, previous);
            // Reaching the first node visited again stops the search after one full round of the
            // tree.
            if (pageNode == startPageNode)
                break;
        }

        ApplicationMessage.ShowInformation("指定の検索文字列は見つかりません");
    }

    /// <summary>
    /// Replaces only when the selection is exactly one whole match, found at offset 0 with the
    /// selection's length; an empty or partial selection is left alone. Either way it then moves on
    /// to the next match. replaceString is inserted as typed, also when regex is on.
    /// </summary>
    private void searchReplaceDialog_ReplaceButtonClicked(object sender, EventArgs e)
    {
        if (this.currentParagraph != null && this.textBox.Visible)
        {
            string searchString = this.searchReplaceDialog.SearchString;
            string replaceString = this.searchReplaceDialog.ReplaceString;
            int searchRange = this.searchReplaceDialog.SearchRange;
            bool caseSensitive = this.searchReplaceDialog.CaseSensitive;
            bool useRegex = this.searchReplaceDialog.UseRegex;

            int[] findData = StringSearch(this.textBox.SelectedText, searchString, 0, caseSensitive, useRegex, false);
            if (findData != null && findData[0] == 0 && findData[1] == this.textBox.SelectionLength)
                this.textBox.SelectedText = replaceString;
        }

        this.searchReplaceDialog_FindNextButtonClicked(sender, e);
    }

    /// <summary>
    /// Replaces across the current page (searchRange 0) or every page (1) after a confirmation.
    /// EndEdit runs first so the stored text holds the overlay's last edit. Each page gets one undo
    /// bundle covering all its changed paragraphs, recorded on that page's own UndoManager.
    /// </summary>
    private void searchReplaceDialog_ReplaceAllButtonClicked(object sender, EventArgs e)
    {
        string searchString = this.searchReplaceDialog.SearchString;
        string replaceString = this.searchReplaceDialog.ReplaceString;
        int searchRange = this.searchReplaceDialog.SearchRange;
        bool caseSensitive = this.searchReplaceDialog.CaseSensitive;
        bool useRegex = this.searchReplaceDialog.UseRegex;

        if (searchRange == 0 && this.page == null)
        {
            ApplicationMessage.ShowErrorMessage("ページが選択されていません");
            return;
        }
        if (searchRange == 1 && this.pageNode.TreeView.Nodes[0].Nodes.Count == 0)
        {
            ApplicationMessage.ShowErrorMessage("この文書にはまだページがありません");
            return;
        }

        string message = String.Format("{0}内の全ての文字列「{1}」を「{2}」に置き換えます。いいですか？", (searchRange == 0) ? "ページ" : "文書", searchString, replaceString);
        if (ApplicationMessage.ConfirmExecution(message, MessageBoxButtons.YesNo) != DialogResult.Yes)
            return;

        this.EndEdit();

        int count = 0;
        // Range 1 starts at the first page under the tree's first root node and follows
        // FindNextNode without wrapping until it runs out; range 0 stops after the current page.
        for (TreeNode pageNode = (searchRange == 0) ? this.pageNode : this.pageNode.TreeView.Nodes[0].Nodes[0];
             pageNode != null; pageNode = this.FindNextNode(pageNode, false, false))
        {
            Page page = (Page)pageNode.Tag;
            // newBundle is true only for the first changed paragraph of a page, so later changes
            // on that page join its bundle.
            bool newBundle = true;
            Paragraph currentParagraph = (page.ParagraphList.Count > 0 ? page.ParagraphList[0] : null);
            while (currentParagraph != null)
            {
                // Match positions come from the text as already changed. E.g. 'aa' with search 'a'
                // and replacement 'b': the match at 0 gives 'ba', the search resumes at 1, and the
                // match there gives 'bb', a count of 2.
                string newText = currentParagraph.Text;
                int replaceCount = 0;
                int[] findData = StringSearch(newText, searchString, 0, caseSensitive, useRegex, false);
                while (findData != null)
                {
                    replaceCount++;
                    newText = newText.Substring(0, findData[0]) + replaceString + newText.Substring(findData[0] + findData[1]);
                    // The search resumes after the inserted text, so a replacement that itself
                    // contains the search string is not matched again, and one character further
                    // after an empty match, so it does not match at the same place again.
                    findData = StringSearch(newText, searchString, findData[0] + replaceString.Length + (findData[1] == 0 ? 1 : 0), caseSensitive, useRegex, false);
                }
                if (replaceCount != 0)
                {
                    page.UndoManager.AddOperation(OperationType.ModifyText, currentParagraph, currentParagraph.Text, newText, newBundle);
                    currentParagraph.Text = newText;
                    newBundle = false;
                    count += replaceCount;
                }
                currentParagraph = this.FindNextParagraph(page, currentParagraph, false, false);
            }
            if (searchRange == 0)
                break;
        }

        // Laid out again because replaced text can change paragraph heights.
        this.RecalcLayout();
        this.UpdateTitleAndUndoMenu();
        if (count == 0)
            ApplicationMessage.ShowInformation("指定の検索文字列は見つかりません");
        else
            ApplicationMessage.ShowInformation(String.Format("{0}件置換しました", count));
    }

    private void saveButton_Click(object sender, EventArgs e)
    {
        this.EndEdit();
        if (this.SaveButton_Clicked != null)
            this.SaveButton_Clicked(sender, e);
    }

    /// <summary>
    /// The overlay or the focused title box undoes its own typing first; only when it has nothing
    /// left is a page-level bundle undone. Bundle operations run last to first: a move recorded as
    /// Remove at i then Insert at j is undone by removing at j, then inserting at i.
    /// </summary>
    private void paragraphUndoMenuItem_Click(object sender, EventArgs e)
    {
        if ((this.textBox.Visible && this.textBox.CanUndo) || (this.titleTextBox.Focused && this.titleTextBox.CanUndo))
        {
            this.textUndoMenuItem_Click(sender, e);
            return;
        }
        List<Operation> operationList = this.page.UndoManager.Undo();
        if (operationList == null)
            return;

        this.EndEdit();
        for (int i = operationList.Count - 1; i >= 0; i--)
        {
            Operation operation = operationList[i];
            switch (operation.OperationType)
            {
            case OperationType.InsertParagraph:
                if (operation.ParentParagraph == null)
                    this.page.ParagraphList.RemoveAt(operation.Index);
                else
                    operation.ParentParagraph.ParagraphList.RemoveAt(operation.Index);
                break;
            case OperationType.RemoveParagraph:
                if (operation.ParentParagraph == null)
                    this.page.ParagraphList.Insert(operation.Index, operation.Paragraph);
                else
                    operation.ParentParagraph.ParagraphList.Insert(operation.Index, operation.Paragraph);
                break;
            case OperationType.ModifyType:
                operation.Paragraph.ParagraphType = (ParagraphType)operation.oldData;
                break;
            case OperationType.ModifyID:
                operation.Paragraph.ID = (string)operation.oldData;
                break;
            case OperationType.ModifyStyle:
                operation.Paragraph.Style = (string)operation.oldData;
                break;
            case OperationType.ModifyText:
                operation.Paragraph.Text = (string)operation.oldData;
                break;
            case OperationType.ModifyBookTitle:
                this.bookEditor.Book.BookTitle = (string)operation.oldData;
                break;
            case OperationType.ModifyPageTitle:
                // The text box shows the restored title. Its TextChanged handler passes the title on
                // to the tree node.
                this.page.PageTitle = (string)operation.oldData;
                this.titleTextBox.Text = (string)operation.oldData;
                break;
            }
        }
        // RecalcLayout also rebuilds the Parent and Index links after the lists change.
        this.RecalcLayout();
        this.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// Mirror of undo: box-level redo first, then a page bundle replayed in recorded order.
    /// </summary>
    private void paragraphRedoMenuItem_Click(object sender, EventArgs e)
    {
        if ((this.textBox.Visible && this.textBox.CanRedo) || (this.titleTextBox.Focused && this.titleTextBox.CanRedo))
        {
            this.textRedoMenuItem_Click(sender, e);
            return;
        }
        List<Operation> operationList = this.page.UndoManager.Redo();
        if (operationList == null)
            return;

        this.EndEdit();
        for (int i = 0; i < operationList.Count; i++)
        {
            Operation operation = operationList[i];
            switch (operation.OperationType)
            {
            case OperationType.InsertParagraph:
                if (operation.ParentParagraph == null)
                    this.page.ParagraphList.Insert(operation.Index, operation.Paragraph);
                else
                    operation.ParentParagraph.ParagraphList.Insert(operation.Index, operation.Paragraph);
                break;
            case OperationType.RemoveParagraph:
                if (operation.ParentParagraph == null)
                    this.page.ParagraphList.RemoveAt(operation.Index);
                else
                    operation.ParentParagraph.ParagraphList.RemoveAt(operation.Index);
                break;
            case OperationType.ModifyType:
                operation.Paragraph.ParagraphType = (ParagraphType)operation.newData;
                break;
            case OperationType.ModifyID:
                operation.Paragraph.ID = (string)operation.newData;
                break;
            case OperationType.ModifyStyle:
                operation.Paragraph.Style = (string)operation.newData;
                break;
            case OperationType.ModifyText:
                operation.Paragraph.Text = (string)operation.newData;
                break;
            case OperationType.ModifyBookTitle:
                this.bookEditor.Book.BookTitle = (string)operation.newData;
                break;
            case OperationType.ModifyPageTitle:
                this.page.PageTitle = (string)operation.newData;
                this.titleTextBox.Text = (string)operation.newData;
                break;
            }
        }
        this.RecalcLayout();
        this.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// Inserts a blank sibling at the current index, pushing the current paragraph down, and opens
    /// it for typing. Layout runs before BeginEdit so the new paragraph has a Rect.
    /// </summary>
    private void addAboveMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null)
            return;
        this.EndEdit();
        Paragraph paragraph = new Paragraph();
        this.InsertParagraph(this.currentParagraph.Parent, this.currentParagraph.Index, paragraph, true);
        this.currentParagraph = paragraph;
        this.RecalcLayout();
        this.BeginEdit(1, true);
    }

    /// <summary>
    /// Same as adding above but at index + 1, so the blank paragraph follows the current one among
    /// its siblings.
    /// </summary>
    private void addbelowMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null)
            return;
        this.EndEdit();
        Paragraph paragraph = new Paragraph();
        this.InsertParagraph(this.currentParagraph.Parent, this.currentParagraph.Index + 1, paragraph, true);
        this.currentParagraph = paragraph;
        this.RecalcLayout();
        this.BeginEdit(1, true);
    }

    /// <summary>
    /// Appends a blank paragraph as the last child of the current one and opens it for typing.
    /// </summary>
    private void addChildMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null)
            return;
        this.EndEdit();
        Paragraph paragraph = new Paragraph();
        this.InsertParagraph(this.currentParagraph, this.currentParagraph.ParagraphList.Count, paragraph, true);
        this.currentParagraph = paragraph;
        this.RecalcLayout();
        this.BeginEdit(1, true);
    }

    /// <summary>
    /// Moves up among siblings; a first child instead becomes the last child of its parent's
    /// previous sibling, and a top-level first paragraph does not move. E.g. [P1[a], P2[b, c]] with
    /// b current gives [P1[a, b], P2[c]].
    /// </summary>
    private void moveUpMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null ||
            (this.currentParagraph.PrevSibling == null && (this.currentParagraph.Parent == null || this.currentParagraph.Parent.PrevSibling == null)))
            return;
        this.EndEdit();
        if (this.currentParagraph.Index > 0)
            this.MoveParagraph(this.currentParagraph.Parent, this.currentParagraph.Index - 1, this.currentParagraph, true);
        else
            this.MoveParagraph(this.currentParagraph.Parent.PrevSibling, this.currentParagraph.Parent.PrevSibling.ParagraphList.Count, this.currentParagraph, true);
        this.RecalcLayout();
    }

    /// <summary>
    /// Index + 2 because MoveParagraph counts the target before removal: at index 1, target 3
    /// becomes 2 once the paragraph is removed, swapping it with its next sibling. A last child
    /// becomes the first child of its parent's next sibling.
    /// </summary>
    private void moveDownMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null ||
            (this.currentParagraph.NextSibling == null && (this.currentParagraph.Parent == null || this.currentParagraph.Parent.NextSibling == null)))
            return;
        this.EndEdit();
        List<Paragraph> pl = (this.currentParagraph.Parent == null) ? this.page.ParagraphList : this.currentParagraph.Parent.ParagraphList;
        if (this.currentParagraph.Index < pl.Count - 1)
            this.MoveParagraph(this.currentParagraph.Parent, this.currentParagraph.Index + 2, this.currentParagraph, true);
        else
            this.MoveParagraph(this.currentParagraph.Parent.NextSibling, 0, this.currentParagraph, true);
        this.RecalcLayout();
    }

    /// <summary>
    /// Outdents: the paragraphs after the current one in its parent's list become its last
    /// children, then it is placed right after its parent. E.g. P[A, B, C] with A current gives P,
    /// A[B, C]. All moves share one undo bundle.
    /// </summary>
    private void moveLeftMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null || this.currentParagraph.Parent == null)
            return;
        this.EndEdit();
        Paragraph parentParagraph = this.currentParagraph.Parent;
        int index = this.currentParagraph.Index;
        bool newBundle = true;
        while (parentParagraph.ParagraphList.Count > index + 1)
        {
            Paragraph p = parentParagraph.ParagraphList[index + 1];
            // Index is set by hand because MoveParagraph removes by Index, which RecalcLayout
            // refreshes and which is out of date while the siblings shift down.
            p.Index = index + 1;
            this.MoveParagraph(this.currentParagraph, this.currentParagraph.ParagraphList.Count, p, newBundle);
            newBundle = false;
        }
        this.MoveParagraph(parentParagraph.Parent, parentParagraph.Index + 1, this.currentParagraph, newBundle);
        this.RecalcLayout();
    }

    /// <summary>
    /// Indents: the paragraph with all its children becomes the last child of its previous sibling.
    /// A first sibling cannot be indented.
    /// </summary>
    private void moveRightMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null || this.currentParagraph.Index == 0)
            return;
        this.EndEdit();
        List<Paragraph> pl = (this.currentParagraph.Parent == null) ? this.page.ParagraphList : this.currentParagraph.Parent.ParagraphList;
        Paragraph newParentParagraph = pl[this.currentParagraph.Index - 1];
        this.MoveParagraph(newParentParagraph, newParentParagraph.ParagraphList.Count, this.currentParagraph, true);
        this.RecalcLayout();
    }

    /// <summary>
    /// Indents the paragraph alone: it becomes the previous sibling's last child, then its own
    /// children are moved to follow it as siblings. Moving them last first into the same index
    /// keeps their order and keeps each Index valid, since removing from the end shifts nothing
    /// before it. E.g. X[c1, c2] after P[p1] gives P[p1, X, c1, c2].
    /// </summary>
    private void moveRightSingleMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null || this.currentParagraph.Index == 0)
            return;
        this.EndEdit();
        List<Paragraph> pl = (this.currentParagraph.Parent == null) ? this.page.ParagraphList : this.currentParagraph.Parent.ParagraphList;
        Paragraph newParentParagraph = pl[this.currentParagraph.Index - 1];
        this.MoveParagraph(newParentParagraph, newParentParagraph.ParagraphList.Count, this.currentParagraph, true);
        int index =  newParentParagraph.ParagraphList.Count;
        for (int i = this.currentParagraph.ParagraphList.Count - 1; i >= 0; i--)
            this.MoveParagraph(newParentParagraph, index, this.currentParagraph.ParagraphList[i], false);
        this.RecalcLayout();
    }

    /// <summary>
    /// Puts the serialized paragraph and its subtree on the clipboard under the format paste reads,
    /// then removes it from the page as one undo bundle and clears the selection.
    /// </summary>
    private void cutParagraphMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null)
            return;
        string text = this.bookEditor.Book.SerializeParagraph(this.currentParagraph);
        Clipboard.SetData("IKARU_PARAGRAPH", text);
        this.EndEdit();
        this.RemoveParagraph(this.currentParagraph.Parent, this.currentParagraph.Index, this.currentParagraph, true);
        this.currentParagraph = null;
        this.CommandEnabled();
        this.RecalcLayout();
    }

    private void copyParagraphMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null)
            return;
        string text = this.bookEditor.Book.SerializeParagraph(this.currentParagraph);
        Clipboard.SetData("IKARU_PARAGRAPH", text);
    }

    /// <summary>
    /// Pastes the first child of the deserialized clipboard paragraph with its subtree. From the
    /// title panel's menu it is appended as the last top-level paragraph; from anywhere else it
    /// becomes the last child of the selected paragraph, and nothing happens with no selection. The
    /// pasted paragraph is then opened for text editing.
    /// </summary>
    private void pasteParagraphMenuItem_Click(object sender, EventArgs e)
    {
        // With the book node open there is no page to paste into.
        if (this.page == null)
            return;
        if (sender == this.pasteTopParagraphMenuItem)
        {
            this.EndEdit();
            this.currentParagraph = null;
        }
        else
        {
            if (this.currentParagraph == null)
                return;
        }

        if (Clipboard.ContainsData("IKARU_PARAGRAPH"))
        {
            this.EndEdit();
            string text = (string)Clipboard.GetData("IKARU_PARAGRAPH");
            Paragraph paragraph = this.bookEditor.Book.DeserializeParagraph(text);
            if (paragraph.ParagraphList.Count > 0)
            {
                paragraph = paragraph.ParagraphList[0];
                // currentParagraph is null on this branch, so the paragraph is appended at top
                // level.
                if (this.currentParagraph == null)
                    this.InsertParagraph(this.currentParagraph, this.page.ParagraphList.Count, paragraph, true);
                else
                    this.InsertParagraph(this.currentParagraph, this.currentParagraph.ParagraphList.Count, paragraph, true);
                this.currentParagraph = paragraph;
                this.RecalcLayout();
            }
            this.BeginEdit(1, true);
        }
    }

    /// <summary>
    /// Removes the selected paragraph with its subtree as one undo bundle and leaves nothing
    /// selected.
    /// </summary>
    private void removeParagraphMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null)
            return;
        this.EndEdit();
        this.RemoveParagraph(this.currentParagraph.Parent, this.currentParagraph.Index, this.currentParagraph, true);
        this.currentParagraph = null;
        this.CommandEnabled();
        this.RecalcLayout();
    }

    /// <summary>
    /// An open ID edit is closed first because the layout under it changes. The menu item and
    /// button are kept in step in both directions; setting Checked to the value it already has
    /// raises no event, so the pair does not loop.
    /// </summary>
    private void showIDMenuItem_CheckedChanged(object sender, EventArgs e)
    {
        if (this.editKind == 2)
            this.EndEdit();
        this.showID = this.showIDMenuItem.Checked;
        this.showIDButton.Checked = this.showID;
        this.titlePanel.Invalidate();
        this.RecalcLayout();
    }

    /// <summary>
    /// Same as the ID toggle, for the style column and an open style edit.
    /// </summary>
    private void showStyleMenuItem_CheckedChanged(object sender, EventArgs e)
    {
        if (this.editKind == 3)
            this.EndEdit();
        this.showStyle = this.showStyleMenuItem.Checked;
        this.showStyleButton.Checked = this.showStyle;
        this.titlePanel.Invalidate();
        this.RecalcLayout();
    }

    /// <summary>
    /// Forwards a button click to the menu item, whose CheckedChanged handler does the work.
    /// </summary>
    private void showIDButton_CheckedChanged(object sender, EventArgs e)
    {
        if (this.showIDMenuItem.Checked != this.showIDButton.Checked)
            this.showIDMenuItem.Checked = this.showIDButton.Checked;
    }

    private void showStyleButton_CheckedChanged(object sender, EventArgs e)
    {
        if (this.showStyleMenuItem.Checked != this.showStyleButton.Checked)
            this.showStyleMenuItem.Checked = this.showStyleButton.Checked;
    }

    /// <summary>
    /// Maps the clicked item to a ParagraphType, records the change as its own bundle unless it is
    /// unchanged, and repaints only the strip left of the paragraph where the type icon sits.
    /// </summary>
    private void paragraphTypeMenuItem_Click(object sender, EventArgs e)
    {
        if (this.currentParagraph == null)
            return;
        ParagraphType paragraphType = ParagraphType.auto;
        if (sender == this.autoTypeMenuItem)
            paragraphType = ParagraphType.auto;
        if (sender == this.htableTypeMenuItem)
            paragraphType = ParagraphType.htable;
        if (sender == this.ntableTypeMenuItem)
            paragraphType = ParagraphType.ntable;
        if (sender == this.rowTypeMenuItem)
            paragraphType = ParagraphType.row;
        if (sender == this.ulistTypeMenuItem)
            paragraphType = ParagraphType.ulist;
        if (sender == this.olistTypeMenuItem)
            paragraphType = ParagraphType.olist;
        if (sender == this.pretextMenuItem)
            paragraphType = ParagraphType.pretext;
        if (sender == this.divisionMenuItem)
            paragraphType = ParagraphType.division;
        if (sender == this.dataMenuItem)
            paragraphType = ParagraphType.data;
        if (paragraphType == this.currentParagraph.ParagraphType)
            return;
        this.page.UndoManager.AddOperation(OperationType.ModifyType, this.currentParagraph, this.currentParagraph.ParagraphType, paragraphType, true);
        this.currentParagraph.ParagraphType = paragraphType;
        this.editPanel.Invalidate(new Rectangle(0, this.currentParagraph.Rect.Y - this.scrollPosition, this.currentParagraph.Rect.X - 6, this.currentParagraph.Rect.Height));
        this.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// The menu is shared by the title box and the overlay, and each item is enabled for whichever
    /// of them is active. Search, replace and insert appear only while editing text, and the custom
    /// markers only while editing style.
    /// </summary>
    private void editMenuStrip_Opening(object sender, CancelEventArgs e)
    {
        this.textUndoMenuItem.Enabled = (this.textBox.Visible && this.textBox.CanUndo) || (this.titleTextBox.Focused && this.titleTextBox.CanUndo);
        this.textRedoMenuItem.Enabled = (this.textBox.Visible && this.textBox.CanRedo) || (this.titleTextBox.Focused && this.titleTextBox.CanRedo);
        this.cutMenuItem.Enabled = (this.textBox.Visible && this.textBox.SelectedText != string.Empty) || (this.titleTextBox.Focused && this.titleTextBox.SelectedText != string.Empty);
        this.copyMenuItem.Enabled = (this.textBox.Visible && this.textBox.SelectedText != string.Empty) || (this.titleTextBox.Focused && this.titleTextBox.SelectedText != string.Empty);
        this.pasteMenuItem.Enabled = (this.textBox.Visible && this.textBox.CanPaste(DataFormats.GetFormat(DataFormats.Text))) || (this.titleTextBox.Focused && this.titleTextBox.CanPaste(DataFormats.GetFormat(DataFormats.Text)));
        this.searchMenuItem.Visible = (this.editKind == 1);
        this.replaceMenuItem.Visible = (this.editKind == 1);
        this.insertMenuItem.Visible = (this.editKind == 1);
        this.customMenuItem.Visible = (this.editKind == 3);
        this.toolStripSeparator9.Visible = (this.editKind == 1);
    }

    /// <summary>
    /// Edit commands go to the title box when it has focus, otherwise to the overlay.
    /// </summary>
    private void textUndoMenuItem_Click(object sender, EventArgs e)
    {
        if (this.titleTextBox.Focused)
            this.titleTextBox.Undo();
        else
            this.textBox.Undo();
    }

    private void textRedoMenuItem_Click(object sender, EventArgs e)
    {
        if (this.titleTextBox.Focused)
            this.titleTextBox.Redo();
        else
            this.textBox.Redo();
    }

    private void cutMenuItem_Click(object sender, EventArgs e)
    {
        if (this.titleTextBox.Focused)
            this.titleTextBox.Cut();
        else
            this.textBox.Cut();
    }

    private void copyMenuItem_Click(object sender, EventArgs e)
    {
        if (this.titleTextBox.Focused)
            this.titleTextBox.Copy();
        else
            this.textBox.Copy();
    }

    /// <summary>
    /// Pastes as plain text so no rich formatting enters the RichTextBox.
    /// </summary>
    private void pasteMenuItem_Click(object sender, EventArgs e)
    {
        if (this.titleTextBox.Focused)
            this.titleTextBox.Paste(DataFormats.GetFormat(DataFormats.Text));
        else
            this.textBox.Paste(DataFormats.GetFormat(DataFormats.Text));
    }

    /// <summary>
    /// Shows the shared dialog modelessly with the form as owner; its buttons call back into the
    /// search handlers above.
    /// </summary>
    private void searchMenuItem_Click(object sender, EventArgs e)
    {
        this.searchReplaceDialog.Owner = this.FindForm();
        this.searchReplaceDialog.UseReplace = false;
        this.searchReplaceDialog.Show();
    }

    private void replaceMenuItem_Click(object sender, EventArgs e)
    {
        this.searchReplaceDialog.Owner = this.FindForm();
        this.searchReplaceDialog.UseReplace = true;
        this.searchReplaceDialog.Show();
    }

    /// <summary>
    /// The dialog builds the tag text, which replaces the overlay selection before focus returns to
    /// the box.
    /// </summary>
    private void insertImageMenuItem_Click(object sender, EventArgs e)
    {
        InsertImageDialog dialog = new InsertImageDialog(this.bookEditor);
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            this.textBox.SelectedText = dialog.LinkTag;
            this.textBox.Focus();
        }
    }

    private void insertInternalLinkMenuItem_Click(object sender, EventArgs e)
    {
        InsertInternalLinkDialog dialog = new InsertInternalLinkDialog(this.bookEditor, this.pageNode);
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            this.textBox.SelectedText = dialog.LinkTag;
            this.textBox.Focus();
        }
    }

    private void insertExternalLinkMenuItem_Click(object sender, EventArgs e)
    {
        InsertExternalLinkDialog dialog = new InsertExternalLinkDialog();
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            this.textBox.SelectedText = dialog.LinkTag;
            this.textBox.Focus();
        }
    }

    /// <summary>
    /// The chosen name is written in square brackets, as are the index variables below.
    /// </summary>
    private void insertVariableMenuItem_Click(object sender, EventArgs e)
    {
        InsertVariableDialog dialog = new InsertVariableDialog(this.bookEditor.Book, this.pageNode);
        if (dialog.ShowDialog() == DialogResult.OK)
        {
            this.textBox.SelectedText = String.Format("[{0}]", dialog.VariableName);
            this.textBox.Focus();
        }
    }

    private void insertBookIndexMenuItem_Click(object sender, EventArgs e)
    {
        this.textBox.SelectedText = String.Format("[{0}]", this.bookEditor.Book.BookIndexVariableName);
        this.textBox.Focus();
    }

    private void insertPartialIndexMenuItem_Click(object sender, EventArgs e)
    {
        this.textBox.SelectedText = String.Format("[{0}]", this.bookEditor.Book.PartialIndexVariableName);
        this.textBox.Focus();
    }

    private void insertPageIndexMenuItem_Click(object sender, EventArgs e)
    {
        this.textBox.SelectedText = String.Format("[{0}]", this.bookEditor.Book.PageIndexVariableName);
        this.textBox.Focus();
    }

    /// <summary>
    /// Shows the column separator item only when the paragraph, its parent or its grandparent is a
    /// table. E.g. a row under an htable is found at the second step.
    /// </summary>
    private void customMenuItem_DropDownOpening(object sender, EventArgs e)
    {
        this.separatorMenuItem.Visible = false;
        Paragraph p = this.currentParagraph;
        for(int i=0; i<3 && p!=null; p=p.Parent, i++)
        {
            if (p.ParagraphType == ParagraphType.ntable || p.ParagraphType == ParagraphType.htable)
            {
                this.separatorMenuItem.Visible = true;
                break;
            }
            
        }
    }

    /// <summary>
    /// Writes a marker into the overlay; the custom menu is shown only while editing style, so
    /// these go into the style field.
    /// </summary>
    private void encodeMenuItem_Click(object sender, EventArgs e)
    {
        this.textBox.SelectedText = "@ENCODE";
        this.textBox.Focus();
    }

    private void nobrMenuItem_Click(object sender, EventArgs e)
    {
        this.textBox.SelectedText = "@NOBR";
        this.textBox.Focus();
    }

    private void hideMenuItem_Click(object sender, EventArgs e)
    {
        this.textBox.SelectedText = "@HIDE";
        this.textBox.Focus();
    }

    private void separatorMenuItem_Click(object sender, EventArgs e)
    {
        this.textBox.SelectedText = "@SEP='|'";
        this.textBox.Focus();
    }

    /// <summary>
    /// Every key, arrows included, is treated as input, so PageEditor_KeyDown receives it instead
    /// of focus moving.
    /// </summary>
    protected override bool IsInputKey(Keys keyData)
    {
        return true;
    }

    /// <summary>
    /// Rebuilds parent and sibling links, lays out every paragraph top to bottom, then sizes the
    /// scroll bar and moves the overlay to match. E.g. three leaf paragraphs 26 px high with
    /// lineHeight 20 give lastParagraphBottom 78 and Maximum 118.
    /// </summary>
    private void RecalcLayout()
    {
        if (this.page == null)
            return;
        
        Graphics g = this.editPanel.CreateGraphics();
        this.page.SetParentAndSiblings();
        int y = 0;
        for (int i = 0; i < this.page.ParagraphList.Count; i++)
        {
            Paragraph p = this.page.ParagraphList[i];
            y = this.RecalcLayout(g, 0, y, p);
        }
        this.lastParagraphBottom = y;
        this.lineHeight = this.MeasureStringHeight(g, "楓", this.textBox.Font, 9999);
        g.Dispose();
        this.vScrollBar.Minimum = 0;
        this.vScrollBar.Maximum = this.lastParagraphBottom + this.lineHeight * 2;
        this.vScrollBar.SmallChange = this.lineHeight;
        this.vScrollBar.LargeChange = this.editPanel.ClientSize.Height;
        // The bar is shown only when the content range exceeds the panel height; when it is
        // hidden, Value returns to 0 so the view is at the top.
        this.vScrollBar.Visible = this.vScrollBar.Maximum > this.editPanel.Height;
        if (!this.vScrollBar.Visible)
            this.vScrollBar.Value = 0;
        this.editPanel.Invalidate();
        // The overlay follows its paragraph when the layout moves or resizes it.
        if (this.textBox.Visible)
        {
            Rectangle rect = GetTextBoxRect(this.currentParagraph, this.editKind);
            this.textBox.Location = rect.Location;
            this.textBox.Size = rect.Size;
        }
        this.CommandEnabled();
    }

    /// <summary>
    /// Lays out one paragraph and then its subtree directly below it, returning the y after the
    /// subtree; a paragraph's Rect covers only its own text. E.g. panel width 755, level 1, ID
    /// column on: left 30, width 755 - 30 - 120 = 605, text measured at 599.
    /// </summary>
    private int RecalcLayout(Graphics g, int level, int y, Paragraph paragraph)
    {
        if (this.page == null)
            return y;

        int left = 6 + level * PageEditor.indentWidth;
        int width = this.editPanel.ClientSize.Width - left - this.optionWidth;
        int height = this.MeasureStringHeight(g, paragraph.Text, this.textBox.Font, width - PageEditor.margin * 2);
        paragraph.Rect = new Rectangle(left, y, width, height + PageEditor.margin * 2);
        y = paragraph.Rect.Bottom;
        for (int i = 0; i < paragraph.ParagraphList.Count; i++)
        {
            Paragraph p = paragraph.ParagraphList[i];
            y = this.RecalcLayout(g, level + 1, y, p);
        }
        return y;
    }

    /// <summary>
    /// Text that is empty or ends in a newline gets one more character, so the last, empty line
    /// still counts; a full-width character is then appended every time. The height is multiplied
    /// by 1.03 and truncated. E.g. 'abc\r\n' is measured as two lines.
    /// </summary>
    private int MeasureStringHeight(Graphics g, string text, Font font, int width)
    {
        if (text.EndsWith("\n") || text == string.Empty)
            text += "*";
        text += "楓";
        return (int)(g.MeasureString(text, font, new SizeF(width, 10000)).Height * 1.03);
    }

    /// <summary>
    /// Invalidates the paragraph's full-width row in view coordinates; null is ignored.
    /// </summary>
    private void RedrawParagraph(Paragraph paragraph)
    {
        if (paragraph != null)
            this.editPanel.Invalidate(new Rectangle(0, paragraph.Rect.Top - this.scrollPosition, this.editPanel.ClientSize.Width, paragraph.Rect.Height));
    }
    
    /// <summary>
    /// Children are drawn first, each skipping itself when outside the clip area; for that test the
    /// clip rectangle is shifted into content coordinates by scrollPosition.
    /// </summary>
    private void DrawParagraph(PaintEventArgs e, int level, Paragraph paragraph)
    {
        foreach (Paragraph child in paragraph.ParagraphList)
            this.DrawParagraph(e, level + 1, child);
        if (paragraph.Rect.Top > this.scrollPosition + e.ClipRectangle.Bottom ||
            paragraph.Rect.Bottom < this.scrollPosition + e.ClipRectangle.Top)
            return;

        Graphics g = e.Graphics;
        int x = paragraph.Rect.X - 6;
        int y = paragraph.Rect.Top - this.scrollPosition;

        if (paragraph == this.currentParagraph)
            this.DrawFrame(g, Brushes.LightGray, new Rectangle(0, y, x, paragraph.Rect.Height));
        // Type icons are chosen by enum offset: htable maps to image 1 and data to the last,
        // skipping image 0, the add icon. The ParagraphType order from htable to data has to match
        // the image list order.
        if (paragraph.ParagraphType >= ParagraphType.htable && paragraph.ParagraphType <= ParagraphType.data)
            this.paragraphImageList.Draw(g, x - 20, y + (this.lineHeight - 16) / 2 + PageEditor.margin, (int)paragraph.ParagraphType - (int)ParagraphType.htable + 1);

        Brush paragraphAreaBrush = (paragraph == this.currentParagraph) ? Brushes.DodgerBlue : Brushes.Aqua;
        this.DrawFrame(g, paragraphAreaBrush, new Rectangle(x, y, 6, paragraph.Rect.Height));
        
        Rectangle rect = paragraph.Rect;
        rect.Y -= this.scrollPosition;
        // The current paragraph uses the overlay color while its text is edited and light gray
        // otherwise; other paragraphs are white, or light cyan when they have children.
        Brush paragraphBackBrush = (paragraph == this.currentParagraph) ? ((this.editKind == 1) ? textBackBrush : Brushes.LightGray) :
            (paragraph.ParagraphList.Count == 0) ? Brushes.White : Brushes.LightCyan;
        this.DrawFrame(g, paragraphBackBrush, rect);
        rect.Inflate(-PageEditor.margin, -PageEditor.margin);
        // NoPrefix keeps '&' literal and WordBreak wraps the text inside the inset rect.
        TextRenderer.DrawText(g, paragraph.Text, this.textBox.Font, rect, Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.WordBreak);

        x = paragraph.Rect.Right;
        if (this.showID)
        {
            Brush idBrush = (paragraph == this.currentParagraph) ? ((this.editKind == 2) ? textBackBrush : Brushes.LightGray) : Brushes.LightGreen;
            rect = new Rectangle(x, y, PageEditor.idWidth, paragraph.Rect.Height);
            this.DrawFrame(g, idBrush, rect);
            rect.Inflate(-PageEditor.margin, -PageEditor.margin);
            g.DrawString(paragraph.ID, this.textBox.Font, Brushes.Black, rect);
            x += PageEditor.idWidth;
        }
        if (this.showStyle)
        {
            Brush styleBrush = (paragraph == this.currentParagraph) ? ((this.editKind == 3) ? textBackBrush : Brushes.LightGray) : Brushes.LightBlue;
            rect = new Rectangle(x, y, PageEditor.styleWidth, paragraph.Rect.Height);
            this.DrawFrame(g, styleBrush, rect);
            rect.Inflate(-PageEditor.margin, -PageEditor.margin);
            g.DrawString(paragraph.Style, this.textBox.Font, Brushes.Black, rect);
        }
    }

    /// <summary>
    /// Fills the rectangle, then draws light top and left edges and dark right and bottom edges for
    /// a raised look.
    /// </summary>
    private void DrawFrame(Graphics g, Brush brush, Rectangle rect)
    {
        g.FillRectangle(brush, rect);

        Pen lightPen = SystemPens.ControlLight;
        Pen darkPen = SystemPens.ControlDark;
        g.DrawLine(lightPen, rect.Left, rect.Bottom, rect.Left, rect.Top);
        g.DrawLine(lightPen, rect.Left, rect.Top, rect.Right, rect.Top);
        g.DrawLine(darkPen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
        g.DrawLine(darkPen, rect.Right - 1, rect.Bottom - 1, rect.Left, rect.Bottom - 1);
    }

    /// <summary>
    /// Sets the toolbar buttons from the selection and copies each state to its menu item; nothing
    /// changes while no page is open. The type menu is enabled only for nested paragraphs, in line
    /// with MoveParagraph resetting top-level paragraphs to auto.
    /// </summary>
    private void CommandEnabled()
    {
        if (this.page == null)
            return;

        Paragraph parentParagraph = (this.currentParagraph == null) ? null : this.currentParagraph.Parent;
        List<Paragraph> pl = (this.currentParagraph == null) ? null : ((this.currentParagraph.Parent != null) ? this.currentParagraph.Parent.ParagraphList : this.page.ParagraphList);
        this.addAboveButton.Enabled = (this.currentParagraph != null);
        this.addBelowButton.Enabled = (this.currentParagraph != null);
        this.addChildButton.Enabled = (this.currentParagraph != null);
        this.moveUpButton.Enabled = (this.currentParagraph != null && (this.currentParagraph.PrevSibling != null || (parentParagraph != null && parentParagraph.PrevSibling != null)));
        this.moveDownButton.Enabled = (this.currentParagraph != null && (this.currentParagraph.NextSibling != null || (parentParagraph != null && parentParagraph.NextSibling != null)));
        this.moveLeftButton.Enabled = (parentParagraph != null);
        this.moveRightButton.Enabled = (this.currentParagraph != null && this.currentParagraph.Index > 0);
        this.moveRightSingleButton.Enabled = (this.currentParagraph != null && this.currentParagraph.Index > 0);
        this.removeButton.Enabled = (this.currentParagraph != null);
        this.showIDButton.Enabled = (this.page != null);
        this.showStyleButton.Enabled = (this.page != null);

        this.addAboveMenuItem.Enabled = this.addAboveButton.Enabled;
        this.addbelowMenuItem.Enabled = this.addBelowButton.Enabled;
        this.addChildMenuItem.Enabled = this.addChildButton.Enabled;
        this.moveUpMenuItem.Enabled = this.moveUpButton.Enabled;
        this.moveDownMenuItem.Enabled = this.moveDownButton.Enabled;
        this.moveLeftMenuItem.Enabled = this.moveLeftButton.Enabled;
        this.moveRightMenuItem.Enabled = this.moveRightButton.Enabled;
        this.moveRightSingleMenuItem.Enabled = this.moveRightSingleButton.Enabled;
        this.removeParagraphMenuItem.Enabled = this.removeButton.Enabled;
        this.showIDMenuItem.Enabled = this.showIDButton.Enabled;
        this.showStyleMenuItem.Enabled = this.showStyleButton.Enabled;
        this.paragraphTypeMenuItem.Enabled = (parentParagraph != null);
    }

    /// <summary>
    /// Opens the overlay editor for editKind: 1 is text (multiline), 2 is ID and 3 is style.
    /// eventSuppress keeps the initial Text assignment from running the TextChanged relayout.
    /// Scroll bars stay off while the box is resized and are turned back on only for text.
    /// </summary>
    private void BeginEdit(int editKind, bool setText)
    {
        if (this.currentParagraph == null)
            return;

        this.editKind = editKind;
        this.eventSuppress = true;
        // Scrolls before the box rect is computed, because GetTextBoxRect subtracts the scroll
        // offset.
        this.EnsureVisible(this.currentParagraph);
        this.textBox.ScrollBars = RichTextBoxScrollBars.None;
        this.textBox.Multiline = (editKind == 1);
        Rectangle rect = GetTextBoxRect(this.currentParagraph, editKind);
        this.textBox.Location = rect.Location;
        this.textBox.Size = rect.Size;
        if (setText)
            this.textBox.Text = GetTextBoxText(this.currentParagraph, editKind);
        this.textBox.Visible = true;
        if (editKind == 1)
            this.textBox.ScrollBars = RichTextBoxScrollBars.Vertical;
        this.textBox.Focus();
        this.eventSuppress = false;
        this.UpdateTitleAndUndoMenu();
    }
    
    /// <summary>
    /// Writes the overlay text back to the field named by editKind, with line endings normalized to
    /// \r\n: each '\r\n' first becomes '\n' so it is not doubled, then each '\n' becomes '\r\n'. A
    /// change is recorded as its own undo bundle; an unchanged field records nothing. editKind is
    /// reset even when no edit was open.
    /// </summary>
    private void EndEdit()
    {
        if (this.textBox.Visible)
        {
            string text = this.textBox.Text.Replace("\r\n", "\n").Replace("\n", "\r\n");
            switch (this.editKind)
            {
            case 1:
                if (text != this.currentParagraph.Text)
                {
                    this.page.UndoManager.AddOperation(OperationType.ModifyText, this.currentParagraph, this.currentParagraph.Text, text, true);
                    this.currentParagraph.Text = text;
                }
                break;
            case 2:
                if (text != this.currentParagraph.ID)
                {
                    this.page.UndoManager.AddOperation(OperationType.ModifyID, this.currentParagraph, this.currentParagraph.ID, text, true);
                    this.currentParagraph.ID = text;
                }
                break;
            case 3:
                if (text != this.currentParagraph.Style)
                {
                    this.page.UndoManager.AddOperation(OperationType.ModifyStyle, this.currentParagraph, this.currentParagraph.Style, text, true);
                    this.currentParagraph.Style = text;
                }
                break;
            }
            this.textBox.Visible = false;
            this.RedrawParagraph(this.currentParagraph);
            this.UpdateTitleAndUndoMenu();
        }
        this.editKind = 0;
    }

    /// <summary>
    /// Finds the paragraph whose row contains point.Y, depth first. Rows do not overlap because
    /// children are laid out below their parent, so the first hit is the only one; below the last
    /// paragraph the result is null.
    /// </summary>
    private Paragraph FindParagraph(Paragraph paragraph, Point point)
    {
        if (paragraph != null)
        {
            if (point.Y >= paragraph.Rect.Top - this.scrollPosition && point.Y < paragraph.Rect.Bottom - this.scrollPosition)
                return paragraph;
        }
        List<Paragraph> pl = (paragraph == null) ? this.page.ParagraphList : paragraph.ParagraphList;
        foreach (Paragraph p in pl)
        {
            Paragraph ret = this.FindParagraph(p, point);
            if (ret != null)
                return ret;
        }
        return null;
    }

    /// <summary>
    /// Inserts and records the position as one Insert operation; pass newBundle false to join the
    /// caller's current bundle. Parent and Index of the new paragraph are set when RecalcLayout
    /// next runs.
    /// </summary>
    private void InsertParagraph(Paragraph parentParagraph, int index, Paragraph paragraph, bool newBundle)
    {
        if (parentParagraph == null)
            this.page.ParagraphList.Insert(index, paragraph);
        else
            parentParagraph.ParagraphList.Insert(index, paragraph);
        this.page.UndoManager.AddOperation(OperationType.InsertParagraph, parentParagraph, index, paragraph, newBundle);
        this.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// The paragraph keeps its children, so undoing the removal restores the whole subtree.
    /// </summary>
    public void RemoveParagraph(Paragraph parentParagraph, int index, Paragraph paragraph, bool newBundle)
    {
        if (parentParagraph == null)
            this.page.ParagraphList.RemoveAt(index);
        else
            parentParagraph.ParagraphList.RemoveAt(index);
        this.page.UndoManager.AddOperation(OperationType.RemoveParagraph, parentParagraph, index, paragraph, newBundle);
        this.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// index is the target position counted before removal. Moving later within the same list
    /// subtracts one, and if that is the current slot nothing happens. E.g. [A, B, C] moving A to
    /// 2: index 1, remove A, insert at 1 gives [B, A, C]. Records Remove then Insert, plus a reset
    /// to auto when the target is the top level.
    /// </summary>
    private void MoveParagraph(Paragraph parentParagraph, int index, Paragraph paragraph, bool newBundle)
    {
        // Relies on paragraph.Parent and Index being current, either from the last RecalcLayout or
        // set by the caller.
        if (paragraph.Parent == parentParagraph)
        {
            if (index > paragraph.Index)
            {
                index--;
                if (index == paragraph.Index)
                    return;
            }
        }
        int removeIndex = paragraph.Index;
        Paragraph removeParent = paragraph.Parent;

        if (removeParent == null)
            this.page.ParagraphList.RemoveAt(removeIndex);
        else
            removeParent.ParagraphList.RemoveAt(removeIndex);

        if (parentParagraph == null)
            this.page.ParagraphList.Insert(index, paragraph);
        else
            parentParagraph.ParagraphList.Insert(index, paragraph);

        this.page.UndoManager.AddOperation(OperationType.RemoveParagraph, removeParent, removeIndex, paragraph, newBundle);
        this.page.UndoManager.AddOperation(OperationType.InsertParagraph, parentParagraph, index, paragraph, false);
        if (parentParagraph == null && paragraph.ParagraphType != ParagraphType.auto)
        {
            this.page.UndoManager.AddOperation(OperationType.ModifyType, paragraph, paragraph.ParagraphType, ParagraphType.auto, false);
            paragraph.ParagraphType = ParagraphType.auto;
        }
        this.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// Undo and redo are enabled when the page history or the active text box can act; the owner
    /// then refreshes its own title and menus.
    /// </summary>
    private void UpdateTitleAndUndoMenu()
    {
        bool canUndo = (this.page != null && this.page.UndoManager.CanUndo) || (this.textBox.Visible && this.textBox.CanUndo) || (this.titleTextBox.Focused && this.titleTextBox.CanUndo);
        this.paragraphUndoButton.Enabled = canUndo;
        this.paragraphUndoMenuItem.Enabled = canUndo;
        bool canRedo = (this.page != null && this.page.UndoManager.CanRedo) || (this.textBox.Visible && this.textBox.CanRedo) || (this.titleTextBox.Focused && this.titleTextBox.CanRedo);
        this.paragraphRedoButton.Enabled = canRedo;
        this.paragraphRedoMenuItem.Enabled = canRedo;
        this.bookEditor.UpdateTitleAndUndoMenu();
    }

    /// <summary>
    /// Returns the index of the character whose measured box contains point, -1 if none does, or 0
    /// for empty text. Characters are measured in chunks of 32, the most
    /// SetMeasurableCharacterRanges takes, each against the whole text laid out in the overlay
    /// rect. E.g. 70 characters are measured as 0-31, 32-63 and 64-69.
    /// </summary>
    private int GetCharacterPosition(Paragraph paragraph, int kind, Point point)
    {
        string text = this.GetTextBoxText(paragraph, kind);
        if (text == string.Empty)
            return 0;
        Rectangle rect = GetTextBoxRect(paragraph, kind);
        Graphics graphics = this.editPanel.CreateGraphics();
        StringFormat f = new StringFormat();
        int index = 0;
        int ret = -1;

        while (index < text.Length)
        {
            int count = text.Length - index;
            if (count > 32)
                count = 32;
            CharacterRange[] charRange = new CharacterRange[count];
            for (int i = 0; i < count; i++)
                charRange[i] = new CharacterRange(index + i, 1);
            f.SetMeasurableCharacterRanges(charRange);

            Region[] regions = graphics.MeasureCharacterRanges(text, this.textBox.Font, rect, f);
            ret = Array.FindIndex(regions, x => x.GetBounds(graphics).Contains(point));
            // The regions of each chunk are disposed before the next one is measured.
            foreach (Region region in regions)
                region.Dispose();
            if (ret != -1)
            {
                ret += index;
                break;
            }

            index += count;
        }

        f.Dispose();
        graphics.Dispose();
        return ret;
    }

    /// <summary>
    /// Returns where the overlay goes for a field, in view coordinates. Text sits inside the
    /// paragraph margins, 2 px in from the left; ID and style sit in their columns, 8 px narrower.
    /// E.g. Rect (30, 100, 605, 26) at scroll 40 gives location (35, 63) and size 597 by 20. An
    /// unknown kind gives an empty rect.
    /// </summary>
    private Rectangle GetTextBoxRect(Paragraph paragraph, int editKind)
    {
        Rectangle rect = paragraph.Rect;
        rect.Y -= this.scrollPosition;
        Rectangle textBoxRect = new Rectangle();
        switch (editKind)
        {
        case 1:
            textBoxRect.Location = new Point(rect.X + PageEditor.margin + 2, rect.Y + PageEditor.margin);
            textBoxRect.Size = new Size(rect.Width - PageEditor.margin * 2 - 2, rect.Height - PageEditor.margin * 2);
            break;
        case 2:
            textBoxRect.Location = new Point(rect.Right + PageEditor.margin + 2, rect.Y + PageEditor.margin);
            textBoxRect.Size = new Size(PageEditor.idWidth - 8, rect.Height - PageEditor.margin * 2);
            break;
        case 3:
            textBoxRect.Location = new Point(rect.Right + (this.showID ? PageEditor.idWidth : 0) + PageEditor.margin + 2, rect.Y + PageEditor.margin);
            textBoxRect.Size = new Size(PageEditor.styleWidth - 8, rect.Height - PageEditor.margin * 2);
            break;
        }
        return textBoxRect;
    }

    /// <summary>
    /// Field shown in the overlay for each edit kind; any other kind gives an empty string.
    /// </summary>
    private string GetTextBoxText(Paragraph paragraph, int editKind)
    {
        switch (editKind)
        {
        case 1:
            return paragraph.Text;
        case 2:
            return paragraph.ID;
        case 3:
            return paragraph.Style;
        }
        return "";
    }

    /// <summary>
    /// Steps through paragraphs in document order: a parent before its children, children before
    /// the next sibling. Forward goes to the first child, else the next sibling of the nearest
    /// ancestor having one; backward goes to the parent of a first child, else the previous
    /// sibling's deepest last descendant. loop wraps at either end, otherwise the result is null.
    /// E.g. [A[A1, A2], B] forward: A, A1, A2, B. Uses Parent and Index from the last RecalcLayout.
    /// </summary>
    private Paragraph FindNextParagraph(Page page, Paragraph paragraph, bool loop, bool previous)
    {
        if (previous)
        {
            if (paragraph.Index == 0)
            {
                if (paragraph.Parent != null)
                    return paragraph.Parent;
                // At the first top-level paragraph, backward returns null without loop and
                // otherwise wraps to the last paragraph.
                if (!loop || page.ParagraphList.Count == 0)
                    return null;
                paragraph = page.ParagraphList[page.ParagraphList.Count - 1];
            }
            else
            {
                paragraph = paragraph.PrevSibling;
            }
            while (paragraph.ParagraphList.Count > 0)
                paragraph = paragraph.ParagraphList[paragraph.ParagraphList.Count - 1];
            return paragraph;
        }

        if (paragraph.ParagraphList.Count > 0)
            return paragraph.ParagraphList[0];
        while (paragraph != null)
        {
            List<Paragraph> pl = (paragraph.Parent == null) ? page.ParagraphList : paragraph.Parent.ParagraphList;
            if (paragraph.Index < pl.Count - 1)
                return pl[paragraph.Index + 1];
            paragraph = paragraph.Parent;
        }
        if (loop && page.ParagraphList.Count > 0)
            return page.ParagraphList[0];
        return null;
    }

    /// <summary>
    /// Same order over tree nodes. Backward does not step up to a node that has no parent; wrapping
    /// restarts from the last child of Nodes[0] backward, or from the first child of the top node
    /// reached forward.
    /// </summary>
    private TreeNode FindNextNode(TreeNode node, bool loop, bool previous)
    {
        if (previous)
        {
            if (node.Index == 0)
            {
                if (node.Parent != null && node.Parent.Parent != null)
                    return node.Parent;
                TreeNode rootNode = node.TreeView.Nodes[0];
                if (!loop || rootNode.Nodes.Count == 0)
                    return null;
                node = rootNode.Nodes[rootNode.Nodes.Count - 1];
            }
            else
            {
                node = node.Parent.Nodes[node.Index - 1];
            }
            while (node.Nodes.Count > 0)
                node = node.Nodes[node.Nodes.Count - 1];
            return node;
        }

        if (node.Nodes.Count > 0)
            return node.Nodes[0];
        while (node.Parent != null)
        {
            if (node.Index < node.Parent.Nodes.Count - 1)
                return node.Parent.Nodes[node.Index + 1];
            node = node.Parent;
        }
        if (loop && node.Nodes.Count > 0)
            return node.Nodes[0];

        return null;
    }

    /// <summary>
    /// Returns {start, length} of one match, or null. startIndex -1 means the whole text. Forward
    /// finds the first match at or after startIndex, backward the last one lying entirely before
    /// it; plain search is ordinal, optionally ignoring case. E.g. in 'abcabc' for 'bc', forward
    /// from 2 gives {4, 2} and backward from 4 gives {1, 2}.
    /// </summary>
    private int[] StringSearch(string text, string searchString, int startIndex, bool caseSensitive, bool useRegex, bool previous)
    {
        if ((previous && startIndex == 0) || (!previous && startIndex >= text.Length))
            return null;

        if (startIndex == -1)
            startIndex = previous ? text.Length : 0;
        if (useRegex)
        {
            if (!previous)
            {
                // Forward regex runs on the tail from startIndex, so ^ matches at startIndex;
                // startIndex is added back to the match index.
                Match match = Regex.Match(text.Substring(startIndex), searchString, caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                if (match.Success)
                    return new int[] { match.Index + startIndex, match.Length };
            }
            else
            {
                // Backward regex runs right to left on the text before startIndex, giving the last
                // match there.
                Match match = Regex.Match(text.Substring(0, startIndex), searchString, (caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase) | RegexOptions.RightToLeft);
                if (match.Success)
                    return new int[] { match.Index, match.Length };
            }
        }
        else
        {
            int index;
            if (!previous)
                index = text.IndexOf(searchString, startIndex, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            else
                index = text.LastIndexOf(searchString, startIndex - 1, caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
                return new int[] { index, searchString.Length };
        }
        return null;
    }

    /// <summary>
    /// Adjusts the current offset so the paragraph and two lines below it are in view, with the top
    /// taking priority; setting Value scrolls through vScrollBar_ValueChanged.
    /// </summary>
    private void EnsureVisible(Paragraph paragraph)
    {
        int paragraphTop = paragraph.Rect.Top;
        int paragraphBottom = paragraph.Rect.Bottom + this.lineHeight * 2;

        int scrollPosition = this.scrollPosition;
        if (paragraphBottom > scrollPosition + this.editPanel.ClientSize.Height)
            scrollPosition = paragraphBottom - this.editPanel.ClientSize.Height;
        if (paragraphTop < scrollPosition)
            scrollPosition = paragraphTop;
        this.vScrollBar.Value = scrollPosition;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-style construction and wiring. editPanel's MouseClick goes to editPanel_MouseDown,
    /// toolbar buttons share the menu items' handlers, and the title menu's paste item shares the
    /// paste handler, which tells them apart by sender. Image 0 of paragraphImageList is the add
    /// icon and images 1 to 8 are the type icons DrawParagraph indexes. editPanel, added to
    /// Controls first, fills what toolStrip, titlePanel and vScrollBar leave.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PageEditor));
        this.paragraphMenuStrip = new ContextMenuStrip(this.components);
        this.paragraphUndoMenuItem = new ToolStripMenuItem();
        this.paragraphRedoMenuItem = new ToolStripMenuItem();
        this.toolStripSeparator10 = new ToolStripSeparator();
        this.addAboveMenuItem = new ToolStripMenuItem();
        this.addbelowMenuItem = new ToolStripMenuItem();
        this.addChildMenuItem = new ToolStripMenuItem();
        this.toolStripSeparator3 = new ToolStripSeparator();
        this.moveUpMenuItem = new ToolStripMenuItem();
        this.moveDownMenuItem = new ToolStripMenuItem();
        this.moveLeftMenuItem = new ToolStripMenuItem();
        this.moveRightMenuItem = new ToolStripMenuItem();
        this.moveRightSingleMenuItem = new ToolStripMenuItem();
        this.toolStripSeparator4 = new ToolStripSeparator();
        this.cutParagraphMenuItem = new ToolStripMenuItem();
        this.copyParagraphMenuItem = new ToolStripMenuItem();
        this.pasteParagraphMenuItem = new ToolStripMenuItem();
        this.removeParagraphMenuItem = new ToolStripMenuItem();
        this.toolStripSeparator1 = new ToolStripSeparator();
        this.showIDMenuItem = new ToolStripMenuItem();
        this.showStyleMenuItem = new ToolStripMenuItem();
        this.toolStripSeparator2 = new ToolStripSeparator();
        this.paragraphTypeMenuItem = new ToolStripMenuItem();
        this.autoTypeMenuItem = new ToolStripMenuItem();
        this.htableTypeMenuItem = new ToolStripMenuItem();
        this.ntableTypeMenuItem = new ToolStripMenuItem();
        this.rowTypeMenuItem = new ToolStripMenuItem();
        this.ulistTypeMenuItem = new ToolStripMenuItem();
        this.olistTypeMenuItem = new ToolStripMenuItem();
        this.divisionMenuItem = new ToolStripMenuItem();
        this.pretextMenuItem = new ToolStripMenuItem();
        this.dataMenuItem = new ToolStripMenuItem();
        this.editMenuStrip = new ContextMenuStrip(this.components);
        this.textUndoMenuItem = new ToolStripMenuItem();
        this.textRedoMenuItem = new ToolStripMenuItem();
        this.toolStripSeparator8 = new ToolStripSeparator();
        this.cutMenuItem = new ToolStripMenuItem();
        this.copyMenuItem = new ToolStripMenuItem();
        this.pasteMenuItem = new ToolStripMenuItem();
        this.toolStripSeparator12 = new ToolStripSeparator();
        this.searchMenuItem = new ToolStripMenuItem();
        this.replaceMenuItem = new ToolStripMenuItem();
        this.toolStripSeparator9 = new ToolStripSeparator();
        this.insertMenuItem = new ToolStripMenuItem();
        this.insertImageMenuItem = new ToolStripMenuItem();
        this.insertInternalLinkMenuItem = new ToolStripMenuItem();
        this.insertExternalLinkMenuItem = new ToolStripMenuItem();
        this.insertVariableMenuItem = new ToolStripMenuItem();
        this.insertBookIndexMenuItem = new ToolStripMenuItem();
        this.insertPartialIndexMenuItem = new ToolStripMenuItem();
        this.insertPageIndexMenuItem = new ToolStripMenuItem();
        this.customMenuItem = new ToolStripMenuItem();
        this.encodeMenuItem = new ToolStripMenuItem();
        this.nobrMenuItem = new ToolStripMenuItem();
        this.hideMenuItem = new ToolStripMenuItem();
        this.separatorMenuItem = new ToolStripMenuItem();
        this.paragraphImageList = new ImageList(this.components);
        this.titlePanel = new Panel();
        this.topMenuStrip = new ContextMenuStrip(this.components);
        this.pasteTopParagraphMenuItem = new ToolStripMenuItem();
        this.titleTextBox = new RichTextBox();
        this.addAboveButton = new ToolStripButton();
        this.addBelowButton = new ToolStripButton();
        this.addChildButton = new ToolStripButton();
        this.toolStripSeparator5 = new ToolStripSeparator();
        this.moveUpButton = new ToolStripButton();
        this.moveDownButton = new ToolStripButton();
        this.moveLeftButton = new ToolStripButton();
        this.moveRightButton = new ToolStripButton();
        this.moveRightSingleButton = new ToolStripButton();
        this.toolStripSeparator6 = new ToolStripSeparator();
        this.removeButton = new ToolStripButton();
        this.toolStripSeparator7 = new ToolStripSeparator();
        this.showIDButton = new ToolStripButton();
        this.showStyleButton = new ToolStripButton();
        this.toolStripSeparator11 = new ToolStripSeparator();
        this.paragraphUndoButton = new ToolStripButton();
        this.paragraphRedoButton = new ToolStripButton();
        this.saveButton = new ToolStripButton();
        this.purposeDropDownButton = new ToolStripDropDownButton();
        this.toolStrip = new ToolStrip();
        this.purposeLabel = new ToolStripLabel();
        this.toolStripSeparator13 = new ToolStripSeparator();
        this.searchButton = new ToolStripButton();
        this.replaceButton = new ToolStripButton();
        this.vScrollBar = new VScrollBar();
        this.editPanel = new DoubleBufferPanel();
        this.textBox = new RichTextBox();
        this.paragraphMenuStrip.SuspendLayout();
        this.editMenuStrip.SuspendLayout();
        this.titlePanel.SuspendLayout();
        this.topMenuStrip.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.editPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // paragraphMenuStrip
        // 
        this.paragraphMenuStrip.ImageScalingSize = new Size(20, 20);
        this.paragraphMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.paragraphUndoMenuItem,
            this.paragraphRedoMenuItem,
            this.toolStripSeparator10,
            this.addAboveMenuItem,
            this.addbelowMenuItem,
            this.addChildMenuItem,
            this.toolStripSeparator3,
            this.moveUpMenuItem,
            this.moveDownMenuItem,
            this.moveLeftMenuItem,
            this.moveRightMenuItem,
            this.moveRightSingleMenuItem,
            this.toolStripSeparator4,
            this.cutParagraphMenuItem,
            this.copyParagraphMenuItem,
            this.pasteParagraphMenuItem,
            this.removeParagraphMenuItem,
            this.toolStripSeparator1,
            this.showIDMenuItem,
            this.showStyleMenuItem,
            this.toolStripSeparator2,
            this.paragraphTypeMenuItem});
        this.paragraphMenuStrip.Name = "contextMenuStrip";
        this.paragraphMenuStrip.Size = new Size(214, 476);
        // 
        // paragraphUndoMenuItem
        // 
        this.paragraphUndoMenuItem.Image = (Image)resources.GetObject("paragraphUndoMenuItem.Image");
        this.paragraphUndoMenuItem.Name = "paragraphUndoMenuItem";
        this.paragraphUndoMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
        this.paragraphUndoMenuItem.Size = new Size(213, 26);
        this.paragraphUndoMenuItem.Text = "元に戻す(&U)";
        this.paragraphUndoMenuItem.Click += new EventHandler(this.paragraphUndoMenuItem_Click);
        // 
        // paragraphRedoMenuItem
        // 
        this.paragraphRedoMenuItem.Image = (Image)resources.GetObject("paragraphRedoMenuItem.Image");
        this.paragraphRedoMenuItem.Name = "paragraphRedoMenuItem";
        this.paragraphRedoMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
        this.paragraphRedoMenuItem.Size = new Size(213, 26);
        this.paragraphRedoMenuItem.Text = "やり直し(&R)";
        this.paragraphRedoMenuItem.Click += new EventHandler(this.paragraphRedoMenuItem_Click);
        // 
        // toolStripSeparator10
        // 
        this.toolStripSeparator10.Name = "toolStripSeparator10";
        this.toolStripSeparator10.Size = new Size(210, 6);
        // 
        // addAboveMenuItem
        // 
        this.addAboveMenuItem.Image = (Image)resources.GetObject("addAboveMenuItem.Image");
        this.addAboveMenuItem.ImageTransparentColor = Color.Fuchsia;
        this.addAboveMenuItem.Name = "addAboveMenuItem";
        this.addAboveMenuItem.Size = new Size(213, 26);
        this.addAboveMenuItem.Text = "同列上に追加";
        this.addAboveMenuItem.Click += new EventHandler(this.addAboveMenuItem_Click);
        // 
        // addbelowMenuItem
        // 
        this.addbelowMenuItem.Image = (Image)resources.GetObject("addbelowMenuItem.Image");
        this.addbelowMenuItem.ImageTransparentColor = Color.Fuchsia;
        this.addbelowMenuItem.Name = "addbelowMenuItem";
        this.addbelowMenuItem.Size = new Size(213, 26);
        this.addbelowMenuItem.Text = "同列下に追加";
        this.addbelowMenuItem.Click += new EventHandler(this.addbelowMenuItem_Click);
        // 
        // addChildMenuItem
        // 
        this.addChildMenuItem.Image = (Image)resources.GetObject("addChildMenuItem.Image");
        this.addChildMenuItem.ImageTransparentColor = Color.Fuchsia;
        this.addChildMenuItem.Name = "addChildMenuItem";
        this.addChildMenuItem.Size = new Size(213, 26);
        this.addChildMenuItem.Text = "子を追加";
        this.addChildMenuItem.Click += new EventHandler(this.addChildMenuItem_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new Size(210, 6);
        // 
        // moveUpMenuItem
        // 
        this.moveUpMenuItem.Image = (Image)resources.GetObject("moveUpMenuItem.Image");
        this.moveUpMenuItem.Name = "moveUpMenuItem";
        this.moveUpMenuItem.ShortcutKeys = Keys.Control | Keys.Up;
        this.moveUpMenuItem.Size = new Size(213, 26);
        this.moveUpMenuItem.Text = "上に移動";
        this.moveUpMenuItem.Click += new EventHandler(this.moveUpMenuItem_Click);
        // 
        // moveDownMenuItem
        // 
        this.moveDownMenuItem.Image = (Image)resources.GetObject("moveDownMenuItem.Image");
        this.moveDownMenuItem.Name = "moveDownMenuItem";
        this.moveDownMenuItem.ShortcutKeys = Keys.Control | Keys.Down;
        this.moveDownMenuItem.Size = new Size(213, 26);
        this.moveDownMenuItem.Text = "下に移動";
        this.moveDownMenuItem.Click += new EventHandler(this.moveDownMenuItem_Click);
        // 
        // moveLeftMenuItem
        // 
        this.moveLeftMenuItem.Image = (Image)resources.GetObject("moveLeftMenuItem.Image");
        this.moveLeftMenuItem.Name = "moveLeftMenuItem";
        this.moveLeftMenuItem.ShortcutKeys = Keys.Control | Keys.Left;
        this.moveLeftMenuItem.Size = new Size(213, 26);
        this.moveLeftMenuItem.Text = "左に移動";
        this.moveLeftMenuItem.Click += new EventHandler(this.moveLeftMenuItem_Click);
        // 
        // moveRightMenuItem
        // 
        this.moveRightMenuItem.Image = (Image)resources.GetObject("moveRightMenuItem.Image");
        this.moveRightMenuItem.Name = "moveRightMenuItem";
        this.moveRightMenuItem.ShortcutKeys = Keys.Control | Keys.Right;
        this.moveRightMenuItem.Size = new Size(213, 26);
        this.moveRightMenuItem.Text = "右に移動";
        this.moveRightMenuItem.Click += new EventHandler(this.moveRightMenuItem_Click);
        // 
        // moveRightSingleMenuItem
        // 
        this.moveRightSingleMenuItem.Image = (Image)resources.GetObject("moveRightSingleMenuItem.Image");
        this.moveRightSingleMenuItem.Name = "moveRightSingleMenuItem";
        this.moveRightSingleMenuItem.ShortcutKeys = Keys.Alt | Keys.Right;
        this.moveRightSingleMenuItem.Size = new Size(213, 26);
        this.moveRightSingleMenuItem.Text = "右に移動(単独)";
        this.moveRightSingleMenuItem.Click += new EventHandler(this.moveRightSingleMenuItem_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new Size(210, 6);
        // 
        // cutParagraphMenuItem
        // 
        this.cutParagraphMenuItem.Image = (Image)resources.GetObject("cutParagraphMenuItem.Image");
        this.cutParagraphMenuItem.Name = "cutParagraphMenuItem";
        this.cutParagraphMenuItem.ShortcutKeys = Keys.Control | Keys.X;
        this.cutParagraphMenuItem.Size = new Size(213, 26);
        this.cutParagraphMenuItem.Text = "段落を切り取り(&T)";
        this.cutParagraphMenuItem.Click += new EventHandler(this.cutParagraphMenuItem_Click);
        // 
        // copyParagraphMenuItem
        // 
        this.copyParagraphMenuItem.Image = (Image)resources.GetObject("copyParagraphMenuItem.Image");
        this.copyParagraphMenuItem.Name = "copyParagraphMenuItem";
        this.copyParagraphMenuItem.ShortcutKeys = Keys.Control | Keys.C;
        this.copyParagraphMenuItem.Size = new Size(213, 26);
        this.copyParagraphMenuItem.Text = "段落をコピー(&O)";
        this.copyParagraphMenuItem.Click += new EventHandler(this.copyParagraphMenuItem_Click);
        // 
        // pasteParagraphMenuItem
        // 
        this.pasteParagraphMenuItem.Image = (Image)resources.GetObject("pasteParagraphMenuItem.Image");
        this.pasteParagraphMenuItem.Name = "pasteParagraphMenuItem";
        this.pasteParagraphMenuItem.ShortcutKeys = Keys.Control | Keys.V;
        this.pasteParagraphMenuItem.Size = new Size(213, 26);
        this.pasteParagraphMenuItem.Text = "段落を貼付け(&P)";
        this.pasteParagraphMenuItem.Click += new EventHandler(this.pasteParagraphMenuItem_Click);
        // 
        // removeParagraphMenuItem
        // 
        this.removeParagraphMenuItem.Image = (Image)resources.GetObject("removeParagraphMenuItem.Image");
        this.removeParagraphMenuItem.Name = "removeParagraphMenuItem";
        this.removeParagraphMenuItem.Size = new Size(213, 26);
        this.removeParagraphMenuItem.Text = "段落を削除";
        this.removeParagraphMenuItem.Click += new EventHandler(this.removeParagraphMenuItem_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new Size(210, 6);
        // 
        // showIDMenuItem
        // 
        this.showIDMenuItem.CheckOnClick = true;
        this.showIDMenuItem.Image = (Image)resources.GetObject("showIDMenuItem.Image");
        this.showIDMenuItem.Name = "showIDMenuItem";
        this.showIDMenuItem.Size = new Size(213, 26);
        this.showIDMenuItem.Text = "ID表示";
        this.showIDMenuItem.CheckedChanged += new EventHandler(this.showIDMenuItem_CheckedChanged);
        // 
        // showStyleMenuItem
        // 
        this.showStyleMenuItem.CheckOnClick = true;
        this.showStyleMenuItem.Image = (Image)resources.GetObject("showStyleMenuItem.Image");
        this.showStyleMenuItem.Name = "showStyleMenuItem";
        this.showStyleMenuItem.Size = new Size(213, 26);
        this.showStyleMenuItem.Text = "スタイル表示";
        this.showStyleMenuItem.CheckedChanged += new EventHandler(this.showStyleMenuItem_CheckedChanged);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new Size(210, 6);
        // 
        // paragraphTypeMenuItem
        // 
        this.paragraphTypeMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.autoTypeMenuItem,
            this.htableTypeMenuItem,
            this.ntableTypeMenuItem,
            this.rowTypeMenuItem,
            this.ulistTypeMenuItem,
            this.olistTypeMenuItem,
            this.divisionMenuItem,
            this.pretextMenuItem,
            this.dataMenuItem});
        this.paragraphTypeMenuItem.Name = "paragraphTypeMenuItem";
        this.paragraphTypeMenuItem.Size = new Size(213, 26);
        this.paragraphTypeMenuItem.Text = "段落種別";
        // 
        // autoTypeMenuItem
        // 
        this.autoTypeMenuItem.Name = "autoTypeMenuItem";
        this.autoTypeMenuItem.Size = new Size(156, 22);
        this.autoTypeMenuItem.Text = "自動";
        this.autoTypeMenuItem.Click += new EventHandler(this.paragraphTypeMenuItem_Click);
        // 
        // htableTypeMenuItem
        // 
        this.htableTypeMenuItem.Image = (Image)resources.GetObject("htableTypeMenuItem.Image");
        this.htableTypeMenuItem.Name = "htableTypeMenuItem";
        this.htableTypeMenuItem.Size = new Size(156, 22);
        this.htableTypeMenuItem.Text = "見出付きテーブル";
        this.htableTypeMenuItem.Click += new EventHandler(this.paragraphTypeMenuItem_Click);
        // 
        // ntableTypeMenuItem
        // 
        this.ntableTypeMenuItem.Image = (Image)resources.GetObject("ntableTypeMenuItem.Image");
        this.ntableTypeMenuItem.Name = "ntableTypeMenuItem";
        this.ntableTypeMenuItem.Size = new Size(156, 22);
        this.ntableTypeMenuItem.Text = "見出無しテーブル";
        this.ntableTypeMenuItem.Click += new EventHandler(this.paragraphTypeMenuItem_Click);
        // 
        // rowTypeMenuItem
        // 
        this.rowTypeMenuItem.Image = (Image)resources.GetObject("rowTypeMenuItem.Image");
        this.rowTypeMenuItem.Name = "rowTypeMenuItem";
        this.rowTypeMenuItem.Size = new Size(156, 22);
        this.rowTypeMenuItem.Text = "テーブル行";
        this.rowTypeMenuItem.Click += new EventHandler(this.paragraphTypeMenuItem_Click);
        // 
        // ulistTypeMenuItem
        // 
        this.ulistTypeMenuItem.Image = (Image)resources.GetObject("ulistTypeMenuItem.Image");
        this.ulistTypeMenuItem.Name = "ulistTypeMenuItem";
        this.ulistTypeMenuItem.Size = new Size(156, 22);
        this.ulistTypeMenuItem.Text = "順序なしリスト";
        this.ulistTypeMenuItem.Click += new EventHandler(this.paragraphTypeMenuItem_Click);
        // 
        // olistTypeMenuItem
        // 
        this.olistTypeMenuItem.Image = (Image)resources.GetObject("olistTypeMenuItem.Image");
        this.olistTypeMenuItem.Name = "olistTypeMenuItem";
        this.olistTypeMenuItem.Size = new Size(156, 22);
        this.olistTypeMenuItem.Text = "順序付きリスト";
        this.olistTypeMenuItem.Click += new EventHandler(this.paragraphTypeMenuItem_Click);
        // 
        // divisionMenuItem
        // 
        this.divisionMenuItem.Image = (Image)resources.GetObject("divisionMenuItem.Image");
        this.divisionMenuItem.Name = "divisionMenuItem";
        this.divisionMenuItem.Size = new Size(156, 22);
        this.divisionMenuItem.Text = "グループ";
        this.divisionMenuItem.Click += new EventHandler(this.paragraphTypeMenuItem_Click);
        // 
        // pretextMenuItem
        // 
        this.pretextMenuItem.Image = (Image)resources.GetObject("pretextMenuItem.Image");
        this.pretextMenuItem.Name = "pretextMenuItem";
        this.pretextMenuItem.Size = new Size(156, 22);
        this.pretextMenuItem.Text = "整形済みテキスト";
        this.pretextMenuItem.Click += new EventHandler(this.paragraphTypeMenuItem_Click);
        // 
        // dataMenuItem
        // 
        this.dataMenuItem.Image = (Image)resources.GetObject("dataMenuItem.Image");
        this.dataMenuItem.Name = "dataMenuItem";
        this.dataMenuItem.Size = new Size(156, 22);
        this.dataMenuItem.Text = "データ";
        this.dataMenuItem.Click += new EventHandler(this.paragraphTypeMenuItem_Click);
        // 
        // editMenuStrip
        // 
        this.editMenuStrip.ImageScalingSize = new Size(20, 20);
        this.editMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.textUndoMenuItem,
            this.textRedoMenuItem,
            this.toolStripSeparator8,
            this.cutMenuItem,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.toolStripSeparator12,
            this.searchMenuItem,
            this.replaceMenuItem,
            this.toolStripSeparator9,
            this.insertMenuItem,
            this.customMenuItem});
        this.editMenuStrip.Name = "editMenuStrip";
        this.editMenuStrip.Size = new Size(185, 278);
        this.editMenuStrip.Opening += new CancelEventHandler(this.editMenuStrip_Opening);
        // 
        // textUndoMenuItem
        // 
        this.textUndoMenuItem.Image = (Image)resources.GetObject("textUndoMenuItem.Image");
        this.textUndoMenuItem.Name = "textUndoMenuItem";
        this.textUndoMenuItem.ShortcutKeys = Keys.Control | Keys.Z;
        this.textUndoMenuItem.Size = new Size(184, 26);
        this.textUndoMenuItem.Text = "元に戻す(&U)";
        this.textUndoMenuItem.Click += new EventHandler(this.textUndoMenuItem_Click);
        // 
        // textRedoMenuItem
        // 
        this.textRedoMenuItem.Image = (Image)resources.GetObject("textRedoMenuItem.Image");
        this.textRedoMenuItem.Name = "textRedoMenuItem";
        this.textRedoMenuItem.ShortcutKeys = Keys.Control | Keys.Y;
        this.textRedoMenuItem.Size = new Size(184, 26);
        this.textRedoMenuItem.Text = "やり直し(&R)";
        this.textRedoMenuItem.Click += new EventHandler(this.textRedoMenuItem_Click);
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new Size(181, 6);
        // 
        // cutMenuItem
        // 
        this.cutMenuItem.Image = (Image)resources.GetObject("cutMenuItem.Image");
        this.cutMenuItem.Name = "cutMenuItem";
        this.cutMenuItem.ShortcutKeys = Keys.Control | Keys.X;
        this.cutMenuItem.Size = new Size(184, 26);
        this.cutMenuItem.Text = "切り取り(&T)";
        this.cutMenuItem.Click += new EventHandler(this.cutMenuItem_Click);
        // 
        // copyMenuItem
        // 
        this.copyMenuItem.Image = (Image)resources.GetObject("copyMenuItem.Image");
        this.copyMenuItem.Name = "copyMenuItem";
        this.copyMenuItem.ShortcutKeys = Keys.Control | Keys.C;
        this.copyMenuItem.Size = new Size(184, 26);
        this.copyMenuItem.Text = "コピー(&O)";
        this.copyMenuItem.Click += new EventHandler(this.copyMenuItem_Click);
        // 
        // pasteMenuItem
        // 
        this.pasteMenuItem.Image = (Image)resources.GetObject("pasteMenuItem.Image");
        this.pasteMenuItem.Name = "pasteMenuItem";
        this.pasteMenuItem.ShortcutKeys = Keys.Control | Keys.V;
        this.pasteMenuItem.Size = new Size(184, 26);
        this.pasteMenuItem.Text = "貼付け(&P)";
        this.pasteMenuItem.Click += new EventHandler(this.pasteMenuItem_Click);
        // 
        // toolStripSeparator12
        // 
        this.toolStripSeparator12.Name = "toolStripSeparator12";
        this.toolStripSeparator12.Size = new Size(181, 6);
        // 
        // searchMenuItem
        // 
        this.searchMenuItem.Image = (Image)resources.GetObject("searchMenuItem.Image");
        this.searchMenuItem.Name = "searchMenuItem";
        this.searchMenuItem.ShortcutKeys = Keys.Control | Keys.F;
        this.searchMenuItem.Size = new Size(184, 26);
        this.searchMenuItem.Text = "検索(&F)";
        this.searchMenuItem.Click += new EventHandler(this.searchMenuItem_Click);
        // 
        // replaceMenuItem
        // 
        this.replaceMenuItem.Image = (Image)resources.GetObject("replaceMenuItem.Image");
        this.replaceMenuItem.Name = "replaceMenuItem";
        this.replaceMenuItem.ShortcutKeys = Keys.Control | Keys.H;
        this.replaceMenuItem.Size = new Size(184, 26);
        this.replaceMenuItem.Text = "置換(&H)";
        this.replaceMenuItem.Click += new EventHandler(this.replaceMenuItem_Click);
        // 
        // toolStripSeparator9
        // 
        this.toolStripSeparator9.Name = "toolStripSeparator9";
        this.toolStripSeparator9.Size = new Size(181, 6);
        // 
        // insertMenuItem
        // 
        this.insertMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.insertImageMenuItem,
            this.insertInternalLinkMenuItem,
            this.insertExternalLinkMenuItem,
            this.insertVariableMenuItem,
            this.insertBookIndexMenuItem,
            this.insertPartialIndexMenuItem,
            this.insertPageIndexMenuItem});
        this.insertMenuItem.Image = (Image)resources.GetObject("insertMenuItem.Image");
        this.insertMenuItem.Name = "insertMenuItem";
        this.insertMenuItem.Size = new Size(184, 26);
        this.insertMenuItem.Text = "項目の挿入";
        // 
        // insertImageMenuItem
        // 
        this.insertImageMenuItem.Image = (Image)resources.GetObject("insertImageMenuItem.Image");
        this.insertImageMenuItem.Name = "insertImageMenuItem";
        this.insertImageMenuItem.Size = new Size(126, 22);
        this.insertImageMenuItem.Text = "画像";
        this.insertImageMenuItem.Click += new EventHandler(this.insertImageMenuItem_Click);
        // 
        // insertInternalLinkMenuItem
        // 
        this.insertInternalLinkMenuItem.Image = (Image)resources.GetObject("insertInternalLinkMenuItem.Image");
        this.insertInternalLinkMenuItem.Name = "insertInternalLinkMenuItem";
        this.insertInternalLinkMenuItem.Size = new Size(126, 22);
        this.insertInternalLinkMenuItem.Text = "内部リンク";
        this.insertInternalLinkMenuItem.Click += new EventHandler(this.insertInternalLinkMenuItem_Click);
        // 
        // insertExternalLinkMenuItem
        // 
        this.insertExternalLinkMenuItem.Image = (Image)resources.GetObject("insertExternalLinkMenuItem.Image");
        this.insertExternalLinkMenuItem.Name = "insertExternalLinkMenuItem";
        this.insertExternalLinkMenuItem.Size = new Size(126, 22);
        this.insertExternalLinkMenuItem.Text = "外部リンク";
        this.insertExternalLinkMenuItem.Click += new EventHandler(this.insertExternalLinkMenuItem_Click);
        // 
        // insertVariableMenuItem
        // 
        this.insertVariableMenuItem.Image = (Image)resources.GetObject("insertVariableMenuItem.Image");
        this.insertVariableMenuItem.Name = "insertVariableMenuItem";
        this.insertVariableMenuItem.Size = new Size(126, 22);
        this.insertVariableMenuItem.Text = "変数";
        this.insertVariableMenuItem.Click += new EventHandler(this.insertVariableMenuItem_Click);
        // 
        // insertBookIndexMenuItem
        // 
        this.insertBookIndexMenuItem.Image = (Image)resources.GetObject("insertBookIndexMenuItem.Image");
        this.insertBookIndexMenuItem.Name = "insertBookIndexMenuItem";
        this.insertBookIndexMenuItem.Size = new Size(126, 22);
        this.insertBookIndexMenuItem.Text = "文書目次";
        this.insertBookIndexMenuItem.Click += new EventHandler(this.insertBookIndexMenuItem_Click);
        // 
        // insertPartialIndexMenuItem
        // 
        this.insertPartialIndexMenuItem.Image = (Image)resources.GetObject("insertPartialIndexMenuItem.Image");
        this.insertPartialIndexMenuItem.Name = "insertPartialIndexMenuItem";
        this.insertPartialIndexMenuItem.Size = new Size(126, 22);
        this.insertPartialIndexMenuItem.Text = "部分目次";
        this.insertPartialIndexMenuItem.Click += new EventHandler(this.insertPartialIndexMenuItem_Click);
        // 
        // insertPageIndexMenuItem
        // 
        this.insertPageIndexMenuItem.Image = (Image)resources.GetObject("insertPageIndexMenuItem.Image");
        this.insertPageIndexMenuItem.Name = "insertPageIndexMenuItem";
        this.insertPageIndexMenuItem.Size = new Size(126, 22);
        this.insertPageIndexMenuItem.Text = "ページ目次";
        this.insertPageIndexMenuItem.Click += new EventHandler(this.insertPageIndexMenuItem_Click);
        // 
        // customMenuItem
        // 
        this.customMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.encodeMenuItem,
            this.nobrMenuItem,
            this.hideMenuItem,
            this.separatorMenuItem});
        this.customMenuItem.Name = "customMenuItem";
        this.customMenuItem.Size = new Size(184, 26);
        this.customMenuItem.Text = "カスタム機能";
        this.customMenuItem.DropDownOpening += new EventHandler(this.customMenuItem_DropDownOpening);
        // 
        // encodeMenuItem
        // 
        this.encodeMenuItem.Name = "encodeMenuItem";
        this.encodeMenuItem.Size = new Size(180, 22);
        this.encodeMenuItem.Text = "HTMLエンコード";
        this.encodeMenuItem.Click += new EventHandler(this.encodeMenuItem_Click);
        // 
        // nobrMenuItem
        // 
        this.nobrMenuItem.Name = "nobrMenuItem";
        this.nobrMenuItem.Size = new Size(180, 22);
        this.nobrMenuItem.Text = "改行タグ抑制";
        this.nobrMenuItem.Click += new EventHandler(this.nobrMenuItem_Click);
        // 
        // hideMenuItem
        // 
        this.hideMenuItem.Name = "hideMenuItem";
        this.hideMenuItem.Size = new Size(180, 22);
        this.hideMenuItem.Text = "非表示";
        this.hideMenuItem.Click += new EventHandler(this.hideMenuItem_Click);
        // 
        // separatorMenuItem
        // 
        this.separatorMenuItem.Name = "separatorMenuItem";
        this.separatorMenuItem.Size = new Size(180, 22);
        this.separatorMenuItem.Text = "カラムセパレータ";
        this.separatorMenuItem.Click += new EventHandler(this.separatorMenuItem_Click);
        // 
        // paragraphImageList
        // 
        this.paragraphImageList.ImageStream = (ImageListStreamer)resources.GetObject("paragraphImageList.ImageStream");
        this.paragraphImageList.TransparentColor = Color.Transparent;
        this.paragraphImageList.Images.SetKeyName(0, "add.png");
        this.paragraphImageList.Images.SetKeyName(1, "mtable.png");
        this.paragraphImageList.Images.SetKeyName(2, "rtable.png");
        this.paragraphImageList.Images.SetKeyName(3, "row.png");
        this.paragraphImageList.Images.SetKeyName(4, "text_list_bullets.png");
        this.paragraphImageList.Images.SetKeyName(5, "text_list_numbers.png");
        this.paragraphImageList.Images.SetKeyName(6, "chart.png");
        this.paragraphImageList.Images.SetKeyName(7, "pre_code.png");
        this.paragraphImageList.Images.SetKeyName(8, "data.png");
        // 
        // titlePanel
        // 
        this.titlePanel.BackColor = Color.FromArgb(192, 64, 0);
        this.titlePanel.ContextMenuStrip = this.topMenuStrip;
        this.titlePanel.Controls.Add(this.titleTextBox);
        this.titlePanel.Dock = DockStyle.Top;
        this.titlePanel.Location = new Point(0, 27);
        this.titlePanel.Name = "titlePanel";
        this.titlePanel.Size = new Size(772, 25);
        this.titlePanel.TabIndex = 5;
        this.titlePanel.Paint += new PaintEventHandler(this.titlePanel_Paint);
        // 
        // topMenuStrip
        // 
        this.topMenuStrip.ImageScalingSize = new Size(24, 24);
        this.topMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.pasteTopParagraphMenuItem});
        this.topMenuStrip.Name = "topMenuStrip";
        this.topMenuStrip.Size = new Size(204, 34);
        // 
        // pasteTopParagraphMenuItem
        // 
        this.pasteTopParagraphMenuItem.Image = (Image)resources.GetObject("pasteTopParagraphMenuItem.Image");
        this.pasteTopParagraphMenuItem.Name = "pasteTopParagraphMenuItem";
        this.pasteTopParagraphMenuItem.ShortcutKeys = Keys.Control | Keys.V;
        this.pasteTopParagraphMenuItem.Size = new Size(203, 30);
        this.pasteTopParagraphMenuItem.Text = "段落を貼付け(&P)";
        this.pasteTopParagraphMenuItem.Click += new EventHandler(this.pasteParagraphMenuItem_Click);
        // 
        // titleTextBox
        // 
        this.titleTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.titleTextBox.BackColor = Color.FromArgb(192, 64, 0);
        this.titleTextBox.BorderStyle = BorderStyle.None;
        this.titleTextBox.ContextMenuStrip = this.editMenuStrip;
        this.titleTextBox.Font = new Font("MS UI Gothic", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
        this.titleTextBox.ForeColor = Color.White;
        this.titleTextBox.Location = new Point(12, 2);
        this.titleTextBox.Multiline = false;
        this.titleTextBox.Name = "titleTextBox";
        this.titleTextBox.Size = new Size(761, 21);
        this.titleTextBox.TabIndex = 0;
        this.titleTextBox.TabStop = false;
        this.titleTextBox.Text = "野鳥観察とは";
        this.titleTextBox.TextChanged += new EventHandler(this.titleTextBox_TextChanged);
        this.titleTextBox.Enter += new EventHandler(this.titleTextBox_Enter);
        this.titleTextBox.Leave += new EventHandler(this.titleTextBox_Leave);
        // 
        // addAboveButton
        // 
        this.addAboveButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.addAboveButton.Image = (Image)resources.GetObject("addAboveButton.Image");
        this.addAboveButton.ImageTransparentColor = Color.Magenta;
        this.addAboveButton.Name = "addAboveButton";
        this.addAboveButton.Size = new Size(24, 24);
        this.addAboveButton.Text = "同列上に追加";
        this.addAboveButton.Click += new EventHandler(this.addAboveMenuItem_Click);
        // 
        // addBelowButton
        // 
        this.addBelowButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.addBelowButton.Image = (Image)resources.GetObject("addBelowButton.Image");
        this.addBelowButton.ImageTransparentColor = Color.Magenta;
        this.addBelowButton.Name = "addBelowButton";
        this.addBelowButton.Size = new Size(24, 24);
        this.addBelowButton.Text = "同列下に追加";
        this.addBelowButton.ToolTipText = "同列下に追加";
        this.addBelowButton.Click += new EventHandler(this.addbelowMenuItem_Click);
        // 
        // addChildButton
        // 
        this.addChildButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.addChildButton.Image = (Image)resources.GetObject("addChildButton.Image");
        this.addChildButton.ImageTransparentColor = Color.Magenta;
        this.addChildButton.Name = "addChildButton";
        this.addChildButton.Size = new Size(24, 24);
        this.addChildButton.Text = "子を追加";
        this.addChildButton.Click += new EventHandler(this.addChildMenuItem_Click);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new Size(6, 27);
        // 
        // moveUpButton
        // 
        this.moveUpButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.moveUpButton.Image = (Image)resources.GetObject("moveUpButton.Image");
        this.moveUpButton.Name = "moveUpButton";
        this.moveUpButton.Size = new Size(24, 24);
        this.moveUpButton.Text = "上に移動";
        this.moveUpButton.Click += new EventHandler(this.moveUpMenuItem_Click);
        // 
        // moveDownButton
        // 
        this.moveDownButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.moveDownButton.Image = (Image)resources.GetObject("moveDownButton.Image");
        this.moveDownButton.Name = "moveDownButton";
        this.moveDownButton.Size = new Size(24, 24);
        this.moveDownButton.Text = "下に移動";
        this.moveDownButton.Click += new EventHandler(this.moveDownMenuItem_Click);
        // 
        // moveLeftButton
        // 
        this.moveLeftButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.moveLeftButton.Image = (Image)resources.GetObject("moveLeftButton.Image");
        this.moveLeftButton.Name = "moveLeftButton";
        this.moveLeftButton.Size = new Size(24, 24);
        this.moveLeftButton.Text = "左に移動";
        this.moveLeftButton.Click += new EventHandler(this.moveLeftMenuItem_Click);
        // 
        // moveRightButton
        // 
        this.moveRightButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.moveRightButton.Image = (Image)resources.GetObject("moveRightButton.Image");
        this.moveRightButton.Name = "moveRightButton";
        this.moveRightButton.Size = new Size(24, 24);
        this.moveRightButton.Text = "右に移動";
        this.moveRightButton.Click += new EventHandler(this.moveRightMenuItem_Click);
        // 
        // moveRightSingleButton
        // 
        this.moveRightSingleButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.moveRightSingleButton.Image = (Image)resources.GetObject("moveRightSingleButton.Image");
        this.moveRightSingleButton.Name = "moveRightSingleButton";
        this.moveRightSingleButton.Size = new Size(24, 24);
        this.moveRightSingleButton.Text = "右に移動";
        this.moveRightSingleButton.Click += new EventHandler(this.moveRightSingleMenuItem_Click);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        this.toolStripSeparator6.Size = new Size(6, 27);
        // 
        // removeButton
        // 
        this.removeButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.removeButton.Image = (Image)resources.GetObject("removeButton.Image");
        this.removeButton.Name = "removeButton";
        this.removeButton.Size = new Size(24, 24);
        this.removeButton.Text = "段落を削除";
        this.removeButton.Click += new EventHandler(this.removeParagraphMenuItem_Click);
        // 
        // toolStripSeparator7
        // 
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        this.toolStripSeparator7.Size = new Size(6, 27);
        // 
        // showIDButton
        // 
        this.showIDButton.CheckOnClick = true;
        this.showIDButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.showIDButton.Image = (Image)resources.GetObject("showIDButton.Image");
        this.showIDButton.Name = "showIDButton";
        this.showIDButton.Size = new Size(24, 24);
        this.showIDButton.Text = "ID表示";
        this.showIDButton.CheckedChanged += new EventHandler(this.showIDButton_CheckedChanged);
        // 
        // showStyleButton
        // 
        this.showStyleButton.CheckOnClick = true;
        this.showStyleButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.showStyleButton.Image = (Image)resources.GetObject("showStyleButton.Image");
        this.showStyleButton.Name = "showStyleButton";
        this.showStyleButton.Size = new Size(24, 24);
        this.showStyleButton.Text = "スタイル表示";
        this.showStyleButton.CheckedChanged += new EventHandler(this.showStyleButton_CheckedChanged);
        // 
        // toolStripSeparator11
        // 
        this.toolStripSeparator11.Name = "toolStripSeparator11";
        this.toolStripSeparator11.Size = new Size(6, 27);
        // 
        // paragraphUndoButton
        // 
        this.paragraphUndoButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.paragraphUndoButton.Image = (Image)resources.GetObject("paragraphUndoButton.Image");
        this.paragraphUndoButton.Name = "paragraphUndoButton";
        this.paragraphUndoButton.Size = new Size(24, 24);
        this.paragraphUndoButton.Text = "段落を元に戻す";
        this.paragraphUndoButton.Click += new EventHandler(this.paragraphUndoMenuItem_Click);
        // 
        // paragraphRedoButton
        // 
        this.paragraphRedoButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.paragraphRedoButton.Image = (Image)resources.GetObject("paragraphRedoButton.Image");
        this.paragraphRedoButton.Name = "paragraphRedoButton";
        this.paragraphRedoButton.Size = new Size(24, 24);
        this.paragraphRedoButton.Text = "段落をやり直し";
        this.paragraphRedoButton.Click += new EventHandler(this.paragraphRedoMenuItem_Click);
        // 
        // saveButton
        // 
        this.saveButton.Alignment = ToolStripItemAlignment.Right;
        this.saveButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.saveButton.Image = (Image)resources.GetObject("saveButton.Image");
        this.saveButton.Name = "saveButton";
        this.saveButton.Size = new Size(24, 24);
        this.saveButton.Text = "文書を保存";
        this.saveButton.Click += new EventHandler(this.saveButton_Click);
        // 
        // purposeDropDownButton
        // 
        this.purposeDropDownButton.Alignment = ToolStripItemAlignment.Right;
        this.purposeDropDownButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
        this.purposeDropDownButton.Image = (Image)resources.GetObject("purposeDropDownButton.Image");
        this.purposeDropDownButton.ImageTransparentColor = Color.Magenta;
        this.purposeDropDownButton.Name = "purposeDropDownButton";
        this.purposeDropDownButton.Size = new Size(72, 24);
        this.purposeDropDownButton.Text = "WEBページ";
        this.purposeDropDownButton.ToolTipText = "文書目的を選択";
        // 
        // toolStrip
        // 
        this.toolStrip.BackColor = Color.FromArgb(255, 192, 128);
        this.toolStrip.ImageScalingSize = new Size(20, 20);
        this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.addAboveButton,
            this.addBelowButton,
            this.addChildButton,
            this.toolStripSeparator5,
            this.moveUpButton,
            this.moveDownButton,
            this.moveLeftButton,
            this.moveRightButton,
            this.moveRightSingleButton,
            this.toolStripSeparator6,
            this.removeButton,
            this.toolStripSeparator7,
            this.showIDButton,
            this.showStyleButton,
            this.toolStripSeparator11,
            this.paragraphUndoButton,
            this.paragraphRedoButton,
            this.saveButton,
            this.purposeDropDownButton,
            this.purposeLabel,
            this.toolStripSeparator13,
            this.searchButton,
            this.replaceButton});
        this.toolStrip.Location = new Point(0, 0);
        this.toolStrip.Name = "toolStrip";
        this.toolStrip.Size = new Size(772, 27);
        this.toolStrip.TabIndex = 2;
        this.toolStrip.Text = "toolStrip1";
        // 
        // purposeLabel
        // 
        this.purposeLabel.Alignment = ToolStripItemAlignment.Right;
        this.purposeLabel.Name = "purposeLabel";
        this.purposeLabel.Size = new Size(55, 24);
        this.purposeLabel.Text = "文書目的";
        // 
        // toolStripSeparator13
        // 
        this.toolStripSeparator13.Name = "toolStripSeparator13";
        this.toolStripSeparator13.Size = new Size(6, 27);
        // 
        // searchButton
        // 
        this.searchButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.searchButton.Image = (Image)resources.GetObject("searchButton.Image");
        this.searchButton.ImageTransparentColor = Color.Magenta;
        this.searchButton.Name = "searchButton";
        this.searchButton.Size = new Size(24, 24);
        this.searchButton.Text = "toolStripButton1";
        this.searchButton.ToolTipText = "検索";
        this.searchButton.Click += new EventHandler(this.searchMenuItem_Click);
        // 
        // replaceButton
        // 
        this.replaceButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.replaceButton.Image = (Image)resources.GetObject("replaceButton.Image");
        this.replaceButton.ImageTransparentColor = Color.Magenta;
        this.replaceButton.Name = "replaceButton";
        this.replaceButton.Size = new Size(24, 24);
        this.replaceButton.Text = "toolStripButton2";
        this.replaceButton.ToolTipText = "置換";
        this.replaceButton.Click += new EventHandler(this.replaceMenuItem_Click);
        // 
        // vScrollBar
        // 
        this.vScrollBar.Dock = DockStyle.Right;
        this.vScrollBar.Location = new Point(755, 52);
        this.vScrollBar.Name = "vScrollBar";
        this.vScrollBar.Size = new Size(17, 429);
        this.vScrollBar.TabIndex = 2;
        this.vScrollBar.Scroll += new ScrollEventHandler(this.vScrollBar_Scroll);
        this.vScrollBar.ValueChanged += new EventHandler(this.vScrollBar_ValueChanged);
        // 
        // editPanel
        // 
        this.editPanel.BackColor = Color.WhiteSmoke;
        this.editPanel.Controls.Add(this.textBox);
        this.editPanel.Dock = DockStyle.Fill;
        this.editPanel.Location = new Point(0, 52);
        this.editPanel.Name = "editPanel";
        this.editPanel.Size = new Size(755, 429);
        this.editPanel.TabIndex = 3;
        this.editPanel.SizeChanged += new EventHandler(this.editPanel_SizeChanged);
        this.editPanel.Paint += new PaintEventHandler(this.editPanel_Paint);
        this.editPanel.MouseClick += new MouseEventHandler(this.editPanel_MouseDown);
        // 
        // textBox
        // 
        this.textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.textBox.BackColor = Color.FromArgb(255, 255, 192);
        this.textBox.BorderStyle = BorderStyle.None;
        this.textBox.ContextMenuStrip = this.editMenuStrip;
        this.textBox.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
        this.textBox.HideSelection = false;
        this.textBox.Location = new Point(14, 15);
        this.textBox.Name = "textBox";
        this.textBox.ScrollBars = RichTextBoxScrollBars.Vertical;
        this.textBox.Size = new Size(725, 130);
        this.textBox.TabIndex = 1;
        this.textBox.Text = "";
        this.textBox.Visible = false;
        this.textBox.TextChanged += new EventHandler(this.textBox_TextChanged);
        this.textBox.KeyDown += new KeyEventHandler(this.textBox_KeyDown);
        // 
        // PageEditor
        // 
        this.AutoScaleMode = AutoScaleMode.None;
        this.AutoScroll = true;
        this.Controls.Add(this.editPanel);
        this.Controls.Add(this.vScrollBar);
        this.Controls.Add(this.titlePanel);
        this.Controls.Add(this.toolStrip);
        this.Name = "PageEditor";
        this.Size = new Size(772, 481);
        this.KeyDown += new KeyEventHandler(this.PageEditor_KeyDown);
        this.paragraphMenuStrip.ResumeLayout(false);
        this.editMenuStrip.ResumeLayout(false);
        this.titlePanel.ResumeLayout(false);
        this.topMenuStrip.ResumeLayout(false);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.editPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Page-level undo history: a list of bundles, each one user action made of one or more
    /// operations, with undoPoint marking the boundary. Bundles before it can be undone and those
    /// from it on can be redone; starting a new bundle drops that redo tail.
    /// </summary>
    public class UndoManager
    {
        /// <summary>
        /// Operations of one user action, undone and redone together.
        /// </summary>
        private class BundleOperation
        {
            public List<Operation> operationList = new List<Operation>();
        }

        private List<BundleOperation> undoList = new List<BundleOperation>();
        /// <summary>
        /// Bundle that operations with newBundle false are appended to; set by
        /// BeginBundleOperation.
        /// </summary>
        private BundleOperation bundleOperation;
        /// <summary>
        /// Number of bundles currently applied.
        /// </summary>
        private int undoPoint;

        public bool CanUndo
        {
            get { return this.undoPoint > 0; }
        }

        public bool CanRedo
        {
            get { return this.undoPoint < this.undoList.Count; }
        }

        /// <summary>
        /// Empties the history, so nothing can be undone or redone.
        /// </summary>
        public void ClearUndo()
        {
            this.undoList.Clear();
            this.undoPoint = 0;
        }

        /// <summary>
        /// Discards undone bundles, appends an empty one and moves undoPoint past it. E.g. 5
        /// bundles with undoPoint 3 keeps 3, adds one, and undoPoint becomes 4.
        /// </summary>
        public void BeginBundleOperation()
        {
            while (this.undoList.Count > this.undoPoint)
                this.undoList.RemoveAt(this.undoPoint);
            this.bundleOperation = new BundleOperation();
            this.undoList.Add(this.bundleOperation);
            this.undoPoint = this.undoList.Count;
        }

        /// <summary>
        /// Structural record for insert and remove: the parent (null for top level) and the list
        /// position. Overload resolution picks this form when the third argument is an int.
        /// </summary>
        public void AddOperation(OperationType operationType, Paragraph parentParagraph, int index, Paragraph paragraph, bool newBundle)
        {
            if (newBundle)
                this.BeginBundleOperation();
            Operation operation = new Operation();
            operation.OperationType = operationType;
            operation.ParentParagraph = parentParagraph;
            operation.Index = index;
            operation.Paragraph = paragraph;
            this.bundleOperation.operationList.Add(operation);
        }

        /// <summary>
        /// Value record for type, ID, style, text and title changes, keeping the old value for undo
        /// and the new one for redo.
        /// </summary>
        public void AddOperation(OperationType operationType, Paragraph paragraph, object oldData, object newData, bool newBundle)
        {
            if (newBundle)
                this.BeginBundleOperation();
            Operation operation = new Operation();
            operation.OperationType = operationType;
            operation.Paragraph = paragraph;
            operation.oldData = oldData;
            operation.newData = newData;
            this.bundleOperation.operationList.Add(operation);
        }

        /// <summary>
        /// Steps undoPoint back and returns that bundle's operations in recorded order, which the
        /// caller runs in reverse; null when nothing is left.
        /// </summary>
        public List<Operation> Undo()
        {
            if (this.undoPoint == 0)
                return null;
            return this.undoList[--this.undoPoint].operationList;
        }

        /// <summary>
        /// Returns the next bundle's operations and steps undoPoint forward; null when there is
        /// nothing to redo.
        /// </summary>
        public List<Operation> Redo()
        {
            if (this.undoPoint >= this.undoList.Count)
                return null;
            return this.undoList[this.undoPoint++].operationList;
        }
    }

    public enum OperationType
    {
        InsertParagraph, RemoveParagraph, ModifyType, ModifyID, ModifyStyle, ModifyText, ModifyBookTitle, ModifyPageTitle
    }

    /// <summary>
    /// Insert and remove use ParentParagraph and Index; the value changes use Paragraph with
    /// oldData and newData.
    /// </summary>
    public class Operation
    {
        public OperationType OperationType;
        public Paragraph ParentParagraph;
        public int Index;
        public Paragraph Paragraph;
        public object oldData;
        public object newData;
    }

    /// <summary>
    /// Field order matches the Win32 RECT layout, since it is passed by reference to ScrollWindow.
    /// </summary>
    public struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}

}
