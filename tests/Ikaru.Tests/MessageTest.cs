/*
 * Checks the messages the main window and book editor show: the notice after a save, the question
 * before one page is converted to HTML, and the version dialog. Dialogs are answered through
 * TestUtil.Answer, whose result lists each one seen as caption|text. Each test compares that list,
 * the dialog's controls or the files on disk with what is expected.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    public class MessageTest
    {
        [Fact]
        public void SavingShowsTheNoticeWithTheFileNameUntilItsTimerHidesIt()
        {
            var form = TestUtil.ShowMainForm();
            try
            {
                var book = TestUtil.Get<Book>(form, "book");
                // With a file name already set, the save handler writes straight to it and opens
                // no dialog here.
                book.FileName = Path.Combine(TestUtil.NewFolder(), "notice.book");
                TestUtil.Click(form, "saveFileMenu_Click");

                var notice = TestUtil.Get<NoticeMessage>(form, "noticeMessage");
                Assert.True(File.Exists(book.FileName));
                Assert.True(notice.Visible);
                Assert.Equal(book.FileName + "に保存しました", TestUtil.Get<Label>(notice, "messageLabel").Text);
                // Calling the tick handler directly hides the notice without waiting for the
                // timer.
                TestUtil.Click(notice, "hideTimer_Tick");
                Assert.False(notice.Visible);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }

        [Fact]
        public void PageHtmlIsWrittenOnlyWhenTheConfirmationIsAnsweredYes()
        {
            var form = TestUtil.ShowMainForm();
            try
            {
                var book = TestUtil.Get<Book>(form, "book");
                // A fresh output folder means the page file can only exist if this test wrote it.
                book.SelectedPurpose.OutputFolder = TestUtil.NewFolder();
                var editor = TestUtil.Get<BookEditor>(form, "bookEditor");
                var tree = TestUtil.Get<TreeView>(editor, "treeView");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                ((Page)tree.SelectedNode.Tag).OutputFileName = "page.html";
                var output = Path.Combine(book.SelectedPurpose.OutputFolder, "page.html");

                // Answering No must leave the output folder without the page.
                var seen = TestUtil.Answer(() => TestUtil.Click(editor, "createOneHtmlMenuItem_Click"), f => DialogResult.No);
                Assert.Equal(new[] { "イカル|「新しいページ」をWeb用ページに変換します。いいですか？" }, seen);
                Assert.False(File.Exists(output));

                TestUtil.Answer(() =>
                {
                    // Opening the page in the browser fails under Mono (no shell handler).
                    try { TestUtil.Click(editor, "createOneHtmlMenuItem_Click"); } catch (Win32Exception) { }
                }, f => DialogResult.Yes);
                Assert.True(File.Exists(output));
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }

        [Fact]
        public void AboutMenuOpensTheVersionDialogWhichItsOkButtonCloses()
        {
            var form = TestUtil.ShowMainForm();
            try
            {
                string version = null;
                var result = DialogResult.None;
                var seen = TestUtil.Answer(() => TestUtil.Click(form, "aboutMenuItem_Click"), f =>
                {
                    // The label is read before the OK click closes the dialog.
                    version = TestUtil.Get<Label>(f, "versionLabel").Text;
                    ((Button)f.AcceptButton).PerformClick();
                    result = f.DialogResult;
                    return result;
                });
                // The version dialog is reported by its caption, with nothing after the bar.
                Assert.Equal(new[] { "バージョン情報|" }, seen);
                // The label shows the version of the assembly that holds AboutDialog.
                Assert.Equal("バージョン " + typeof(AboutDialog).Assembly.GetName().Version, version);
                Assert.Equal(DialogResult.OK, result);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }
    }
}
