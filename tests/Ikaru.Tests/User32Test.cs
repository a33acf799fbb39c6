/*
 * Checks two page editor behaviours: scrolling a long page with its scroll bar, and dropping one
 * page node onto another in the book tree. ShowEditors opens the main window, closes the start
 * panel through MainForm's link handler and pumps messages so the editors show. Each test reads
 * private controls through reflection and calls the handlers directly in place of real input,
 * closing the form in a finally block.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Ikaru.Tests
{
    /// <summary>The two calls into Windows' user32: page scrolling and page drag.</summary>
    public class User32Test
    {
        /// <summary>The main window with its start panel closed by its link, so the editors show.</summary>
        static MainForm ShowEditors()
        {
            var form = TestUtil.ShowMainForm();
            // The handler gets a LinkLabel whose Tag is "closeStart", the same command the panel's
            // own link carries.
            TestUtil.Call(form, "startPanel_CommandClicked", new LinkLabel { Tag = "closeStart" }, EventArgs.Empty);
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ScrollBarMovesALongPageAndRepaintsIt()
        {
            var form = ShowEditors();
            try
            {
                var tree = TestUtil.Get<TreeView>(TestUtil.Get<BookEditor>(form, "bookEditor"), "treeView");
                var pageEditor = TestUtil.Get<PageEditor>(form, "pageEditor");
                var pageNode = tree.Nodes[0].Nodes[0];
                var page = (Page)pageNode.Tag;
                // A hundred extra paragraphs make the page taller than the edit panel.
                for (int i = 0; i < 100; i++)
                    page.ParagraphList.Add(new Paragraph { Text = "段落" + i });
                page.SetParentAndSiblings();
                // Selecting the book and then the page again reloads the page editor with the new
                // paragraphs.
                tree.SelectedNode = tree.Nodes[0];
                tree.SelectedNode = pageNode;
                var panel = TestUtil.Get<Control>(pageEditor, "editPanel");
                var scrollBar = TestUtil.Get<VScrollBar>(pageEditor, "vScrollBar");
                Assert.True(scrollBar.Maximum > panel.Height);
                Application.DoEvents();

                int painted = 0;
                panel.Paint += (s, e) => painted++;
                scrollBar.Value = 200;
                Assert.Equal(200, TestUtil.Get<int>(pageEditor, "scrollPosition"));
                // Repaint arrives through the message queue, so it is polled for up to 100 rounds
                // of 20 ms.
                for (int i = 0; i < 100 && painted == 0; i++)
                {
                    System.Threading.Thread.Sleep(20);
                    Application.DoEvents();
                }
                Assert.NotEqual(0, painted);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }

        [Fact]
        public void PageDroppedOnAnotherPageBecomesItsChild()
        {
            var form = ShowEditors();
            try
            {
                var bookEditor = TestUtil.Get<BookEditor>(form, "bookEditor");
                var tree = TestUtil.Get<TreeView>(bookEditor, "treeView");
                var first = tree.Nodes[0].Nodes[0];
                tree.SelectedNode = first;
                // A child is added under the first page and a new page added below it, so the
                // child can be dragged onto the second top-level page.
                TestUtil.Click(bookEditor, "addChildButton_Click");
                TestUtil.Click(bookEditor, "addbelowMenuItem_Click");
                var dragged = first.Nodes[0];
                var target = tree.Nodes[0].Nodes[1];
                Application.DoEvents();

                var data = new DataObject(dragged);
                // The point lies two thirds down the target node, which the editor takes as a drop
                // onto that node.
                var at = tree.PointToScreen(new Point(target.Bounds.X + 5, target.Bounds.Y + target.Bounds.Height * 2 / 3));
                var args = new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move);
                TestUtil.Call(bookEditor, "treeView_DragEnter", tree, args);
                TestUtil.Call(bookEditor, "treeView_DragOver", tree, args);
                // DragOver must allow Move before DragDrop is called with the same arguments.
                Assert.Equal(DragDropEffects.Move, args.Effect);
                TestUtil.Call(bookEditor, "treeView_DragDrop", tree, args);

                Assert.Same(target, dragged.Parent);
                Assert.Empty(first.Nodes);
            }
            finally
            {
                TestUtil.CloseMainForm(form);
            }
        }
    }
}
