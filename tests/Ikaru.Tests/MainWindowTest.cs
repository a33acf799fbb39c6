/*
 * Runs the main window's file commands end to end: new, save, save as, open recent, close and
 * options. Each test shows a fresh MainForm and calls its private handlers through TestUtil,
 * answering the dialogs they open in turn with the given callbacks. Results are read back from
 * disk with a separate Book or from the static SystemSetting. Files go into folders from
 * TestUtil.NewFolder. The options test rewrites the shared settings file and restores it, because
 * SystemSetting state carries over to the other tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    public class MainWindowTest
    {
        /// <summary>
        /// saveFileMenu_Click serves both save commands, so the menu item passed as sender is what
        /// tells them apart.
        /// </summary>
        static ToolStripMenuItem Menu(MainForm form, string name) => TestUtil.Get<ToolStripMenuItem>(form, name);

        /// <summary>File > 上書き保存 or 名前を付けて保存, answering the boxes it opens.</summary>
        static void Save(MainForm form, string menu, params Func<Form, DialogResult>[] answers) =>
            TestUtil.Answer(() => TestUtil.Click(form, "saveFileMenu_Click", Menu(form, menu)), answers);

        /// <summary>
        /// Loads the file into a fresh Book and turns the first page's first template name into a
        /// full path with Path.GetFullPath, so it can be compared with an absolute path.
        /// </summary>
        static string TemplateAfterLoad(string path)
        {
            var book = new Book();
            book.LoadFile(path);
            return Path.GetFullPath(book.PageList[0].TemplateNameList[0]);
        }

        [Fact]
        public void NewDocumentIsMadeFromTheDialogsValues()
        {
            var form = TestUtil.ShowMainForm();
            var dir = TestUtil.NewFolder();
            // Records the create button's state after each step and expects true, false, true. The
            // filled fields enable it, a blank extension disables it, and htm enables it again.
            var enabled = new List<bool>();
            try
            {
                TestUtil.Answer(() => TestUtil.Click(form, "newFileMenuItem_Click"), f =>
                {
                    TextBox Box(string name) => TestUtil.Get<TextBox>(f, name);
                    var create = TestUtil.Get<Button>(f, "createButton");
                    Box("outputFolderTextBox").Text = dir;
                    Box("fileNameTextBox").Text = dir + "/野鳥.book";
                    Box("templateNameTextBox").Text = dir + "/t.html";
                    // The spaces are there on purpose: the title is expected back trimmed as 野鳥.
                    Box("bookTitleTextBox").Text = " 野鳥 ";
                    enabled.Add(create.Enabled);
                    Box("extentionTextBox").Text = " ";
                    enabled.Add(create.Enabled);
                    Box("extentionTextBox").Text = "htm";
                    Box("purposeNameTextBox").Text = "印刷";
                    enabled.Add(create.Enabled);
                    return DialogResult.OK;
                });
                var book = Books.Book(form);
                var purpose = book.PurposeList.Single();
                Assert.Equal(new[] { true, false, true }, enabled);
                Assert.Equal(("野鳥", dir + "/野鳥.book"), (book.BookTitle, book.FileName));
                Assert.Equal(("印刷", dir + "/t.html", dir, "htm"), (purpose.PurposeName, purpose.TemplateName, purpose.OutputFolder, purpose.Extention));
                // The single purpose created by the dialog is also the selected one.
                Assert.Same(purpose, book.SelectedPurpose);
                // The leading * in the window title marks the new document as unsaved.
                Assert.Equal(("+", "野鳥", "*野鳥 - イカル"), (Books.Shape(form), Books.Tree(form).Nodes[0].Text, form.Text));
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void SaveAndOpenMarkTheTitleAndKeepTheRecentList()
        {
            var form = TestUtil.ShowMainForm();
            var editor = Books.Editor(form);
            var path = Path.Combine(TestUtil.NewFolder(), "a.book");
            try
            {
                TestUtil.Call(form, "ShowStartPanel", false);
                // Adding a page marks the document as changed, which the * in the title shows.
                TestUtil.Click(editor, "addbelowMenuItem_Click");
                Assert.Equal("*新しい文書 - イカル", form.Text);
                // An untitled document asks where to save.
                Save(form, "saveFileMenuItem", Books.PickFile(path));
                // Saving drops the *, titles the window with the file name without its extension,
                // and puts the path first in the recent list.
                Assert.Equal(("a - イカル", path), (form.Text, SystemSetting.RecentFiles[0]));
                var saved = new Book();
                saved.LoadFile(path);
                // The new document's page plus the added one gives 2 pages.
                Assert.Equal(2, saved.PageList.Count);

                // The recent menu leaves out files that are gone.
                SystemSetting.UpdateRecentFile(path + ".gone");
                var recent = Menu(form, "openRecentFileMenuItem");
                TestUtil.Call(form, "openRecentFileMenuItem_DropDownOpening", recent, EventArgs.Empty);
                // The first item is the saved file, shown by name without its extension and with
                // its full path in Tag.
                var item = recent.DropDownItems[0];
                Assert.Equal(("a", path), (item.Text, (string)item.Tag));
                Assert.DoesNotContain(recent.DropDownItems.Cast<ToolStripItem>(), i => (string)i.Tag == path + ".gone");

                // Opening over unsaved changes asks first; No drops them.
                TestUtil.Click(editor, "addbelowMenuItem_Click");
                // Answering No discards the page added just before, and the file opens as it was
                // saved.
                var seen = TestUtil.Answer(() => TestUtil.Click(form, "openRecentFileMenuItem_Click", item), f => DialogResult.No);
                Assert.Equal("保存確認|文書の変更を保存しますか？", seen.Single());
                Assert.Equal(("+,+", path, "a - イカル"), (Books.Shape(form), SystemSetting.RecentFiles[0], form.Text));

                // The page editor's save button saves to the known file without asking.
                Books.Select(form, null);
                TestUtil.Click(editor, "addChildButton_Click");
                var pageEditor = TestUtil.Get<PageEditor>(form, "pageEditor");
                TestUtil.Answer(() => TestUtil.Click(pageEditor, "saveButton_Click", TestUtil.Get<ToolStripButton>(pageEditor, "saveButton")));
                saved.LoadFile(path);
                // The count grows from 2 to 3 with the child just added, so the page editor's save
                // wrote the file.
                Assert.Equal(("a - イカル", 3), (form.Text, saved.PageList.Count));
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void TemplateUnderTheBookFolderStillResolvesAfterSaveAndSaveAs()
        {
            var form = TestUtil.ShowMainForm();
            var dir = TestUtil.NewFolder();
            var template = Path.Combine(dir, "tpl", "p.html");
            var other = Path.Combine(TestUtil.NewFolder(), "b.book");
            try
            {
                ((Page)Books.Tree(form).Nodes[0].Nodes[0].Tag).TemplateNameList[0] = template;
                // The template lives in a tpl folder under the folder the book is saved to.
                // Loading must give back the same full path, both after saving there and after
                // saving as into another folder.
                Save(form, "saveFileMenuItem", Books.PickFile(Path.Combine(dir, "a.book")));
                Assert.Equal(template, TemplateAfterLoad(Path.Combine(dir, "a.book")));
                Save(form, "saveAsFileMenuItem", Books.PickFile(other));
                // After save as, the template still resolves to the file under the first folder,
                // and the book now points at the new file.
                Assert.Equal((template, other), (TemplateAfterLoad(other), Books.Book(form).FileName));
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksToSaveFirst()
        {
            var form = TestUtil.ShowMainForm();
            var path = Path.Combine(TestUtil.NewFolder(), "c.book");
            try
            {
                TestUtil.Call(form, "ShowStartPanel", false);
                TestUtil.Click(Books.Editor(form), "addChildButton_Click");
                // Cancel on the save question stops the close.
                var seen = TestUtil.Answer(() => form.Close(), f => DialogResult.Cancel);
                Assert.Equal("保存確認|文書の変更を保存しますか？", seen.Single());
                // Yes, then cancelling the file dialog, keeps the window too.
                TestUtil.Answer(() => form.Close(), f => DialogResult.Yes, f => DialogResult.Cancel);
                Assert.True(form.Visible);
                // The file dialog was cancelled, so nothing was written to the path.
                Assert.False(File.Exists(path));

                // Yes plus a picked path saves the file and lets the close finish, so the form
                // ends up disposed.
                TestUtil.Answer(() => form.Close(), f => DialogResult.Yes, Books.PickFile(path));
                Assert.True(form.IsDisposed);
                Assert.True(File.Exists(path));
                // The settings, with the recent list, are written on exit.
                SystemSetting.Load();
                Assert.Equal(path, SystemSetting.RecentFiles[0]);
            }
            finally { if (!form.IsDisposed) TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void OptionsAreSavedToTheSettingsFileAndReloaded()
        {
            // The per-user settings file that the options dialog writes to. Its old contents are
            // kept so that finally can put them back.
            var file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ikaru", "Setting.xml");
            var form = TestUtil.ShowMainForm();
            var before = File.Exists(file) ? File.ReadAllText(file) : null;
            // Nullable so the assertion also fails if the dialog callback never ran.
            bool? blankEnables = null;
            try
            {
                TestUtil.Answer(() => TestUtil.Click(form, "optionMenuItem_Click"), f =>
                {
                    var name = TestUtil.Get<TextBox>(f, "contentsVariableNameTextBox");
                    var save = TestUtil.Get<Button>(f, "saveButton");
                    name.Text = " ";
                    blankEnables = save.Enabled;
                    // The spaces around the name are expected to be trimmed when saved.
                    name.Text = " 本文 ";
                    TestUtil.Get<NumericUpDown>(f, "fontSizeNumericUpDown").Value = 14;
                    // Clicking save applies the options before OK is returned, so the book
                    // editor's font size is already 14 afterwards.
                    save.PerformClick();
                    return DialogResult.OK;
                });
                Assert.Equal((false, 14f), (blankEnables, Books.Editor(form).Font.Size));
                Assert.Contains("<ContentsVariableName>本文</ContentsVariableName>", File.ReadAllText(file));
                // Clearing and then loading proves the values come from the file rather than from
                // memory.
                SystemSetting.Clear();
                SystemSetting.Load();
                Assert.Equal(("本文", 14f), (SystemSetting.ContentsVariableName, SystemSetting.FontSize));
            }
            finally
            {
                // The other tests expect the options as they were.
                if (before == null) File.Delete(file); else File.WriteAllText(file, before);
                // Reloads so the in-memory settings match the restored file again.
                SystemSetting.Load();
                TestUtil.CloseMainForm(form);
            }
        }
    }
}
