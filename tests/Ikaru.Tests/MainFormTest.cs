/*
 * Checks that a newly shown main window has one book root with a single page under it, and that
 * the window title names the new document and the application.
 */
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    public class MainFormTest
    {
        [Fact]
        public void MainWindowShowsTheNewDocumentInTheTreeAndPageEditor()
        {
            var form = TestUtil.ShowMainForm();
            try
            {
                var tree = TestUtil.Get<TreeView>(TestUtil.Get<BookEditor>(form, "bookEditor"), "treeView");
                Assert.Single(Assert.IsType<TreeNode>(Assert.Single(tree.Nodes)).Nodes);
                Assert.Equal("新しい文書 - イカル", form.Text);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }
    }
}
