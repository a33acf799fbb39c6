/*
 * Tests the page editor's search and replace dialog through an EditorWindow that supplies the main
 * form, the page tree, the current page and the text box of the paragraph being edited. Open calls
 * the editor's private search or replace menu handler, reads the dialog it creates, and fills in
 * the search and replace strings, the range and the regex and case options. Press clicks a dialog
 * button through reflection while TestUtil.Answer answers Yes and then OK to any modal boxes,
 * returning their texts as "title|message". Found reports the open paragraph and its selection, so
 * each assertion can tell both where a match landed and what was selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    /// <summary>Search and replace from the page editor's dialog.</summary>
    public class SearchReplaceTest : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own window, released
        /// by Dispose.
        /// </summary>
        readonly EditorWindow w = new EditorWindow();
        SearchReplaceDialog dialog;
        public void Dispose() { w.Dispose(); }

        /// <summary>Opens the dialog from the editor's menu and fills it in.</summary>
        void Open(string search, string replace = null, int range = 0, bool regex = false, bool caseSensitive = false)
        {
            // A null replace string picks the search menu; any other value picks the replace menu,
            // which also fills the replace box.
            TestUtil.Click(w.Editor, replace == null ? "searchMenuItem_Click" : "replaceMenuItem_Click");
            // Messages are pumped so the dialog exists before its field is read.
            Application.DoEvents();
            dialog = TestUtil.Get<SearchReplaceDialog>(w.Editor, "searchReplaceDialog");
            TestUtil.Get<ComboBox>(dialog, "searchStringComboBox").Text = search;
            if (replace != null) TestUtil.Get<ComboBox>(dialog, "replaceStringComboBox").Text = replace;
            // Range index 1 searches the whole book, as the tests below rely on.
            TestUtil.Get<ComboBox>(dialog, "searchRangeComboBox").SelectedIndex = range;
            TestUtil.Get<CheckBox>(dialog, "useRegexCheckBox").Checked = regex;
            TestUtil.Get<CheckBox>(dialog, "caseSensitiveCheckBox").Checked = caseSensitive;
        }

        /// <summary>Clicks a dialog button; returns the message boxes, answered Yes.</summary>
        List<string> Press(string button) => TestUtil.Answer(() => TestUtil.Click(dialog, button), f => DialogResult.Yes, f => DialogResult.OK);

        /// <summary>The paragraph open in the editor and its selection, as "text[selected]".</summary>
        string Found => TestUtil.Get<Paragraph>(w.Editor, "currentParagraph").Text + "[" + w.TextBox.SelectedText + "]";

        [Fact]
        public void FindNextAndPreviousWalkThePageAndWrap()
        {
            w.Append("xa1 a2", "b", "a3");
            Open("a");
            // In "xa1 a2" the matches start at 1 and then at 4.
            Press("nextButton_Click");
            Assert.Equal(1, w.TextBox.SelectionStart);
            Press("nextButton_Click");
            Assert.Equal(4, w.TextBox.SelectionStart);
            Press("nextButton_Click");
            Assert.Equal("a3[a]", Found);
            // After the last paragraph the search wraps back to the first one.
            Press("nextButton_Click");
            Assert.Equal("xa1 a2[a]", Found);
            // Searching back from the first paragraph wraps to the last one.
            Press("previousButton_Click");
            Assert.Equal("a3[a]", Found);
            Open("zz");
            // No match raises exactly one message box.
            Assert.Equal("イカル|指定の検索文字列は見つかりません", Assert.Single(Press("nextButton_Click")));
        }

        [Fact]
        public void FindGoesOnToTheOtherPagesOnlyForTheWholeBook()
        {
            w.Append("one");
            var second = w.AddPage("x", "two");
            // Search starts from the first page, while "two" sits only on the second.
            w.Tree.SelectedNode = w.Tree.Nodes[0].Nodes[0];
            Open("two");
            // With range 0 only the current page is searched, so the one box is the no-match
            // message.
            Assert.Single(Press("nextButton_Click"));
            Open("two", range: 1);
            // With the whole book as range, the search moves to the second page without a box.
            Assert.Empty(Press("nextButton_Click"));
            Assert.Same(second, w.Tree.SelectedNode);
            Assert.Equal("two[two]", Found);
            Open("one", range: 1);
            Press("previousButton_Click");
            Assert.Equal("one[one]", Found);
        }

        [Fact]
        public void RegexAndCaseOptionsAndABadPattern()
        {
            w.Append("Ab a12");
            // With case ignored, "Ab" does not match because "b" is not a digit, so the first
            // match is "a12".
            Open("a\\d+", regex: true);
            Press("nextButton_Click");
            Assert.Equal("Ab a12[a12]", Found);
            Open("a", caseSensitive: true);
            w.Commit();
            Press("nextButton_Click");
            // Case-sensitive "a" skips the "A" at 0 and selects the "a" at 3.
            Assert.Equal(3, w.TextBox.SelectionStart);
            Open("(", regex: true);
            w.Commit();
            var seen = Press("nextButton_Click");
            Assert.StartsWith("イカル|検索する文字列で正規表現の", Assert.Single(seen));
            // After the bad-pattern message the paragraph text box is hidden.
            Assert.False(w.TextBox.Visible);
        }

        [Fact]
        public void ReplaceChangesOnlyASelectedMatchThenFindsTheNext()
        {
            w.Append("cat cat");
            Open("cat", "dog");
            Press("replaceButton_Click");        // nothing selected: only finds
            Assert.Equal("cat cat[cat]", Found);
            // With a match selected, each press replaces it and moves to the next match; two
            // presses replace both.
            Press("replaceButton_Click");
            Press("replaceButton_Click");
            w.Commit();
            Assert.Equal("dog dog", w.Page.ParagraphList[0].Text);
        }

        /// <summary>
        /// Each case checks that scanning resumes after the inserted text: "b"→"bb" would match its
        /// own output, "bb"→"b" would shrink "abbbbc" past two replacements, and the empty
        /// lookahead match would repeat at the same spot without moving on.
        /// </summary>
        [Theory]
        [InlineData("abcabc", "b", "bb", "abbcabbc", 2, false)]
        [InlineData("abbbbc", "bb", "b", "abbc", 2, false)]
        [InlineData("abab", "(?=b)", "-", "a-ba-b", 2, true)]     // an empty match
        public void ReplaceAllResumesAfterTheReplacement(string text, string search, string replace, string result, int count, bool regex)
        {
            w.Append(text);
            Open(search, replace, regex: regex);
            var seen = Press("replaceAllButton_Click");
            Assert.Equal(result, w.Page.ParagraphList[0].Text);
            // The first box is a question answered Yes; seen[1] is the count report.
            Assert.Equal("イカル|" + count + "件置換しました", seen[1]);
        }

        [Fact]
        public void ReplaceAllCoversTheBookAsksFirstAndUndoesPerPage()
        {
            w.Append("a", "a");
            w.AddPage("a");
            Open("a", "b", range: 1);
            // Answering No to the whole-book question leaves every page as it was.
            var seen = TestUtil.Answer(() => TestUtil.Click(dialog, "replaceAllButton_Click"), f => DialogResult.No);
            Assert.Equal("イカル|文書内の全ての文字列「a」を「b」に置き換えます。いいですか？", Assert.Single(seen));
            Assert.Equal("a", w.Page.ParagraphList[0].Text);
            // Two matches on the first page and one on the second give three.
            Assert.Equal("イカル|3件置換しました", Press("replaceAllButton_Click")[1]);
            Assert.Equal("b", w.Page.ParagraphList[0].Text);
            w.Tree.SelectedNode = w.Tree.Nodes[0].Nodes[0];
            Assert.Equal("b,b", w.Text());
            // Undo restores only the open page, here the first one with its two paragraphs.
            w.Undo();
            Assert.Equal("a,a", w.Text());
            w.Tree.SelectedNode = w.Tree.Nodes[0];              // the book: no page open
            Open("a", "b");
            Assert.Equal("イカル|ページが選択されていません", Assert.Single(Press("replaceAllButton_Click")));
        }

        [Fact]
        public void SearchHistoryIsKeptInTheSettings()
        {
            w.Append("a b");
            Open("a");
            Press("nextButton_Click");
            Open("b", "c");
            Press("nextButton_Click");
            // Searching "a" again after "b" moves it back to the front of the history.
            TestUtil.Get<ComboBox>(dialog, "searchStringComboBox").SelectedIndex = 1;    // "a", picked from the list
            Press("nextButton_Click");
            Assert.Equal(new[] { "a", "b" }, TestUtil.Get<ComboBox>(dialog, "searchStringComboBox").Items.Cast<string>());
            Assert.True(TestUtil.Get<Button>(dialog, "nextButton").Enabled);
            // Closing the dialog writes its history into SystemSetting.
            dialog.Close();
            Assert.Equal(new[] { "a", "b" }, SystemSetting.SearchStrings);
            TestUtil.CloseMainForm(w.Form);
            // Closing the main form saves the settings, and Load reads them back from the file to
            // prove they were written.
            SystemSetting.Load();
            Assert.Equal(new[] { "a", "b" }, SystemSetting.SearchStrings);
            Assert.Equal("c", SystemSetting.ReplaceStrings[0]);
        }
    }
}
