/*
 * Drives the page tree of a book editor inside a main window, calling the editor's handlers by
 * name and checking the tree after each call. Books writes a small book file from nested Page
 * elements, opens it, and turns the pages below the book node into a compact text shape, such as
 * "A(A1),B". A test first selects a page by title and then clicks the handler, because the add,
 * move, remove, cut, copy and paste commands all act on the selected node. Each test closes its
 * window in finally, so a failing assert does not leave a form open for later tests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    /// <summary>Book files, the tree's shape and Mono's file dialog for the main window tests.</summary>
    static class Books
    {
        /// <summary>
        /// Editor, Tree and Book fetch the window's parts under these names; the tree is looked up
        /// inside the editor, not the form.
        /// </summary>
        public static BookEditor Editor(MainForm form) => TestUtil.Get<BookEditor>(form, "bookEditor");
        public static TreeView Tree(MainForm form) => TestUtil.Get<TreeView>(Editor(form), "treeView");
        public static Book Book(MainForm form) => TestUtil.Get<Book>(form, "book");

        /// <summary>A Page element: its title, other elements, and child pages.</summary>
        public static string Page(string title, string inner = "", string children = "") =>
            $"<Page><PageTitle>{title}</PageTitle>{inner}" + (children == "" ? "" : $"<Pages>{children}</Pages>") + "</Page>";

        /// <summary>Writes book.book with these pages in a new folder and opens it in a new main window.</summary>
        public static MainForm Open(string pages, string head = "")
        {
            // A new folder for each call keeps every test's book file apart; the file name gives
            // the "book" seen in the window title asserts.
            var path = Path.Combine(TestUtil.NewFolder(), "book.book");
            // The book title 本 is what the generation tests expect for [BT]; head goes between the
            // title and Pages, which is where the HTML tests put variable names, variables and
            // purposes.
            File.WriteAllText(path, $"<Book><BookTitle>本</BookTitle>{head}<Pages>{pages}</Pages></Book>");
            var form = TestUtil.ShowMainForm();
            // OpenFile gets the path directly, so no file dialog has to be answered.
            TestUtil.Call(form, "OpenFile", path);
            return form;
        }

        /// <summary>The pages as "title(children),title"; an untitled page shows as "+".</summary>
        public static string Shape(TreeNodeCollection nodes) => string.Join(",", nodes.Cast<TreeNode>().Select(n =>
            (n.Text == "新しいページ" ? "+" : n.Text) + (n.Nodes.Count > 0 ? "(" + Shape(n.Nodes) + ")" : "")));

        /// <summary>
        /// Starts below the book node, so the book's own title never appears; A with child A1
        /// followed by an untitled page gives "A(A1),+".
        /// </summary>
        public static string Shape(MainForm form) => Shape(Tree(form).Nodes[0].Nodes);

        /// <summary>Selects the first page with this title, or the book node for null.</summary>
        public static TreeNode Select(MainForm form, string title)
        {
            var tree = Tree(form);
            // Assigning SelectedNode sets the node the editor's handlers act on; a title that
            // matches nothing makes Find return null, and the tree then has no selection.
            return tree.SelectedNode = title == null ? tree.Nodes[0] : Find(tree.Nodes[0].Nodes, title);
        }

        static TreeNode Find(TreeNodeCollection nodes, string title)
        {
            foreach (TreeNode node in nodes)
            {
                // The search is depth first and checks a node before its children, so with two
                // pages titled A the upper one wins, which the paste test relies on.
                var found = node.Text == title ? node : Find(node.Nodes, title);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Answers Mono's open or save file dialog with this path.</summary>
        public static Func<Form, DialogResult> PickFile(string path) => form =>
        {
            // The form passed in is the dialog's window; the object stored under "owner" holds the
            // file name box and the open/save button.
            var dialog = TestUtil.Get<object>(form, "owner");
            TestUtil.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
            TestUtil.Get<Button>(dialog, "openSaveButton").PerformClick();
            // Returns whatever result the button click left on the form.
            return form.DialogResult;
        };
    }

    /// <summary>
    /// Each test opens its own book, so edits and undo stacks never carry over between tests.
    /// </summary>
    public class BookTreeTest
    {
        [Fact]
        public void AddAndRemovePagesWithUndoAndRedo()
        {
            // The book opens as A(A1),B with no * in the title.
            var form = Books.Open(Books.Page("A", "", Books.Page("A1")) + Books.Page("B"));
            var editor = Books.Editor(form);
            try
            {
                Books.Select(form, "B");
                // Each add leaves B selected: the page added above goes before B, the one added
                // below goes after B, and the child goes under B, giving A(A1),+,B(+),+ with B
                // still selected.
                TestUtil.Click(editor, "addAboveMenuItem_Click");
                TestUtil.Click(editor, "addbelowMenuItem_Click");
                TestUtil.Click(editor, "addChildButton_Click");
                // The leading * in the window title marks unsaved changes.
                Assert.Equal(("A(A1),+,B(+),+", "B", "*book - イカル"), (Books.Shape(form), Books.Tree(form).SelectedNode.Text, form.Text));
                Books.Select(form, "A1");
                TestUtil.Click(editor, "removePageButton_Click");
                Assert.Equal("A,+,B(+),+", Books.Shape(form));

                // Undoing every edit leaves the book unmodified again.
                for (int i = 0; i < 4; i++) TestUtil.Click(editor, "undoMenuItem_Click");
                // The four undos reverse the removal, the child, the page below and the page
                // above, in that order; the * goes once the last edit is undone.
                Assert.Equal(("A(A1),B", "book - イカル"), (Books.Shape(form), form.Text));
                // With nothing left to undo, the undo button is disabled.
                Assert.False(TestUtil.Get<ToolStripButton>(editor, "undoButton").Enabled);
                // Redo replays the oldest undone edit first, which is the page added above B.
                TestUtil.Click(editor, "redoMenuItem_Click");
                Assert.Equal("A(A1),+,B", Books.Shape(form));

                // A new edit drops what could still be redone.
                Books.Select(form, "A");
                // Removing A takes its child A1 with it, leaving "+,B".
                TestUtil.Click(editor, "removePageButton_Click");
                Assert.False(TestUtil.Get<ToolStripButton>(editor, "redoButton").Enabled);

                // The book node takes neither a sibling nor removal.
                Books.Select(form, null);
                TestUtil.Click(editor, "addAboveMenuItem_Click");
                TestUtil.Click(editor, "removePageButton_Click");
                // The shape is still the one left by removing A, so neither click did anything.
                Assert.Equal("+,B", Books.Shape(form));
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void MovesArePlacedAsShownAndUndoneOneStepEach()
        {
            // The book opens as A(A1,A2,A3),B(B1).
            var form = Books.Open(Books.Page("A", "", Books.Page("A1") + Books.Page("A2") + Books.Page("A3")) + Books.Page("B", "", Books.Page("B1")));
            var editor = Books.Editor(form);
            // Selects the page and then runs the handler, because each move acts on the selected
            // page.
            void Move(string title, string handler)
            {
                Books.Select(form, title);
                TestUtil.Click(editor, handler);
            }
            try
            {
                // Left: the pages below A2 become its children, and A2 follows its old parent.
                Move("A2", "moveLeftMenuItem_Click");
                Assert.Equal("A(A1),A2(A3),B(B1)", Books.Shape(form));
                // Up swaps B with the sibling before it and takes B1 along; down swaps it back.
                Move("B", "moveUpButton_Click");
                Assert.Equal("A(A1),B(B1),A2(A3)", Books.Shape(form));
                Move("B", "moveDownButton_Click");
                Assert.Equal("A(A1),A2(A3),B(B1)", Books.Shape(form));

                // Right takes the children along; right alone leaves them as the next pages.
                Move("B", "moveRightMenuItem_Click");
                // B becomes the last child of A2, the sibling before it, and keeps B1 as its own
                // child.
                Assert.Equal("A(A1),A2(A3,B(B1))", Books.Shape(form));
                // Undo returns the tree to A(A1),A2(A3),B(B1) before the single-page move.
                TestUtil.Click(editor, "undoMenuItem_Click");
                Move("B", "moveRightSingleMenuItem_Click");
                // B1 is lifted out to follow B among A2's children, and the moved page stays
                // selected.
                Assert.Equal(("A(A1),A2(A3,B,B1)", "B"), (Books.Shape(form), Books.Tree(form).SelectedNode.Text));

                // The undo stack now holds left, up, down and right-single, because the plain
                // right move was already undone; four undos reach the opened book, and the * goes.
                for (int i = 0; i < 4; i++) TestUtil.Click(editor, "undoMenuItem_Click");
                Assert.Equal(("A(A1,A2,A3),B(B1)", "book - イカル"), (Books.Shape(form), form.Text));
                // Redo replays only the first move, the move left.
                TestUtil.Click(editor, "redoMenuItem_Click");
                Assert.Equal("A(A1),A2(A3),B(B1)", Books.Shape(form));
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void DraggingAnUnselectedPageIntoTheUpperThirdOfAnotherInsertsItBefore()
        {
            // The book is A(A1,A2),B,C; A1 is selected, so the dragged page C is not the
            // selection.
            var form = Books.Open(Books.Page("A", "", Books.Page("A1") + Books.Page("A2")) + Books.Page("B") + Books.Page("C"));
            var editor = Books.Editor(form);
            var tree = Books.Tree(form);
            try
            {
                Books.Select(form, "A1");
                TreeNode a = tree.Nodes[0].Nodes[0], c = tree.Nodes[0].Nodes[2];
                // A press on C, two pixels inside its row, as a drag would start.
                TestUtil.Call(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, c.Bounds.X + 2, c.Bounds.Y + 2, 0));
                // Drag events carry screen coordinates, so the drop point is converted from client
                // coordinates; it lies one pixel below the top of A's row, inside its upper third.
                var at = tree.PointToScreen(new Point(a.Bounds.X + 2, a.Bounds.Y + 1));
                var drag = new DragEventArgs(new DataObject(c), 1, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
                TestUtil.Call(editor, "treeView_DragEnter", tree, drag);
                TestUtil.Call(editor, "treeView_DragOver", tree, drag);
                // The tree sees the pointer move on during the drag (the drag itself has begun).
                TestUtil.Call(tree, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, a.Bounds.X + 2, a.Bounds.Y + 1, 0));
                TestUtil.Call(editor, "treeView_DragDrop", tree, drag);
                // C is now before A as a sibling and is selected; one undo restores the order.
                Assert.Equal(("C,A(A1,A2),B", "C"), (Books.Shape(form), tree.SelectedNode.Text));
                TestUtil.Click(editor, "undoMenuItem_Click");
                Assert.Equal("A(A1,A2),B,C", Books.Shape(form));

                // The book itself dragged onto a page goes nowhere.
                drag = new DragEventArgs(new DataObject(tree.Nodes[0]), 1, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
                TestUtil.Call(editor, "treeView_DragEnter", tree, drag);
                TestUtil.Call(editor, "treeView_DragOver", tree, drag);
                TestUtil.Call(editor, "treeView_DragDrop", tree, drag);
                // The effect left on the event is None, so the drop is refused and the tree stays
                // as it was.
                Assert.Equal(("A(A1,A2),B,C", DragDropEffects.None), (Books.Shape(form), drag.Effect));
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void TheSelectedPageIsDrawnHighlightedWhileTheTreeHasFocus()
        {
            var form = Books.Open(Books.Page("A"));
            var tree = Books.Tree(form);
            try
            {
                var node = Books.Select(form, "A");
                tree.Focus();
                // Asserting focus first means a focus failure cannot show up as a wrong colour.
                Assert.True(tree.Focused);
                using (var bitmap = new Bitmap(100, 20))
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    // The 100x20 bounds cover the whole bitmap; the handler draws the node itself,
                    // so DrawDefault stays false.
                    var draw = new DrawTreeNodeEventArgs(graphics, node, new Rectangle(0, 0, 100, 20), TreeNodeStates.Selected | TreeNodeStates.Focused);
                    TestUtil.Call(Books.Editor(form), "treeView_DrawNode", tree, draw);
                    Assert.False(draw.DrawDefault);
                    // The pixel at the right edge, x 99 at mid height, has the highlight colour,
                    // so the fill spans the whole row and not only the text.
                    Assert.Equal(SystemColors.Highlight.ToArgb(), bitmap.GetPixel(99, 10).ToArgb());
                }
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void CutCopyAndPastePagesOfAnUnsavedDocument()
        {
            // No file is opened: ShowStartPanel(false) gives a new unsaved document with one
            // untitled page.
            var form = TestUtil.ShowMainForm();
            var editor = Books.Editor(form);
            var template = Path.Combine(TestUtil.NewFolder(), "t.html");
            try
            {
                TestUtil.Call(form, "ShowStartPanel", false);
                var node = Books.Tree(form).Nodes[0].Nodes[0];
                var page = (Page)node.Tag;
                // The title is set on both the page and its node, so Shape and Find see A.
                page.PageTitle = node.Text = "A";
                // The template path is never created; only the string has to survive the copy.
                page.TemplateNameList[0] = template;
                page.ParagraphList.Add(new Paragraph { Text = "本文" });
                // The child goes under the selected first page, giving A(+).
                TestUtil.Click(editor, "addChildButton_Click");

                TestUtil.Click(editor, "copyPageMenuItem_Click");
                Assert.True(Clipboard.ContainsData("IKARU_PAGE"));
                Books.Select(form, null);
                // With the book node selected, paste adds the copy as the last page, child
                // included.
                TestUtil.Click(editor, "pastePageMenuItem_Click");
                Assert.Equal("A(+),A(+)", Books.Shape(form));
                var copy = (Page)Books.Tree(form).Nodes[0].Nodes[1].Tag;
                // The copy is a separate Page object, yet it keeps the paragraph text and the
                // template name.
                Assert.NotSame(page, copy);
                Assert.Equal(("本文", template), (copy.ParagraphList[0].Text, copy.TemplateNameList[0]));

                // Find picks the upper A, which is the original.
                Books.Select(form, "A");
                TestUtil.Click(editor, "cutPageMenuItem_Click");
                // Cut removes the original together with its child.
                Assert.Equal("A(+)", Books.Shape(form));
                Books.Select(form, "A");
                // With the remaining A selected, paste nests the page as its last child instead of
                // adding a sibling.
                TestUtil.Click(editor, "pastePageMenuItem_Click");
                Assert.Equal("A(+,A(+))", Books.Shape(form));
                // The two undos reverse the paste and then the cut.
                TestUtil.Click(editor, "undoMenuItem_Click");
                TestUtil.Click(editor, "undoMenuItem_Click");
                Assert.Equal("A(+),A(+)", Books.Shape(form));
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void ImportsAShiftJisTabSeparatedFileAsOneUndoStep()
        {
            var form = Books.Open(Books.Page("A"));
            var editor = Books.Editor(form);
            // The import file's name comes back as the output file name 取込.html.
            var path = Path.Combine(TestUtil.NewFolder(), "取込.txt");
            // A page row has its title in the first column, and the tab-indented rows below it
            // belong to it. [著者] with 山田 makes a variable. h1 in the second column becomes an ID
            // and ulist in the fourth a type. The fifth column holds the paragraph text, and the
            // sixth nests one level under it. $br$ turns into a line break, and [untitled] leaves
            // the list's own text empty.
            File.WriteAllText(path, "P1\n\t[著者]\t山田\n\th1\t\t\t見出し\n\t\t\t\t\t子$br$二行\n\t\t\tulist\t[untitled]\t項目\n\nP2\n", Encoding.GetEncoding("shift_jis"));
            try
            {
                // PickFile answers the open dialog that the import click shows.
                TestUtil.Answer(() => TestUtil.Click(editor, "importFileMenuItem_Click"), Books.PickFile(path));
                Assert.Equal("A,P1,P2", Books.Shape(form));
                var p1 = (Page)Books.Tree(form).Nodes[0].Nodes[1].Tag;
                var variable = p1.VariableList.Single();
                // The variable's name loses its brackets.
                Assert.Equal(("取込.html", "著者", "山田"), (p1.OutputFileName, variable.Name, variable.Value));
                var heading = p1.ParagraphList[0];
                Assert.Equal(("h1", "見出し", "子\r\n二行"), (heading.ID, heading.Text, heading.ParagraphList.Single().Text));
                var list = p1.ParagraphList[1];
                Assert.Equal((ParagraphType.ulist, "", "項目"), (list.ParagraphType, list.Text, list.ParagraphList.Single().Text));

                // A single undo removes both P1 and P2, so the whole import counts as one step.
                TestUtil.Click(editor, "undoMenuItem_Click");
                Assert.Equal("A", Books.Shape(form));

                // A row nested under no paragraph fails the import, which then adds nothing.
                File.WriteAllText(path, "P3\n\t\t\t\t\t深い\n", Encoding.GetEncoding("shift_jis"));
                // The second answer closes the error box, and both answered forms are counted in
                // seen.
                var seen = TestUtil.Answer(() => TestUtil.Click(editor, "importFileMenuItem_Click"), Books.PickFile(path), f => DialogResult.OK);
                Assert.Equal(("A", 2), (Books.Shape(form), seen.Count));
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void PagePropertiesSetTitleNoIndexOutputFileAndTemplate()
        {
            var template = Path.Combine(TestUtil.NewFolder(), "t.html");
            // The template sits in the first TemplateName slot, which is the one the dialog's
            // first template box shows.
            var form = Books.Open(Books.Page("A", $"<TemplateName>{template}</TemplateName>"));
            string shown = null;
            bool? blankEnables = null;
            try
            {
                Books.Select(form, "A");
                // All edits are made inside the answer, while the properties dialog is still open.
                TestUtil.Answer(() => TestUtil.Click(Books.Editor(form), "propertyMenuItem_Click"), f =>
                {
                    shown = TestUtil.Get<TextBox>(f, "templateNameTextBox1").Text;
                    TestUtil.Get<TextBox>(f, "pageTitleTextBox").Text = " 新題 ";
                    var output = TestUtil.Get<TextBox>(f, "outputFileTextBox");
                    // A blank output name disables the save button; its state is read before a
                    // valid name is typed back in.
                    output.Text = " ";
                    blankEnables = TestUtil.Get<Button>(f, "saveButton").Enabled;
                    output.Text = "new.html";
                    TestUtil.Get<CheckBox>(f, "noIndexCheckBox").Checked = true;
                    // The clear label is passed as the sender, and the first template slot is
                    // emptied.
                    TestUtil.Click(f, "clearTemplateLabel_Click", TestUtil.Get<Label>(f, "clearTemplateLabel1"));
                    TestUtil.Get<Button>(f, "saveButton").PerformClick();
                    return DialogResult.OK;
                });
                var page = (Page)Books.Tree(form).SelectedNode.Tag;
                Assert.Equal((template, false), (shown, blankEnables));
                // The title is saved trimmed, and the cleared template becomes the empty string;
                // the tree node shows the new title as well.
                Assert.Equal(("新題", true, "new.html", ""), (page.PageTitle, page.NoIndex, page.OutputFileName, page.TemplateNameList[0]));
                Assert.Equal("新題", Books.Tree(form).SelectedNode.Text);
            }
            finally { TestUtil.CloseMainForm(form); }
        }
    }
}
