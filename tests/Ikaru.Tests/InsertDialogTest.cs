/*
 * Tests the page editor's insert dialogs from the main window. Each test first opens a new
 * paragraph holding "see " with the caret at its end. It then answers the dialog that the editor's
 * menu handler opens by setting the dialog's controls, and checks the save button's state and the
 * markup left in the text box. EditNewParagraph has to run before the insert so that the editor's
 * text box is the one receiving it. The form is closed in finally so that no window outlives a
 * test.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    public class InsertDialogTest
    {
        /// <summary>
        /// Starts editing a new paragraph as a click on the add icon under the last paragraph does,
        /// so the page editor's text box is the one that receives inserts. The start panel is
        /// closed first, as its close link does.
        /// </summary>
        static RichTextBox EditNewParagraph(MainForm form, PageEditor editor)
        {
            TestUtil.Call(form, "ShowStartPanel", false);
            Application.DoEvents();
            // The click is placed 8 pixels below lastParagraphBottom and moved into panel
            // coordinates by subtracting scrollPosition, then 4 pixels lower. With a bottom of 100
            // and a scroll of 30 it lands at y 82.
            var top = TestUtil.Get<int>(editor, "lastParagraphBottom") + 8 - TestUtil.Get<int>(editor, "scrollPosition");
            TestUtil.Call(editor, "editPanel_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, top + 4, 0));
            var textBox = TestUtil.Get<RichTextBox>(editor, "textBox");
            // A visible text box shows that the click opened an edit; without one, the inserts
            // below would have no target.
            Assert.True(textBox.Visible);
            textBox.Text = "see ";
            // The caret sits after the space at position 4, so each insert is appended there, as
            // the expected "see <a ...>" and "see [親]" show.
            textBox.SelectionStart = 4;
            return textBox;
        }

        [Fact]
        public void ExternalLinkIsInsertedOnceTheAddressIsFilled()
        {
            var form = TestUtil.ShowMainForm();
            try
            {
                var editor = TestUtil.Get<PageEditor>(form, "pageEditor");
                var textBox = EditNewParagraph(form, editor);
                // Starts as true so that the later Assert.False only passes if the callback really
                // ran and read a disabled button.
                bool enabledEmpty = true;
                TestUtil.Answer(() => TestUtil.Click(editor, "insertExternalLinkMenuItem_Click"), f =>
                {
                    // Read before any box is filled, so it records the button's state while the
                    // address is still empty.
                    enabledEmpty = TestUtil.Get<Button>(f, "saveButton").Enabled;
                    TestUtil.Get<TextBox>(f, "urlTextBox").Text = "http://example.com/";
                    TestUtil.Get<TextBox>(f, "titleTextBox").Text = "例";
                    Assert.True(TestUtil.Get<Button>(f, "saveButton").Enabled);
                    return DialogResult.OK;
                });
                Assert.False(enabledEmpty);
                // The address and title typed in the dialog become an anchor inserted at the
                // caret.
                Assert.Equal("see <a href=\"http://example.com/\">例</a>", textBox.Text);

                // Cancel leaves the text alone.
                TestUtil.Answer(() => TestUtil.Click(editor, "insertExternalLinkMenuItem_Click"), f => DialogResult.Cancel);
                Assert.Equal("see <a href=\"http://example.com/\">例</a>", textBox.Text);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }

        [Fact]
        public void VariablesOfAChildPageListEachSubstitutedNameOnce()
        {
            var form = TestUtil.ShowMainForm();
            try
            {
                var bookEditor = TestUtil.Get<BookEditor>(form, "bookEditor");
                var editor = TestUtil.Get<PageEditor>(form, "pageEditor");
                var book = bookEditor.Book;
                var tree = TestUtil.Get<TreeView>(bookEditor, "treeView");
                // The first page under the book root. The add-child click gives it a child, and
                // that child is selected next so the page editor shows the child page.
                var parentNode = tree.Nodes[0].Nodes[0];
                TestUtil.Click(bookEditor, "addChildButton_Click");
                tree.SelectedNode = parentNode.Nodes[0];

                ((Page)parentNode.Tag).VariableList.Add(new Variable("親", "p"));
                ((Page)parentNode.Tag).VariableList.Add(new Variable("共通", "p"));
                ((Page)parentNode.Nodes[0].Tag).VariableList.Add(new Variable("子", "c"));
                // 共通 is defined on both the parent page and the book, yet the dialog must list it
                // only once.
                book.VariableList.Add(new Variable("共通", "b"));
                book.VariableList.Add(new Variable("文書", "b"));
                // The book title variable is also added by hand, yet it appears just once, among
                // the built-in names.
                book.VariableList.Add(new Variable(book.BookTitleVariableName, "b"));

                var textBox = EditNewParagraph(form, editor);
                string[] names = null;
                bool enabledNone = true;
                TestUtil.Answer(() => TestUtil.Click(editor, "insertVariableMenuItem_Click"), f =>
                {
                    var list = TestUtil.Get<ListBox>(f, "variableListBox");
                    names = list.Items.Cast<string>().ToArray();
                    enabledNone = TestUtil.Get<Button>(f, "saveButton").Enabled;
                    list.SelectedItem = "親";
                    return DialogResult.OK;
                });
                // Built-in names come first, then the open page's own variable, then the parent's,
                // then the book's. A repeated name keeps only its first place.
                Assert.Equal(new[] { book.BookTitleVariableName, book.PageTitleVariableName, book.BookIndexVariableName,
                    book.PartialIndexVariableName, book.PageIndexVariableName, "子", "親", "共通", "文書" }, names);
                // Nothing is selected when the dialog opens, so save starts disabled.
                Assert.False(enabledNone);
                // The chosen variable is inserted at the caret as its name in square brackets.
                Assert.Equal("see [親]", textBox.Text);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }
    }
}
