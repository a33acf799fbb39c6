/*
 * Drives the book and page property dialogs through the book editor's tree and checks what they
 * write back into the model. RunProperties selects a tree node, calls the editor's private
 * property menu handler through reflection, and hands the one modal dialog that opens to a
 * callback. The callback fills the dialog's controls, presses save and returns OK. The assertions
 * after each run then read the Book's purposes and variables and the Page's template names and
 * variables. A separate test checks PurposeControl alone for how its password box maps to the
 * stored encrypted value.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    public class PropertyDialogTest
    {
        /// <summary>
        /// Key given to Encrypt.EncryptString and Encrypt.DecryptString to build and read back the
        /// stored FTP passwords in the assertions.
        /// </summary>
        const string Key = "YOUR_ENCRYPTION_KEY";

        /// <summary>
        /// Shorthand for TestUtil.Get, which finds a field or property by name on the control's
        /// type or any base type, non-public ones included, and throws MissingMemberException if
        /// none matches.
        /// </summary>
        static T Item<T>(Control control, string name) where T : Control
        {
            return TestUtil.Get<T>(control, name);
        }

        /// <summary>Row i (from the top) of a VariableEditor: its name and value boxes.</summary>
        static Control Row(VariableEditor editor, int i)
        {
            // Rows are counted from the end of Controls: with three controls, Row(editor, 0) is
            // Controls[2] and Row(editor, 2) is Controls[0].
            return editor.Controls[editor.Controls.Count - 1 - i];
        }

        static void RunProperties(BookEditor editor, TreeNode node, System.Func<Form, DialogResult> answer)
        {
            // The node has to be selected before the handler runs: the book node and a page node
            // lead to the two different dialogs used below.
            TestUtil.Get<TreeView>(editor, "treeView").SelectedNode = node;
            // TestUtil.Answer polls for new modal forms while the click runs, passes the first one
            // to answer and closes it with the returned result.
            var seen = TestUtil.Answer(() => TestUtil.Click(editor, "propertyMenuItem_Click"), answer);
            // Exactly one modal form may appear, so any extra message box raised during save fails
            // the test.
            Assert.Single(seen);
        }

        [Fact]
        public void BookPropertiesAddAndRemovePurposesAndVariablesAndPagesFollow()
        {
            var form = TestUtil.ShowMainForm();
            try
            {
                var editor = TestUtil.Get<BookEditor>(form, "bookEditor");
                var book = editor.Book;
                var root = TestUtil.Get<TreeView>(editor, "treeView").Nodes[0];
                // The book node's first child carries its Page in Tag.
                var page = (Page)root.Nodes[0].Tag;
                // A fresh empty folder serves as each purpose's output folder, which save needs
                // before it is enabled.
                var folder = TestUtil.NewFolder();
                RunProperties(editor, root, dialog =>
                {
                    var tabs = Item<TabControl>(dialog, "purposeTabControl");
                    var save = Item<Button>(dialog, "saveButton");
                    var web = (PurposeControl)tabs.TabPages[0].Controls[0];
                    // With a single purpose its remove button stays hidden.
                    Assert.False(Item<Button>(web, "removePurposeButton").Visible);
                    Item<TextBox>(dialog, "bookTitleTextBox").Text = "本";
                    Item<TextBox>(web, "outputFolderTextBox").Text = folder;
                    Item<TextBox>(web, "extentionTextBox").Text = "html";
                    Assert.True(save.Enabled);

                    Item<Button>(dialog, "addPurposeButton").PerformClick();
                    var print = (PurposeControl)tabs.TabPages[1].Controls[0];
                    Item<TextBox>(print, "purposeNameTextBox").Text = " 印刷 ";
                    // The tab title takes the purpose name with its surrounding spaces trimmed.
                    Assert.Equal("印刷", tabs.TabPages[1].Text);
                    Assert.False(save.Enabled);  // the new purpose has no output folder yet
                    Item<TextBox>(print, "outputFolderTextBox").Text = folder;
                    Item<TextBox>(print, "ftpPasswordTextBox").Text = "pass word";
                    Assert.True(save.Enabled);

                    var variables = Item<VariableEditor>(dialog, "variableEditor");
                    // Row 0 gets a full variable and row 1 only a value, so only the first is
                    // expected to survive the save.
                    Row(variables, 0).Controls["nameTextBox"].Text = "作者";
                    Row(variables, 0).Controls["valueTextBox"].Text = "山田";
                    Row(variables, 1).Controls["valueTextBox"].Text = "no name";  // dropped
                    save.PerformClick();
                    return DialogResult.OK;
                });
                Assert.Equal(new[] { "Web", "印刷" }, book.PurposeList.Select(p => p.PurposeName));
                Assert.Equal("html", book.PurposeList[1].Extention);  // copied from the first tab
                Assert.Equal(new[] { "作者=山田" }, book.VariableList.Select(v => v.Name + "=" + v.Value));
                var password = book.PurposeList[1].FtpPassword;
                // The password is stored encrypted, not as typed, and decrypts back with Key.
                Assert.NotEqual("pass word", password);
                Assert.Equal("pass word", Encrypt.DecryptString(password, Key));
                // A purpose whose password box was never filled keeps an empty string.
                Assert.Equal("", book.PurposeList[0].FtpPassword);
                // The page holds one template name per purpose, so adding the second purpose grows
                // its list to two.
                Assert.Equal(2, page.TemplateNameList.Count);

                // The second purpose is selected, and the first purpose is then removed.
                book.SelectedPurposeIndex = 1;
                // Giving the second purpose a template name lets the removal below show which
                // entry the page keeps.
                page.TemplateNameList[1] = "print.html";
                RunProperties(editor, root, dialog =>
                {
                    var tabs = Item<TabControl>(dialog, "purposeTabControl");
                    var print = (PurposeControl)tabs.TabPages[1].Controls[0];
                    // The password box shows the decrypted text of the stored value.
                    Assert.Equal("pass word", Item<TextBox>(print, "ftpPasswordTextBox").Text);
                    Assert.Equal("作者", Row(Item<VariableEditor>(dialog, "variableEditor"), 0).Controls["nameTextBox"].Text);
                    Item<Button>(tabs.TabPages[0].Controls[0], "removePurposeButton").PerformClick();
                    Assert.Single(tabs.TabPages);
                    // Once only one purpose is left, its remove button is hidden as well.
                    Assert.False(Item<Button>(print, "removePurposeButton").Visible);
                    Item<Button>(dialog, "saveButton").PerformClick();
                    return DialogResult.OK;
                });
                Assert.Equal("印刷", book.SelectedPurpose.PurposeName);
                // Removing purpose 0 while purpose 1 was selected moves the selection down to
                // index 0, still on the same purpose.
                Assert.Equal(0, book.SelectedPurposeIndex);
                // The removed purpose's template entry is dropped and the other's "print.html" is
                // kept.
                Assert.Equal(new[] { "print.html" }, page.TemplateNameList);
                Assert.Equal(password, book.PurposeList[0].FtpPassword);  // untouched when not edited
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }

        [Fact]
        public void PurposeControlStoresThePasswordEncryptedAndAnEmptyOneEmpty()
        {
            var control = new PurposeControl { Purpose = new Purpose { FtpPassword = Encrypt.EncryptString("古い", Key) } };
            var box = Item<TextBox>(control, "ftpPasswordTextBox");
            Assert.Equal("古い", box.Text);
            box.Text = "新しい";
            Assert.NotEqual("新しい", control.Purpose.FtpPassword);
            Assert.Equal("新しい", Encrypt.DecryptString(control.Purpose.FtpPassword, Key));
            box.Text = "";
            // Clearing the box stores an empty string instead of an encrypted empty value.
            Assert.Equal("", control.Purpose.FtpPassword);
            Assert.Equal("", Encrypt.DecryptString("", Key));
        }

        [Fact]
        public void PagePropertiesStorePageVariablesFromTheVariableEditor()
        {
            var form = TestUtil.ShowMainForm();
            try
            {
                var editor = TestUtil.Get<BookEditor>(form, "bookEditor");
                var node = TestUtil.Get<TreeView>(editor, "treeView").Nodes[0].Nodes[0];
                var page = (Page)node.Tag;
                page.VariableList.Add(new Variable("古", "1"));
                page.VariableList.Add(new Variable("色", "青"));
                RunProperties(editor, node, dialog =>
                {
                    var variables = Item<VariableEditor>(dialog, "variableEditor");
                    // Two variables plus the empty row make three rows, so Row(variables, 0) is
                    // the first of them.
                    Assert.Equal(3, variables.Controls.Count);  // two variables and the empty row
                    // The handler is called with the row's own remove label as sender; after it
                    // the remaining variable becomes row 0 and the empty row becomes row 1.
                    TestUtil.Click(variables, "removeLabel_Click", Row(variables, 0).Controls["removeLabel"]);
                    Row(variables, 0).Controls["valueTextBox"].Text = "赤";
                    // The trailing space is trimmed from the name, and the empty value is kept,
                    // giving "大きさ=".
                    Row(variables, 1).Controls["nameTextBox"].Text = "大きさ ";
                    Item<TextBox>(dialog, "pageTitleTextBox").Text = "表紙";
                    Item<TextBox>(dialog, "outputFileTextBox").Text = "index";
                    Item<Button>(dialog, "saveButton").PerformClick();
                    return DialogResult.OK;
                });
                Assert.Equal(new[] { "色=赤", "大きさ=" }, page.VariableList.Select(v => v.Name + "=" + v.Value));
                // Saving the page title also renames its tree node.
                Assert.Equal("表紙", node.Text);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }
    }
}
