/*
 * Tests the page editor's paragraph work (add, edit, move, remove, copy, paste, and insert image
 * and link) together with undo and redo. EditorWindow wraps a shown main window with its start
 * panel closed and turns clicks into direct calls of the editor's private mouse and menu handlers.
 * Paragraphs are found by their text and clicked through their Rect, and a click far below the
 * page ends each edit. xUnit builds a new PageEditorTest, and so a new EditorWindow, for every
 * test and disposes it afterwards, closing the form. Text renders the open page's tree as a string
 * like A,B(b),C, so each step is checked in one comparison.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    /// <summary>The main window with its page editor shown; drives the editor's own handlers.</summary>
    public class EditorWindow : IDisposable
    {
        /// <summary>
        /// Shown in the field initializer, so the form already exists when the constructor closes
        /// the start panel.
        /// </summary>
        public readonly MainForm Form = TestUtil.ShowMainForm();
        public readonly PageEditor Editor;

        public EditorWindow()
        {
            // Passes a LinkLabel tagged closeStart as the clicked link, so the start panel closes
            // and the page editor can take the clicks.
            TestUtil.Click(Form, "startPanel_CommandClicked", new LinkLabel { Tag = "closeStart" });
            Editor = TestUtil.Get<PageEditor>(Form, "pageEditor");
        }

        public void Dispose() { TestUtil.CloseMainForm(Form); }

        /// <summary>
        /// These properties are read again on every access, so they follow whichever page a tree
        /// selection opened.
        /// </summary>
        public Book Book => TestUtil.Get<Book>(Form, "book");
        public TreeView Tree => TestUtil.Get<TreeView>(TestUtil.Get<BookEditor>(Form, "bookEditor"), "treeView");
        public Page Page => TestUtil.Get<Page>(Editor, "page");
        public RichTextBox TextBox => TestUtil.Get<RichTextBox>(Editor, "textBox");
        /// <summary>
        /// Searches the whole page depth first and returns the first paragraph whose text matches
        /// exactly; First throws if none matches.
        /// </summary>
        public Paragraph P(string text) => Walk(Page.ParagraphList).First(p => p.Text == text);

        /// <summary>
        /// Pre-order walk: each paragraph, then its children, recursively.
        /// </summary>
        static IEnumerable<Paragraph> Walk(List<Paragraph> list) => list.SelectMany(p => new[] { p }.Concat(Walk(p.ParagraphList)));

        /// <summary>The open page as "A(B,C),D".</summary>
        public string Text(List<Paragraph> list = null)
            => string.Join(",", (list ?? Page.ParagraphList).Select(p => p.Text + (p.ParagraphList.Count > 0 ? "(" + Text(p.ParagraphList) + ")" : "")));

        /// <summary>
        /// A single left-button click at editor panel coordinates, sent straight to the panel's
        /// mouse-down handler.
        /// </summary>
        public void Mouse(int x, int y)
            => TestUtil.Call(Editor, "editPanel_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));

        /// <summary>Clicks the top-level add icon under the last paragraph and types each text.</summary>
        public void Append(params string[] texts)
        {
            foreach (var text in texts)
            {
                // Clicks 12 pixels below the bottom of the last paragraph. That bottom is read
                // again for each text, so every new paragraph goes under the one typed before it.
                Mouse(10, TestUtil.Get<int>(Editor, "lastParagraphBottom") + 12);
                TextBox.Text = text;
            }
            Commit();
        }

        /// <summary>Clicks a paragraph's text (column 0), ID (1) or style (2).</summary>
        public void Select(string text, int column = 0)
        {
            var r = P(text).Rect;
            // Column 0 is clicked inside the text. The ID and style columns start just right of
            // the text rect and are taken as 120 pixels wide. For a rect ending at x 300, column 1
            // is clicked at 302 and column 2 at 422.
            Mouse(column == 0 ? r.X + 2 : r.Right + 2 + (column - 1) * 120, r.Y + 2);
        }

        /// <summary>Runs a command on a paragraph, and types into the paragraph it opens.</summary>
        public void Do(string text, string handler, string type = null)
        {
            Select(text);
            TestUtil.Click(Editor, handler);
            // Typing only happens when the command opened a new paragraph for editing.
            if (type != null) TextBox.Text = type;
            Commit();
        }

        /// <summary>Clicks the empty space far below, which ends an edit.</summary>
        public void Commit() => Mouse(600, 5000);

        /// <summary>
        /// Each step is one menu click, so Undo(2) reverts the two latest recorded steps.
        /// </summary>
        public void Undo(int n = 1) { for (; n > 0; n--) TestUtil.Click(Editor, "paragraphUndoMenuItem_Click"); }
        public void Redo(int n = 1) { for (; n > 0; n--) TestUtil.Click(Editor, "paragraphRedoMenuItem_Click"); }

        /// <summary>Adds a page below the first through the tree and opens it.</summary>
        public TreeNode AddPage(params string[] texts)
        {
            TestUtil.Click(TestUtil.Get<BookEditor>(Form, "bookEditor"), "addbelowMenuItem_Click");
            // The book root's second child is the page just added below the first.
            Tree.SelectedNode = Tree.Nodes[0].Nodes[1];
            Append(texts);
            return Tree.SelectedNode;
        }
    }

    public class PageEditorTest : IDisposable
    {
        /// <summary>
        /// One window per test, closed by Dispose after that test.
        /// </summary>
        readonly EditorWindow w = new EditorWindow();
        public void Dispose() { w.Dispose(); }

        [Fact]
        public void ParagraphsAreAddedAboveBelowAndAsChildWithUndoAndRedo()
        {
            w.Append("A");
            w.Do("A", "addbelowMenuItem_Click", "C");
            w.Do("C", "addAboveMenuItem_Click", "B");
            w.Do("B", "addChildMenuItem_Click", "b");
            Assert.Equal("A,B(b),C", w.Text());
            Assert.StartsWith("*", w.Form.Text);
            // Adding b and typing its text count as two undo steps here, so two undos remove only
            // b.
            w.Undo(2);
            Assert.Equal("A,B,C", w.Text());
            w.Redo(2);
            Assert.Equal("A,B(b),C", w.Text());
        }

        [Fact]
        public void TextIdAndStyleAreEditedInPlaceEachUndoneAlone()
        {
            w.Append("A");
            // Turning on the ID and style columns lets Select's column 1 and 2 clicks land on
            // them.
            TestUtil.Get<ToolStripButton>(w.Editor, "showIDButton").Checked = true;
            TestUtil.Get<ToolStripButton>(w.Editor, "showStyleButton").Checked = true;
            w.Select("A", 1);
            w.TextBox.Text = "id1";
            w.Select("A", 2);
            w.TextBox.Text = "cls";
            w.Select("A");
            w.TextBox.Text = "A2";
            w.Commit();
            w.Select("A2");                  // an unchanged edit records nothing
            w.Commit();
            var p = w.P("A2");
            Assert.Equal(new[] { "id1", "cls" }, new[] { p.ID, p.Style });
            // Undo runs in reverse order of the edits, one step at a time: text, then style, then
            // ID.
            w.Undo();
            Assert.Equal("A", p.Text);
            w.Undo();
            Assert.Equal(new[] { "id1", "" }, new[] { p.ID, p.Style });
            w.Undo();
            Assert.Equal("", p.ID);
        }

        [Fact]
        public void PageTitleIsEditedAndUndone()
        {
            var title = TestUtil.Get<RichTextBox>(w.Editor, "titleTextBox");
            // The spaces are trimmed when the box loses focus, and the tree node takes the same
            // title.
            title.Text = " T ";
            TestUtil.Click(w.Editor, "titleTextBox_Leave");
            Assert.Equal("T", w.Page.PageTitle);
            Assert.Equal("T", w.Tree.Nodes[0].Nodes[0].Text);
            // The title change is undone through the same paragraph undo command.
            w.Undo();
            Assert.Equal(("", ""), (w.Page.PageTitle, w.Tree.Nodes[0].Nodes[0].Text));
            TestUtil.Click(w.Editor, "paragraphRedoMenuItem_Click");
            Assert.Equal(("T", "T"), (w.Page.PageTitle, w.Tree.Nodes[0].Nodes[0].Text));
        }

        [Fact]
        public void MovesUpDownRightLeftAndRightAloneEachUndoInOneStep()
        {
            w.Append("A", "B", "C", "D");
            // moveRight makes C the last child of its previous sibling B; D then follows C under
            // B.
            w.Do("C", "moveRightMenuItem_Click");
            w.Do("D", "moveRightMenuItem_Click");
            Assert.Equal("A,B(C,D)", w.Text());
            w.Do("C", "moveDownMenuItem_Click");
            Assert.Equal("A,B(D,C)", w.Text());
            w.Do("C", "moveUpMenuItem_Click");
            Assert.Equal("A,B(C,D)", w.Text());
            w.Do("C", "moveLeftMenuItem_Click");      // later siblings become its children
            Assert.Equal("A,B,C(D)", w.Text());
            w.Undo();
            Assert.Equal("A,B(C,D)", w.Text());
            // moveRightSingle moves B alone under A. B's children C and D come along as B's
            // following siblings.
            w.Do("B", "moveRightSingleMenuItem_Click");
            Assert.Equal("A(B,C,D)", w.Text());
            w.Undo();
            // Plain moveRight takes B under A together with its children.
            w.Do("B", "moveRightMenuItem_Click");
            Assert.Equal("A(B(C,D))", w.Text());
            // Five moves are still recorded: C and D right, C down and up, and B right. Undoing
            // them gives the flat list back, while Append's typing stays.
            w.Undo(5);
            Assert.Equal("A,B,C,D", w.Text());
        }

        [Fact]
        public void MovesCrossIntoTheNeighbourOfTheParentAndStopAtTheEnds()
        {
            w.Append("A", "B");
            w.Do("A", "addChildMenuItem_Click", "a");
            w.Do("B", "addChildMenuItem_Click", "b");
            w.Do("b", "moveUpMenuItem_Click");        // first child: to the end of A
            Assert.Equal("A(a,b),B", w.Text());
            w.Do("b", "moveDownMenuItem_Click");      // last child: to the front of B
            Assert.Equal("A(a),B(b)", w.Text());
            // Each of these four has nowhere to go: A is first, B is last, A has no previous
            // sibling to go under, and A is already at the top level.
            w.Do("A", "moveUpMenuItem_Click");
            w.Do("B", "moveDownMenuItem_Click");
            w.Do("A", "moveRightMenuItem_Click");
            w.Do("A", "moveLeftMenuItem_Click");
            Assert.Equal("A(a),B(b)", w.Text());
            // The undo reverts the move down of b, which shows that none of the four no-op moves
            // recorded a step.
            w.Undo();
            Assert.Equal("A(a,b),B", w.Text());
            // A first child whose parent is a first child too stays: the paragraphs before are cousins.
            w.Do("b", "addChildMenuItem_Click", "x");
            w.Do("B", "addChildMenuItem_Click", "c");
            w.Do("c", "addChildMenuItem_Click", "y");
            w.Do("y", "moveUpMenuItem_Click");
            Assert.Equal("A(a,b(x)),B(c(y))", w.Text());
        }

        [Fact]
        public void TypeChangesWithUndoAndAMoveToTheTopMakesItAuto()
        {
            w.Append("A", "B");
            // Nesting B under A is what enables the type menu.
            w.Do("B", "moveRightMenuItem_Click");
            w.Select("B");
            Assert.True(TestUtil.Get<ToolStripMenuItem>(w.Editor, "paragraphTypeMenuItem").Enabled);
            // The shared type handler reads the chosen type from the menu item passed as sender.
            TestUtil.Click(w.Editor, "paragraphTypeMenuItem_Click", TestUtil.Get<ToolStripMenuItem>(w.Editor, "ulistTypeMenuItem"));
            Assert.Equal(ParagraphType.ulist, w.P("B").ParagraphType);
            w.Undo();
            Assert.Equal(ParagraphType.auto, w.P("B").ParagraphType);
            w.Redo();
            // Moving back to the top level resets the type to auto and disables the type menu.
            w.Do("B", "moveLeftMenuItem_Click");
            Assert.Equal(ParagraphType.auto, w.P("B").ParagraphType);
            w.Select("B");
            Assert.False(TestUtil.Get<ToolStripMenuItem>(w.Editor, "paragraphTypeMenuItem").Enabled);
            // Undoing the move restores both the nesting and the ulist type.
            w.Undo();
            Assert.Equal("A(B)", w.Text());
            Assert.Equal(ParagraphType.ulist, w.P("B").ParagraphType);
        }

        [Fact]
        public void LineBreaksAreStoredAsCrLfAndAVisitChangesNothing()
        {
            w.Append("x");
            var p = w.P("x");
            // Set directly so the stored text holds a CRLF before the editor ever shows it.
            p.Text = "first\r\nsecond";
            // RichTextBox keeps line breaks as \n, so visiting and committing without typing must
            // not rewrite the stored CRLF.
            w.Select(p.Text);
            w.Select(p.Text);
            w.Commit();
            Assert.Equal("first\r\nsecond", p.Text);
            w.Select(p.Text);
            w.TextBox.Text += "\nthird";      // a typed line break
            w.Commit();
            // The typed \n is stored as \r\n like the existing break.
            Assert.Equal("first\r\nsecond\r\nthird", p.Text);
        }

        [Fact]
        public void RemoveIsUndoneToTheSamePlace()
        {
            w.Append("A", "B", "C");
            w.Select("B");
            TestUtil.Click(w.Editor, "removeParagraphMenuItem_Click");
            // No paragraph is the target now, so these do nothing.
            TestUtil.Click(w.Editor, "removeParagraphMenuItem_Click");
            TestUtil.Click(w.Editor, "addbelowMenuItem_Click");
            // With no paragraph targeted, the remove button is disabled.
            Assert.False(TestUtil.Get<ToolStripButton>(w.Editor, "removeButton").Enabled);
            Assert.Equal("A,C", w.Text());
            w.Undo();
            Assert.Equal("A,B,C", w.Text());
            w.Redo();
            Assert.Equal("A,C", w.Text());
        }

        [Fact]
        public void CopyCutAndPasteGoThroughTheClipboard()
        {
            w.Append("A", "B");
            w.Do("B", "addChildMenuItem_Click", "b");
            var b = w.P("B");
            // The ID is set directly so the copy can be checked for it.
            b.ID = "x";
            w.Do("B", "copyParagraphMenuItem_Click");
            // Copy puts the paragraph on the clipboard under the IKARU_PARAGRAPH format.
            Assert.True(Clipboard.ContainsData("IKARU_PARAGRAPH"));
            w.Do("A", "pasteParagraphMenuItem_Click");    // as the last child
            Assert.Equal("A(B(b)),B(b)", w.Text());
            var copy = w.Page.ParagraphList[0].ParagraphList[0];
            // The pasted B is a new object that carries the same ID.
            Assert.NotSame(b, copy);
            Assert.Equal("x", copy.ID);
            w.Select("A");
            TestUtil.Click(w.Editor, "cutParagraphMenuItem_Click");
            // Cut removes A with its children and leaves no target, which disables remove.
            Assert.Equal(("B(b)", false), (w.Text(), TestUtil.Get<ToolStripButton>(w.Editor, "removeButton").Enabled));
            // With the pasteTop item as sender, the cut A comes back at the top level after B.
            TestUtil.Click(w.Editor, "pasteParagraphMenuItem_Click", TestUtil.Get<ToolStripMenuItem>(w.Editor, "pasteTopParagraphMenuItem"));
            w.Commit();
            Assert.Equal("B(b),A(B(b))", w.Text());
            // Two undos revert the paste and the cut.
            w.Undo(2);
            Assert.Equal("A(B(b)),B(b)", w.Text());
            w.Tree.SelectedNode = w.Tree.Nodes[0];          // the book: no page to paste into
            TestUtil.Click(w.Editor, "pasteParagraphMenuItem_Click", TestUtil.Get<ToolStripMenuItem>(w.Editor, "pasteTopParagraphMenuItem"));
            // With the book node selected the editor has no page, so the paste has nowhere to go.
            Assert.Null(w.Page);
        }

        [Fact]
        public void InsertImageGivesThePathUnderTheOutputFolder()
        {
            var output = TestUtil.NewFolder();
            Directory.CreateDirectory(Path.Combine(output, "img"));
            // Two images and one text file under output/img, plus one image outside the output
            // folder.
            new Bitmap(4, 3).Save(Path.Combine(output, "img", "a.png"));
            new Bitmap(8, 6).Save(Path.Combine(output, "img", "b.png"));
            File.WriteAllText(Path.Combine(output, "img", "a.txt"), "text");
            var outside = Path.Combine(TestUtil.NewFolder(), "b.png");
            new Bitmap(4, 3).Save(outside);
            w.Book.SelectedPurpose.OutputFolder = output;
            w.Append("x");
            // The current directory is saved and restored in finally, because going through the
            // file dialog can change it.
            var cwd = Directory.GetCurrentDirectory();
            try
            {
                var errors = new List<string>();
                // Each list is picked in one dialog, with a size in pixels chosen after each pick.
                foreach (var files in new[] { new[] { outside }, new[] { Path.Combine(output, "img", "a.txt") },
                    new[] { Path.Combine(output, "img", "a.png"), Path.Combine(output, "img", "b.png") } })
                {
                    w.Select("x");
                    TestUtil.Answer(() => TestUtil.Click(w.Editor, "insertImageMenuItem_Click"), f =>
                    {
                        foreach (var file in files)
                        {
                            errors.AddRange(TestUtil.Answer(() => TestUtil.Click(f, "imageFileButton_Click"), fd =>
                            {
                                // The shown form's owner field gives the FileDialog, whose name
                                // box and open button are then driven directly.
                                var fileDialog = TestUtil.Get<FileDialog>(fd, "owner");
                                TestUtil.Get<ComboBox>(fileDialog, "fileNameComboBox").Text = file;
                                TestUtil.Click(fileDialog, "OnClickOpenSaveButton");
                                return DialogResult.OK;
                            }, m => DialogResult.OK));
                            TestUtil.Get<RadioButton>(f, "sizeRadioButton2").Checked = true;
                        }
                        // OK only when save is enabled. The first two rounds insert nothing, as
                        // the final text shows.
                        return TestUtil.Get<Button>(f, "saveButton").Enabled ? DialogResult.OK : DialogResult.Cancel;
                    });
                    w.Commit();
                }
                // The outside image and the text file each give one error; the two images inside
                // the folder give none.
                Assert.Equal(new[] { "イカル|挿入する画像は文書プロパティの生成先フォルダまたは配下のフォルダ内にある必要があります。",
                    "イカル|a.txtは画像として読み込めません。" }, errors.Where(m => m.StartsWith("イカル")));
                // The second pick drops the first image's size, as its empty boxes show.
                Assert.Equal("x<img src=\"img/b.png\">", w.Page.ParagraphList[0].Text);
            }
            finally { Directory.SetCurrentDirectory(cwd); }
        }

        [Fact]
        public void InsertInternalLinkGivesTheFileAndAnchor()
        {
            w.Append("x");
            // The pages' output file names become the link targets.
            w.Page.OutputFileName = "p1.html";
            w.AddPage("Head");
            w.Page.OutputFileName = "p2.html";
            w.P("Head").ID = "h1";
            w.Tree.SelectedNode = w.Tree.Nodes[0].Nodes[0];
            var first = w.Page.ParagraphList[0];
            // Each tuple holds the page combo index, the paragraph combo index and the link
            // expected at the end of the first paragraph. Page 2 with place 1 links to Head's
            // anchor h1, and with place 0 to the page itself under its title. Page 0 links to the
            // top, first by file name and then, once a paragraph here has the ID top, as #top.
            foreach (var (page, place, link) in new[] { (2, 1, "<a href=\"p2.html#h1\">Head</a>"),
                (2, 0, "<a href=\"p2.html\">新しいページ</a>"), (0, 0, "<a href=\"p1.html\">先頭に戻る</a>"), (0, 0, "<a href=\"#top\">先頭に戻る</a>") })
            {
                if (link.Contains("#top")) first.ID = "top";     // a heading on this page: its anchor
                w.Select(first.Text);
                TestUtil.Answer(() => TestUtil.Click(w.Editor, "insertInternalLinkMenuItem_Click"), f =>
                {
                    TestUtil.Get<ComboBox>(f, "pageComboBox").SelectedIndex = page;
                    TestUtil.Get<ComboBox>(f, "paragraphComboBox").SelectedIndex = place;
                    return DialogResult.OK;
                });
                w.Commit();
                // The inserts pile up in the same paragraph, so only the end of its text is
                // checked.
                Assert.EndsWith(link, first.Text);
            }
        }
    }
}
