/*
 * Generates pages from one shared test book through the editor's generation commands and reads the
 * files written. OpenBook writes the book, two templates and both output folders. a.tpl separates
 * its placeholders with '|', so a test splits the output and checks each variable by position.
 * Generate selects a page or the book, clicks a handler and returns the boxes answered along the
 * way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    public class HtmlGenerationTest
    {
        static string Element(string name, string value) => $"<{name}>{value}</{name}>";

        /// <summary>
        /// Pairs the arguments as name and value; Variables("X", "b") gives
        /// &lt;Variables&gt;&lt;Variable&gt;&lt;Name&gt;X&lt;/Name&gt;&lt;Value&gt;b&lt;/Value&gt;&lt;/Variable&gt;&lt;/Variables&gt;.
        /// </summary>
        static string Variables(params string[] nameValues) => Element("Variables", string.Concat(Enumerable.Range(0, nameValues.Length / 2)
            .Select(i => Element("Variable", Element("Name", nameValues[2 * i]) + Element("Value", nameValues[2 * i + 1])))));

        /// <summary>
        /// Purposes are written in order, and the first one, Web, is the purpose the early tests
        /// generate for.
        /// </summary>
        static string Purpose(string name, string template, string folder, string extention) => Element("Purpose",
            Element("PurposeName", name) + Element("TemplateName", template) + Element("OutputFolder", folder) + Element("Extention", extention));

        /// <summary>
        /// System variables BT, PT, C, BI, PI, XI; book variables X, Y, Z; purposes Web (no template,
        /// "out") and 印刷 (p.html, "out2", txt); pages A (a.tpl for Web) with A1 and A2 (no index),
        /// B (no output file), C, D (a missing template).
        /// </summary>
        static MainForm OpenBook(out string dir)
        {
            // "a.tpl|" names a.tpl for the first purpose and nothing for the second, so 印刷 falls
            // back to its own template.
            var form = Books.Open(
                Books.Page("A", Element("TemplateName", "a.tpl|") + Element("OutputFileName", "a") + Variables("X", "A", "Y", "A"),
                    Books.Page("A1", Element("OutputFileName", "a1.htm") + Variables("X", "A1", "PT", "偽") + "<Paragraph ID=\"h\">見出し<Paragraph>本文[Y]</Paragraph></Paragraph>")
                    + Books.Page("A2", Element("OutputFileName", "a2") + Element("NoIndex", "True")))
                + Books.Page("B") + Books.Page("C", Element("OutputFileName", "c") + "<Paragraph>段落</Paragraph><Paragraph Style=\"a b title=&quot;x y&quot;\">二</Paragraph>"
                    + "<Paragraph Type=\"ntable\" Style=\"@SEP=&quot;, &quot;\"><Paragraph>1, 2</Paragraph></Paragraph>")
                + Books.Page("D", Element("TemplateName", "none.html") + Element("OutputFileName", "d")),
                Element("VariableName", Element("BookTitleVariableName", "BT") + Element("PageTitleVariableName", "PT") + Element("ContentsVariableName", "C")
                    + Element("BookIndexVariableName", "BI") + Element("PartialIndexVariableName", "PI") + Element("PageIndexVariableName", "XI"))
                + Variables("X", "b", "Y", "b", "Z", "b")
                + Element("Purposes", Purpose("Web", "", "out", "html") + Purpose("印刷", "p.html", "out2", "txt")));
            // Relative template names and output folders are resolved against the book's folder,
            // as the missing-template message shows.
            dir = Path.GetDirectoryName(Books.Book(form).FileName);
            Directory.CreateDirectory(Path.Combine(dir, "out"));
            Directory.CreateDirectory(Path.Combine(dir, "out2"));
            // The parts after splitting on '|' are: 0 book title, 1 page title, 2 X Y Z, 3 book
            // index, 4 partial index, 5 page index, 6 contents, 7 contents under 見出し.
            File.WriteAllText(Path.Combine(dir, "a.tpl"), "<meta charset=\"UTF-8\">[BT]|[PT]|[X][Y][Z]|[BI]|[PI]|[XI]|[C]|[C(見出し)]");
            File.WriteAllText(Path.Combine(dir, "p.html"), "印刷:[PT]", Encoding.GetEncoding("shift_jis"));
            return form;
        }

        /// <summary>Runs a generation command on the page (null: the book), answering its boxes.</summary>
        static List<string> Generate(MainForm form, string title, string handler, params Func<Form, DialogResult>[] answers)
        {
            Books.Select(form, title);
            // Opening the generated page in a browser ends in Process.Start, which this host refuses.
            return TestUtil.Answer(() => { try { TestUtil.Click(Books.Editor(form), handler); } catch (Win32Exception) { } }, answers);
        }

        /// <summary>
        /// Answers the confirmation box each generation command asks first.
        /// </summary>
        static Func<Form, DialogResult> Yes = f => DialogResult.Yes;

        [Fact]
        public void PageTakesItsAncestorsTemplateVariablesAndIndexes()
        {
            var form = OpenBook(out var dir);
            try
            {
                // The only box is the confirmation, and Yes lets generation go ahead.
                var seen = Generate(form, "A1", "createOneHtmlMenuItem_Click", Yes);
                Assert.Equal("イカル|「A1」をWeb用ページに変換します。いいですか？", seen.Single());
                var parts = File.ReadAllText(Path.Combine(dir, "out", "a1.htm")).Split('|');
                // Built-in variables first, then the page, its ancestors, and the book.
                Assert.Equal(new[] { "<meta charset=\"UTF-8\">本", "A1", "A1Ab" }, parts.Take(3));
                // The book index nests A1 under A and lists C, but leaves out A2, which has
                // NoIndex set.
                Assert.Contains("<li><a href=\"a.html\">A</a>\r\n<ul>\r\n<li><a href=\"a1.htm\">A1</a></li>\r\n</ul>\r\n</li>", parts[3]);
                Assert.Contains("<li><a href=\"c.html\">C</a></li>", parts[3]);
                Assert.DoesNotContain("A2", parts[3]);
                // A1 has no child pages, so its partial index is empty; the page index links the
                // heading by its ID h.
                Assert.Equal(("", "\r\n<ul>\r\n<li><a href=\"#h\">見出し</a></li>\r\n</ul>\r\n"), (parts[4], parts[5]));
                // Variables are replaced inside the contents too.
                Assert.Contains("<h1>見出し</h1>\r\n<p>本文A</p>", parts[6]);
                // [C(name)] holds only what lies under the paragraph of that name.
                Assert.Equal("<p>本文A</p>", parts[7].Trim());
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void GroupRunsStopAtAPageWithoutAnOutputFile()
        {
            var form = OpenBook(out var dir);
            var output = Path.Combine(dir, "out");
            try
            {
                // From A the run covers A and its children, A2 included: NoIndex only keeps a page
                // out of the indexes.
                Generate(form, "A", "createGroupHtmlMenuItem_Click", Yes);
                Assert.True(new[] { "a.html", "a1.htm", "a2.html" }.All(name => File.Exists(Path.Combine(output, name))));
                // A's partial index holds the pages under it, less those kept out of the index.
                var partial = File.ReadAllText(Path.Combine(output, "a.html")).Split('|')[4];
                Assert.Equal("\r\n<ul>\r\n<li><a href=\"a1.htm\">A1</a></li>\r\n</ul>\r\n", partial);

                // From the book the run asks once and then stops at B, which has no output name,
                // so C after B is never written.
                var seen = Generate(form, null, "createGroupHtmlMenuItem_Click", Yes, f => DialogResult.OK);
                Assert.Equal(new[] { "イカル|全てのページをWeb用ページに変換します。いいですか？", "イカル|「B」には生成ファイル名が設定されていません" }, seen);
                Assert.False(File.Exists(Path.Combine(output, "c.html")));
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void BuiltInTemplateMissingTemplateAndMissingFolder()
        {
            var form = OpenBook(out var dir);
            try
            {
                Generate(form, "C", "createOneHtmlMenuItem_Click", Yes);
                // The Web purpose names no template, so the built-in one is used.
                var html = File.ReadAllText(Path.Combine(dir, "out", "c.html"), Encoding.UTF8);
                Assert.StartsWith("<!DOCTYPE html>", html);
                // A quoted value keeps its space, and the class names share one attribute.
                Assert.Contains("<body>\r\n<p>段落</p>\r\n<p title=\"x y\" class=\"a b\">二</p>\r\n<table>", html);
                // The ntable's @SEP value ", " splits the row text "1, 2" into two cells.
                Assert.Contains("<tr>\r\n<td>1</td>\r\n<td>2</td>\r\n", html);

                // The confirmation comes first, then the missing-template error with the path
                // resolved against the book folder; nothing is written.
                var seen = Generate(form, "D", "createOneHtmlMenuItem_Click", Yes, f => DialogResult.OK);
                Assert.Equal($"イカル|テンプレート({Path.Combine(dir, "none.html")})は存在しません", seen[1]);
                Assert.False(File.Exists(Path.Combine(dir, "out", "d.html")));

                Books.Book(form).SelectedPurpose.OutputFolder = Path.Combine(dir, "gone");
                // Only one box appears: the missing folder is reported before any confirmation.
                seen = Generate(form, "C", "createOneHtmlMenuItem_Click", f => DialogResult.OK);
                Assert.Equal("イカル|生成先フォルダが指定されていないか、存在しません", seen.Single());
            }
            finally { TestUtil.CloseMainForm(form); }
        }

        [Fact]
        public void SelectedPurposeGivesTheTemplateFolderAndExtension()
        {
            var form = OpenBook(out var dir);
            var pageEditor = TestUtil.Get<PageEditor>(form, "pageEditor");
            var purposes = TestUtil.Get<ToolStripDropDownButton>(pageEditor, "purposeDropDownButton");
            try
            {
                // The drop-down lists the purposes in book order.
                Assert.Equal(new[] { "Web", "印刷" }, purposes.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // purposeMenu_Click gets the clicked item as its sender.
                TestUtil.Click(pageEditor, "purposeMenu_Click", purposes.DropDownItems[1]);
                Assert.Equal(("印刷", "印刷"), (purposes.Text, Books.Book(form).SelectedPurpose.PurposeName));

                // A names a template for Web only, so 印刷 uses its own, read as Shift_JIS for want of a charset.
                var seen = Generate(form, "A", "createOneHtmlMenuItem_Click", Yes);
                Assert.Equal("イカル|「A」を印刷用ページに変換します。いいですか？", seen.Single());
                // With 印刷 selected, the page goes to out2 with the txt extension.
                Assert.Equal("印刷:A", File.ReadAllText(Path.Combine(dir, "out2", "a.txt"), Encoding.GetEncoding("shift_jis")).TrimEnd());
            }
            finally { TestUtil.CloseMainForm(form); }
        }
    }
}
