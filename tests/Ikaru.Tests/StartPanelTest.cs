using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    public class StartPanelTest
    {
        // Under the test host Application.StartupPath is the host's own folder in the SDK, and
        // MainForm opens the samples from StartupPath\data. Mono takes StartupPath from the first
        // process argument, so for one test it names the Ikaru.exe of this output folder (where
        // the build copies data\), as when a user starts that exe; the arguments are put back.
        [DllImport("__Internal")]
        static extern int mono_runtime_set_main_args(int argc, string[] argv);

        static Control Panel(MainForm form) { return TestUtil.Get<Control>(form, "startPanel"); }

        static LinkLabel Link(MainForm form, string command)
        {
            return Descendants(Panel(form)).OfType<LinkLabel>().Single(l => (string)l.Tag == command);
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (var c in Descendants(child)) yield return c;
            }
        }

        /// <summary>Clicks the link as the user does: LinkLabel → StartPanel.CommandClicked → MainForm.</summary>
        static void Click(MainForm form, string command)
        {
            var link = Link(form, command);
            TestUtil.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
            Application.DoEvents();
        }

        static TreeNode BookNode(MainForm form)
        {
            return TestUtil.Get<TreeView>(TestUtil.Get<BookEditor>(form, "bookEditor"), "treeView").Nodes[0];
        }

        [Fact]
        public void LinksCloseThePanelOpenASampleAndOpenARecentFile()
        {
            var args = Environment.GetCommandLineArgs();
            var exe = new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath;
            mono_runtime_set_main_args(1, new[] { exe });
            var form = TestUtil.ShowMainForm();
            try
            {
                var split = TestUtil.Get<Control>(form, "splitContainer");
                TestUtil.Click(form, "showStartMenuItem_Click");
                Assert.True(Panel(form).Visible);

                Click(form, "closeStart");
                Assert.False(Panel(form).Visible);
                Assert.True(split.Visible);

                TestUtil.Click(form, "showStartMenuItem_Click");
                Assert.Empty(TestUtil.Answer(() => Click(form, "openSample1")));
                Assert.Equal("野鳥観察 - イカル", form.Text);
                Assert.Equal(new[] { "野鳥観察とは", "身近な野鳥" }, BookNode(form).Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.False(Panel(form).Visible);
                Assert.True(split.Visible);

                // The recent links are rebuilt from the settings each time the panel is shown,
                // named by the file and carrying its full path.
                var copy = Path.Combine(TestUtil.NewFolder(), "鳥の本.book");
                File.Copy(Path.Combine(Path.GetDirectoryName(exe), "data", "マニュアル.book"), copy);
                // A file deleted since is left out, as in the recent menu.
                var gone = Path.Combine(TestUtil.NewFolder(), "消えた.book");
                File.Copy(copy, gone);
                SystemSetting.UpdateRecentFile(gone);
                File.Delete(gone);
                SystemSetting.UpdateRecentFile(copy);
                TestUtil.Click(form, "showStartMenuItem_Click");
                Assert.Equal("鳥の本", Link(form, "openRecent:" + copy).Text);
                Assert.Equal(SystemSetting.RecentFiles.Count(File.Exists), Descendants(Panel(form)).Count(c => ((string)c.Tag ?? "").StartsWith("openRecent:")));
                Assert.Contains(gone, SystemSetting.RecentFiles);

                Assert.Empty(TestUtil.Answer(() => Click(form, "openRecent:" + copy)));
                Assert.Equal("鳥の本 - イカル", form.Text);
                Assert.Equal("マニュアル", BookNode(form).Text);
                Assert.Equal(3, BookNode(form).Nodes.Count);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
                mono_runtime_set_main_args(args.Length, args);
            }
        }

        [Fact]
        public void CheckBoxChoiceIsSavedOnCloseAndDecidesTheNextStart()
        {
            var form = TestUtil.ShowMainForm();
            var check = Descendants(Panel(form)).OfType<CheckBox>().Single();
            Assert.Equal(SystemSetting.OpenStartPage, check.Checked);
            check.Checked = false;
            TestUtil.CloseMainForm(form);

            var file = Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "ikaru", "Setting.xml");
            Assert.Contains("<OpenStartPage>False</OpenStartPage>", File.ReadAllText(file));

            form = TestUtil.ShowMainForm();
            try
            {
                // The editor is shown instead (MainForm leaves the panel behind it).
                Assert.True(TestUtil.Get<Control>(form, "splitContainer").Visible);
                Assert.False(Descendants(Panel(form)).OfType<CheckBox>().Single().Checked);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }
    }
}
