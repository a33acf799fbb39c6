/*
 * Hosts the page tree of a book and the commands that change it. Every edit to the tree's shape
 * goes through InsertNode, RemoveNode or MoveNode, which change the TreeView and record the step
 * in UndoManager. UpdateTitleAndUndoMenu then refreshes the undo buttons and the book's Modified
 * flag. The tree is the working copy of the structure, and GetPageList copies it back into
 * Book.PageList. Drag and drop shares state across the DragOver, DragDrop and DragLeave handlers,
 * and HTML output builds each page from a template, variables and index lists taken from the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ikaru;

public partial class BookEditor : UserControl
{
    /// <summary>
    /// Win32 SendMessage, used only to send TVM_SETINSERTMARK so the tree view draws an insertion
    /// line during a drag.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern int SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);
    /// <summary>
    /// Tree view message for the insert mark. With wParam zero the mark is drawn before the item
    /// whose handle is in lParam, and an lParam of zero removes the mark.
    /// </summary>
    private const UInt32 TVM_SETINSERTMARK = 0x1118;
    /// <summary>
    /// Node under the pointer, or the fallback node, from the last DragOver. DragDrop and DragLeave
    /// read it, and DragEnter resets it to null.
    /// </summary>
    private TreeNode dropTreeNode = null;
    /// <summary>
    /// Set by DragOver: true means the drop goes in front of dropTreeNode as a sibling, false means
    /// it becomes dropTreeNode's last child.
    /// </summary>
    private bool insertMode;
    /// <summary>
    /// Effect chosen by the last DragOver. DragDrop only moves a node when this is not None.
    /// </summary>
    private DragDropEffects effect = DragDropEffects.None;
    /// <summary>
    /// Floating label that follows the pointer during a drag and shows the dragged page's title.
    /// </summary>
    private TransparentLabel dropLabel;
    /// <summary>
    /// Editor for the selected page. It must be assigned before SetBook, because selecting a node
    /// runs treeView_AfterSelect, which calls into it.
    /// </summary>
    private PageEditor pageEditor;
    private Book book;
    /// <summary>
    /// One undo history for tree-shape edits. Page content has its own per-page UndoManager, which
    /// PageModified reads.
    /// </summary>
    private UndoManager undoManager = new UndoManager();
    /// <summary>
    /// Fallback page template used by CreateHtml when neither the page chain nor the purpose names
    /// one. CreateHtml rewrites the bracketed placeholder into the book's contents variable name.
    /// </summary>
    private readonly string defaultTemplate = "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"UTF-8\">\r\n<link rel=\"stylesheet\" href=\"style.css\" type=\"text/css\" />\r\n</head>\r\n<body>\r\n[ページ内容]\r\n</body>\r\n</html>";

    public PageEditor PageEditor
    {
        set { pageEditor = value; }
    }

    public Book Book
    {
        get { return book; }
    }

    /// <summary>
    /// Raised by UpdateTitleAndUndoMenu only when book.Modified actually changes value, not on
    /// every edit.
    /// </summary>
    public event EventHandler BookModified;

    public void UpdateTitleAndUndoMenu()
    {
        // The toolbar button and the context menu item share each undo/redo enabled state.
        undoMenuItem.Enabled = undoButton.Enabled = undoManager.CanUndo;
        redoMenuItem.Enabled = redoButton.Enabled = undoManager.CanRedo;

        // The book counts as modified if its own properties changed, if any tree edit can still be
        // undone, or if any page anywhere has property changes or page-level undo steps. For
        // example, inserting a page and then undoing it brings CanUndo back to false, so modified
        // returns to false and the event fires again.
        var modified = book.PropertyModified || undoManager.CanUndo || PageModified(treeView.Nodes[0].Nodes);
        if (modified != book.Modified)
        {
            book.Modified = modified;
            if (BookModified != null)
            {
                BookModified(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// One recorded tree step: the parent's child list, the index inside it, and the node involved.
    /// Undo and redo replay it against the same parent node object.
    /// </summary>
    public class Operation
    {
        public OperationType OperationType;
        public TreeNode ParentNode;
        public int Index;
        public TreeNode Node;
    }

    /// <summary>
    /// MoveNode has no kind of its own; a move is recorded as a RemovePage followed by an
    /// InsertPage.
    /// </summary>
    public enum OperationType
    {
        InsertPage,
        RemovePage,
    }

    /// <summary>
    /// Linear undo history of bundles, where one bundle is one user action. Redo bundles beyond
    /// undoPoint are dropped as soon as a new action starts.
    /// </summary>
    private class UndoManager
    {
        /// <summary>
        /// Bundles in order. Entries before undoPoint are done; entries from undoPoint on can be
        /// redone.
        /// </summary>
        private List<BundleOperation> undoList = new List<BundleOperation>();
        /// <summary>
        /// Bundle that AddOperation appends to when newBundle is false, so the first call of any
        /// action must pass newBundle true.
        /// </summary>
        private BundleOperation bundleOperation;
        /// <summary>
        /// Count of bundles currently applied, in the range 0 to undoList.Count.
        /// </summary>
        private int undoPoint;
        public bool CanUndo { get { return undoPoint > 0; } }
        public bool CanRedo { get { return undoPoint < undoList.Count; } }

        /// <summary>Undo/Redo情報を消去します。</summary>
        /// <remarks>
        /// 呼び出し後、CanRedo = CanUndo = Falseを返します。
        /// </remarks>
        public void ClearUndo()
        {
            // Emptying the list and resetting undoPoint to 0 makes both CanUndo and CanRedo false.
            undoList.Clear();
            undoPoint = 0;
        }

        /// <summary>バンドル化された操作を開始します。</summary>
        /// <remarks>
        /// 呼び出し前にやり直し操作があった場合には、当該操作より後の操作が消去されます。
        /// </remarks>
        public void BeginBundleOperation()
        {
            // Cuts off the redo tail. For example, with 3 bundles and undoPoint 1, bundles 1 and 2
            // are removed before the new one is added.
            while (undoList.Count > undoPoint)
            {
                undoList.RemoveAt(undoPoint);
            }
            bundleOperation = new BundleOperation();
            undoList.Add(bundleOperation);
            // The new bundle counts as applied right away, so CanUndo becomes true and CanRedo
            // false.
            undoPoint = undoList.Count;
        }

        /// <summary>操作情報を追加します。</summary>
        /// <param name="operationType">操作の種類を指定します。</param>
        /// <param name="parentNode">操作を行った親ノードを指定します。</param>
        /// <param name="index">操作を行ったインデックスを指定します。</param>
        /// <param name="node">操作を行った子ノードを指定します。</param>
        public void AddOperation(BookEditor.OperationType operationType, TreeNode parentNode, int index, TreeNode node, bool newBundle)
        {
            // Callers pass true for the first step of an action and false for later steps, so
            // multi-step actions such as moveLeft or import undo in one go.
            if (newBundle)
            {
                BeginBundleOperation();
            }

            var item = new Operation();
            item.OperationType = operationType;
            item.ParentNode = parentNode;
            item.Index = index;
            item.Node = node;
            bundleOperation.operationList.Add(item);
        }

        /// <summary>Undo操作を行います。</summary>
        public List<Operation> Undo()
        {
            // Steps back one bundle and returns its operations for the caller to reverse. Returns
            // null when nothing is left to undo.
            return undoPoint > 0 ? undoList[--undoPoint].operationList : null;
        }

        /// <summary>Redo操作を行います。</summary>
        public List<Operation> Redo()
        {
            // Returns the next bundle to reapply and advances undoPoint, or returns null when
            // there is nothing to redo.
            return undoPoint < undoList.Count ? undoList[undoPoint++].operationList : null;
        }


        /// <summary>
        /// Wrapper that groups the operations of one user action.
        /// </summary>
        private class BundleOperation
        {
            public List<Operation> operationList = new List<Operation>();
        }
    }

    public BookEditor()
    {
        InitializeComponent();
        // The drag label is created in code and added over the designer's controls. DragEnter
        // brings it to the front.
        dropLabel = new TransparentLabel();
        dropLabel.BackColor = Color.Transparent;
        dropLabel.Text = "VallaNex";
        Controls.Add(dropLabel);
    }

    public void SetFontSize(float fontSize)
    {
        // Keeps the current family and changes only the size. Child controls that do not set their
        // own font inherit it from the control.
        Font = new Font(Font.OriginalFontName, fontSize);
    }

    /// <summary>データ構造を設定し表示を初期化します。</summary>
    /// <param name="book">Bookを指定します。</param>
    public void SetBook(Book book)
    {
        // Replaces the whole tree from the book model and discards any earlier undo history.
        this.book = book;

        // BeginUpdate/EndUpdate suppress redraws while the tree is rebuilt.
        treeView.BeginUpdate();
        treeView.Nodes.Clear();

        var bookNode = new TreeNode();
        bookNode.Text = book.Title;
        bookNode.ImageIndex = bookNode.SelectedImageIndex = 0;
        treeView.Nodes.Add(bookNode);

        foreach (var page in book.PageList)
        {
            bookNode.Nodes.Add(CreateNode(page));
        }
        treeView.ExpandAll();
        treeView.EndUpdate();

        // Selecting a node fires AfterSelect, which opens that page in the editor. The book node
        // is chosen only when the book has no pages.
        treeView.SelectedNode = bookNode.Nodes.Count > 0 ? bookNode.Nodes[0] : bookNode;

        // The undo history is cleared after the tree is built, so loading itself cannot be undone
        // and does not count as a modification.
        undoManager.ClearUndo();
        UpdateTitleAndUndoMenu();
    }

    /// <summary>TreeViewのノード情報からPageを更新します。</summary>
    public void GetPageList()
    {
        // Rebuilds the model from the tree, which is the authoritative structure while editing.
        // Each Page object is reused and only its ChildPageList is reassigned.
        book.PageList.Clear();
        foreach (TreeNode node in treeView.Nodes[0].Nodes)
        {
            var page = ((Page)node.Tag);
            page.ChildPageList = GetPageList(node);
            book.PageList.Add(page);
        }
    }

    /// <summary>指定されたノード以下のページを持つノードを一覧にして返します。</summary>
    public List<TreeNode> GetSimpleNodeList(TreeNode node)
    {
        // Pre-order walk that skips nodes without a Tag, that is, the book node. For Book > A > A1
        // plus Book > B the result is A, A1, B.
        var nodeList = new List<TreeNode>();
        if (node.Tag != null)
        {
            nodeList.Add(node);
        }
        foreach (TreeNode childNode in node.Nodes)
        {
            nodeList.AddRange(GetSimpleNodeList(childNode));
        }
        return nodeList;
    }

    private void treeView_MouseDown(object sender, MouseEventArgs e)
    {
        // Any open page is closed before the click can change the selection.
        pageEditor.ClosePage();
        // A right click also selects the node under the pointer, so the context menu acts on the
        // clicked page and not on the previous selection.
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            var node = treeView.GetNodeAt(e.Location);
            if (node != null)
            {
                treeView.SelectedNode = node;
            }
        }
    }

    private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // The old page is closed before the new one opens. Node may be null, and OpenPage receives
        // it as is.
        pageEditor.ClosePage();
        var node = treeView.SelectedNode;
        pageEditor.OpenPage(node);

        // A node with no parent is the book node, which cannot get siblings, be moved, or be
        // removed.
        addAboveButton.Enabled = node != null && node.Parent != null;
        addBelowButton.Enabled = node != null && node.Parent != null;
        addChildButton.Enabled = node != null;
        // Up needs a previous sibling, and down needs a following one.
        moveUpButton.Enabled = node != null && node.Parent != null && node.Index != 0;
        moveDownButton.Enabled = node != null && node.Parent != null && node.Index < node.Parent.Nodes.Count - 1;
        // Left needs a grandparent, so top-level pages cannot move left.
        moveLeftButton.Enabled = node != null && node.Parent != null && node.Parent.Parent != null;
        // Right moves under the previous sibling, so it needs one, which means Index > 0.
        moveRightButton.Enabled = node != null && node.Parent != null && node.Index > 0;
        moveRightSingleButton.Enabled = node != null && node.Parent != null && node.Index > 0;
        removeButton.Enabled = node != null && node.Parent != null;

        addAboveMenuItem.Enabled = addAboveButton.Enabled;
        addbelowMenuItem.Enabled = addBelowButton.Enabled;
        addChildMenuItem.Enabled = addChildButton.Enabled;
        moveUpMenuItem.Enabled = moveUpButton.Enabled;
        moveDownMenuItem.Enabled = moveDownButton.Enabled;
        moveLeftMenuItem.Enabled = moveLeftButton.Enabled;
        moveRightMenuItem.Enabled = moveRightButton.Enabled;
        moveRightSingleMenuItem.Enabled = moveRightSingleButton.Enabled;
        // Cut and copy need a page; paste is also allowed on the book node, where it adds a
        // top-level page.
        cutPageMenuItem.Enabled = node != null && node.Parent != null;
        copyPageMenuItem.Enabled = node != null && node.Parent != null;
        pastePageMenuItem.Enabled = node != null;
        removePageMenuItem.Enabled = removeButton.Enabled;
        // The same menu item opens either the page or the book property dialog, and its caption
        // follows the selection.
        propertyMenuItem.Text = node != null && node.Parent != null ? "ページのプロパティ..." : "文書のプロパティ...";
    }

    private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
    {
        if (e.Node == null) return;
        bool selected = (e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected;
        // The selection is drawn manually, with or without focus, so the selected page stays
        // highlighted while the page editor has focus, and under Mono, which paints a focused
        // selection left to DrawDefault white on white.
        if (selected)
        {
            // NodeFont is null unless set per node, in which case the tree's own font is used.
            Font font = e.Node.NodeFont ?? e.Node.TreeView.Font;
            e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, font, e.Bounds, SystemColors.HighlightText, TextFormatFlags.Default);
        }
        else
        {
            e.DrawDefault = true;
        }
    }

    /// <summary>
    /// Enables the HTML and upload items each time the menu opens, so they follow the current
    /// purpose settings and whether output files exist.
    /// </summary>
    private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
    {
        pageEditor.ClosePage();
        // A null Tag means the book node is selected, and the group items then act on the whole
        // book.
        var page = (Page)treeView.SelectedNode.Tag;
        if (page == null)
        {
            createOneHtmlMenuItem.Enabled = false;
            createGroupHtmlMenuItem.Enabled = true;
            createGroupHtmlMenuItem.Text = "全ページをHTMLに変換(&G)";
            browseLocalMenuItem.Enabled = false;
            uploadOneHtmlMenuItem.Enabled = false;
            // Uploading is offered only when the selected purpose has an FTP host.
            uploadGroupHtmlMenuItem.Enabled = book.SelectedPurpose.FtpHostAddress != string.Empty;
            uploadGroupHtmlMenuItem.Text = "全ファイルをWEBにアップロード";
            browseWebMenuItem.Enabled = false;
        }
        else
        {
            createOneHtmlMenuItem.Enabled = true;
            createGroupHtmlMenuItem.Enabled = treeView.SelectedNode.Nodes.Count > 0;
            createGroupHtmlMenuItem.Text = "選択ページ以下をHTMLに変換(&G)";
            // Local browsing is offered only when the page's output file already exists in the
            // purpose's output folder.
            browseLocalMenuItem.Enabled = System.IO.File.Exists(Path.Combine(book.SelectedPurpose.OutputFolder, book.GetOutputFileName(page.OutputFileName)));
            uploadOneHtmlMenuItem.Enabled = book.SelectedPurpose.FtpHostAddress != string.Empty;
            uploadGroupHtmlMenuItem.Enabled = treeView.SelectedNode.Nodes.Count > 0 && book.SelectedPurpose.FtpHostAddress != string.Empty;
            uploadGroupHtmlMenuItem.Text = "選択ページ以下のHTMLをWEBにアップロード";
            browseWebMenuItem.Enabled = book.SelectedPurpose.WebSiteUrl != string.Empty;
        }
    }

    /// <summary>元に戻す操作を行います。</summary>
    private void undoMenuItem_Click(object sender, EventArgs e)
    {
        // Operations of the bundle are reversed in reverse order, so a move undoes its insert
        // first and then its remove, putting the node back at its old index.
        var operationList = undoManager.Undo();
        if (operationList == null)
        {
            return;
        }
        // An InsertPage is reversed by removing at the recorded index, and a RemovePage by
        // reinserting the recorded node.
        for (int i = operationList.Count - 1; 0 <= i; i--)
        {
            var item = operationList[i];
            switch (item.OperationType)
            {
                case OperationType.InsertPage:
                    item.ParentNode.Nodes.RemoveAt(item.Index);
                    break;
                case OperationType.RemovePage:
                    item.ParentNode.Nodes.Insert(item.Index, item.Node);
                    break;
            }
        }
        UpdateTitleAndUndoMenu();
    }

    /// <summary>やり直し操作を行います。</summary>
    private void redoMenuItem_Click(object sender, EventArgs e)
    {
        // Redo replays the bundle in its recorded order, so indices match the state each step
        // originally saw.
        var operationList = undoManager.Redo();
        if (operationList == null)
        {
            return;
        }
        for (int i = 0; i < operationList.Count; i++)
        {
            var item = operationList[i];
            switch (item.OperationType)
            {
                case OperationType.InsertPage:
                    item.ParentNode.Nodes.Insert(item.Index, item.Node);
                    break;
                case OperationType.RemovePage:
                    item.ParentNode.Nodes.RemoveAt(item.Index);
                    break;
            }
        }
        UpdateTitleAndUndoMenu();
    }

    /// <summary>選択ノードの1つ前(上)にノードを追加します。</summary>
    private void addAboveMenuItem_Click(object sender, EventArgs e)
    {
        // New sibling pages need a parent, so nothing happens on the book node.
        var node = treeView.SelectedNode;
        if (node == null || node.Parent == null)
        {
            return;
        }
        // A fresh page is built with the current number of purposes.
        var page = new Page(book.PurposeList.Count);
        var newNode = new TreeNode();
        newNode.Text = page.Title;
        newNode.ImageIndex = newNode.SelectedImageIndex = 1;
        newNode.Tag = page;
        // Inserting at the selected node's index places the new page before it and pushes the
        // selected node down by one.
        InsertNode(node.Parent, node.Index, newNode, true);
        // The selection stays on the original node and does not move to the new page.
        treeView.SelectedNode = node;
    }

    /// <summary>選択ノードの1つ後(下)にノードを追加します。</summary>
    private void addbelowMenuItem_Click(object sender, EventArgs e)
    {
        var node = treeView.SelectedNode;
        if (node == null || node.Parent == null)
        {
            return;
        }
        var page = new Page(book.PurposeList.Count);
        var newNode = new TreeNode();
        newNode.Text = page.Title;
        newNode.ImageIndex = newNode.SelectedImageIndex = 1;
        newNode.Tag = page;
        // Index + 1 places the new page directly after the selected one.
        InsertNode(node.Parent, node.Index + 1, newNode, true);
        treeView.SelectedNode = node;
    }

    /// <summary>選択ノードの子ノードを追加します。</summary>
    private void addChildButton_Click(object sender, EventArgs e)
    {
        var node = treeView.SelectedNode;
        if (node == null)
        {
            return;
        }
        var page = new Page(book.PurposeList.Count);
        var newNode = new TreeNode();
        newNode.Text = page.Title;
        newNode.ImageIndex = newNode.SelectedImageIndex = 1;
        newNode.Tag = page;
        // The new page is appended as the last child, and the parent is expanded so it shows.
        InsertNode(node, node.Nodes.Count, newNode, true);
        node.Expand();
        treeView.SelectedNode = node;
    }

    /// <summary>インポートを行います。</summary>
    private void importFileMenuItem_Click(object sender, EventArgs e)
    {
        // Lets the user pick a .txt file; each page parsed from it is appended at the end of the
        // book.
        var dlg = new OpenFileDialog();
        dlg.Filter = "テキストファイル(*.txt)|*.txt";
        dlg.Title = "インポートするファイルを選択してください";
        dlg.RestoreDirectory = true;
        dlg.CheckFileExists = true;
        dlg.CheckPathExists = true;
        if (dlg.ShowDialog() != DialogResult.OK)
        {
            return;
        }

        try
        {
            // If parsing throws, the message is shown and the tree is left unchanged.
            var pageList = Book.ImportFile(dlg.FileName, book.PurposeList.Count);
            // Only the first insert starts a bundle, so one undo removes every imported page.
            bool newBundle = true;
            // Imported pages always go under the book node, whatever is selected.
            var node = treeView.Nodes[0];
            foreach (var page in pageList)
            {
                var newNode = CreateNode(page);
                InsertNode(node, node.Nodes.Count, newNode, newBundle);
                newBundle = false;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>選択ノードを上に移動します。</summary>
    private void moveUpButton_Click(object sender, EventArgs e)
    {
        // Index - 1 is below node.Index, so MoveNode applies no adjustment and the node ends up
        // one place earlier.
        var node = treeView.SelectedNode;
        if (node != null && node.Parent != null && node.Index != 0)
        {
            MoveNode(node.Parent, node.Index - 1, node, true);
            treeView.SelectedNode = node;
        }
    }

    /// <summary>選択ノードを下に移動します。</summary>
    private void moveDownButton_Click(object sender, EventArgs e)
    {
        // Index + 2 is passed because MoveNode lowers a later index in the same parent by one. For
        // a node at 1 among 4 siblings, 3 becomes 2: the node is removed at 1 and inserted at 2,
        // after its former next sibling.
        var node = treeView.SelectedNode;
        if (node != null && node.Parent != null && node.Index < node.Parent.Nodes.Count - 1)
        {
            MoveNode(node.Parent, node.Index + 2, node, true);
            treeView.SelectedNode = node;
        }
    }

    /// <summary>選択ノードを左に移動します。</summary>
    /// <remarks>親ノードの下に兄弟があるとき、親ノードの配下に移動します。</remarks>
    private void moveLeftMenuItem_Click(object sender, EventArgs e)
    {
        // Outdents the node: its following siblings become its children, then the node is placed
        // right after its old parent. For P with A, B, C and B selected, C moves under B and B
        // lands after P.
        var node = treeView.SelectedNode;
        if (node != null && node.Parent != null && node.Parent.Parent != null)
        {
            var parentNode = node.Parent;
            var index = node.Index;
            var newBundle = true;
            // Each move removes the sibling at index + 1, so the next sibling shifts into that
            // slot until none are left after the node.
            while (parentNode.Nodes.Count > index + 1)
            {
                var targetNode = parentNode.Nodes[index + 1];
                MoveNode(node, node.Nodes.Count, targetNode, newBundle);
                newBundle = false;
            }
            // The parent's index is read after the sibling moves, which only changed the parent's
            // own children and not its position.
            index = parentNode.Index;
            // This final move joins the bundle of the sibling moves, or starts one if there were
            // no following siblings.
            MoveNode(parentNode.Parent, index + 1, node, newBundle);
            treeView.SelectedNode = node;
            node.Expand();
        }
    }

    /// <summary>選択ノードを右に移動します。</summary>
    /// <remarks>直前の兄弟ノードに移動します。</remarks>
    private void moveRightMenuItem_Click(object sender, EventArgs e)
    {
        // Indents the node, together with its children, as the last child of its previous sibling.
        var node = treeView.SelectedNode;
        if (node != null && node.Parent != null && node.Index > 0)
        {
            var index = node.Index;
            var targetNode = node.Parent.Nodes[index - 1];
            // Only one bundle is recorded, because the subtree moves as one node.
            MoveNode(targetNode, targetNode.Nodes.Count, node, true);
            treeView.SelectedNode = node;
        }
    }

    /// <summary>子ノードを伴わない右移動を行います。</summary>
    private void moveRightSingleMenuItem_Click(object sender, EventArgs e)
    {
        // Indents only the node: it becomes the last child of the previous sibling, and its own
        // children are moved after it at the same level.
        var node = treeView.SelectedNode;
        if (node != null && node.Parent != null && node.Index > 0)
        {
            var index = node.Index;
            var targetNode = node.Parent.Nodes[index - 1];
            MoveNode(targetNode, targetNode.Nodes.Count, node, true);
            // The node is now last under targetNode, so this count is the slot right after it.
            index = targetNode.Nodes.Count;
            // Each child is inserted at the same slot, last child first, which keeps their order.
            // For T with x, N and N with c1, c2: c2 goes in at 2, then c1 at 2, giving x, N, c1,
            // c2.
            for (int i = node.Nodes.Count - 1; 0 <= i; i--)
            {
                MoveNode(targetNode, index, node.Nodes[i], false);
            }
            treeView.SelectedNode = node;
        }
    }

    /// <summary>ページを切り取ります。</summary>
    /// <remarks>切り取ったページはクリップボードに格納され、消滅するわけではありません。</remarks>
    private void cutPageMenuItem_Click(object sender, EventArgs e)
    {
        // The book node cannot be cut. The page's child list is refreshed from the tree first, so
        // the serialized text carries the current subtree.
        var node = treeView.SelectedNode;
        if (node != null && node.Parent != null)
        {
            var page = (Page)node.Tag;
            page.ChildPageList = GetPageList(node);
            var text = book.SerializePage(page);
            // A custom clipboard format name is used, and pastePageMenuItem_Click reads the same
            // name back.
            Clipboard.SetData("IKARU_PAGE", text);
            // Removal goes through RemoveNode, so a cut can be undone. The clipboard keeps its
            // copy either way.
            RemoveNode(node.Parent, node.Index, node, true);
        }
    }

    /// <summary>ページをコピーします。</summary>
    private void copyPageMenuItem_Click(object sender, EventArgs e)
    {
        // Same as cut, without removing the node.
        var node = treeView.SelectedNode;
        if (node != null && node.Parent != null)
        {
            var page = (Page)node.Tag;
            page.ChildPageList = GetPageList(node);
            var text = book.SerializePage(page);
            Clipboard.SetData("IKARU_PAGE", text);
        }
    }

    /// <summary>ページを貼り付けします。</summary>
    private void pastePageMenuItem_Click(object sender, EventArgs e)
    {
        // The clipboard must hold the custom page format. The book node is a valid target, which
        // adds a top-level page.
        var node = treeView.SelectedNode;
        if (node != null && Clipboard.ContainsData("IKARU_PAGE"))
        {
            var text = (string)Clipboard.GetData("IKARU_PAGE");
            var page = book.DeserializePage(text);
            // The pasted page and its subtree are appended as the last child of the selected node,
            // in one undo bundle.
            InsertNode(node, node.Nodes.Count, CreateNode(page), true);
            node.ExpandAll();
        }
    }

    /// <summary>ページを削除します。</summary>
    /// <remarks>削除後Undo操作で復元できます。</remarks>
    private void removePageButton_Click(object sender, EventArgs e)
    {
        var node = treeView.SelectedNode;
        if (node != null && node.Parent != null)
        {
            RemoveNode(node.Parent, node.Index, node, true);
        }
    }

    /// <summary>プロパティ設定を行います。</summary>
    private void propertyMenuItem_Click(object sender, EventArgs e)
    {
        // A null node or the book node opens the book dialog; any page opens the page dialog.
        var node = treeView.SelectedNode;
        if (node == null || node.Parent == null)
        {
            // Book properties include the purpose list, so on OK every page's template list is
            // resized to match it.
            var dlg = new BookPropertyDialog(book);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                treeView.Nodes[0].Text = book.Title;
                UpdateTitleAndUndoMenu();
                pageEditor.UpdateTitle();

                // The walk covers every page in the tree, at any depth.
                foreach (var pageNode in GetSimpleNodeList(treeView.Nodes[0]))
                {
                    var page = (Page)pageNode.Tag;
                    // Indices are applied in the order the dialog lists them, and each RemoveAt
                    // shifts later entries down by one.
                    foreach (var index in dlg.RemovePurposeIndexList)
                    {
                        page.TemplateNameList.RemoveAt(index);
                    }
                    // One empty template name is appended per added purpose. CreateHtml treats an
                    // empty name as "inherit from parent".
                    for (int i = 0; i < dlg.AddPurposeCount; i++)
                    {
                        page.TemplateNameList.Add("");
                    }
                }
                pageEditor.UpdatePurpose();
            }
        }
        else
        {
            // Only the edited page's title is copied back to its node.
            var dlg = new PagePropertyDialog(book, (Page)node.Tag);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                node.Text = ((Page)node.Tag).Title;
                UpdateTitleAndUndoMenu();
                pageEditor.UpdateTitle();
            }
        }
    }

    /// <summary>HTMLファイル生成を行います。</summary>
    /// <remarks>
    /// ローカルからブラウザ表示を行います。
    /// </remarks>
    private void createOneHtmlMenuItem_Click(object sender, EventArgs e)
    {
        // Needs a selected page; the book node cannot be converted as a single page.
        if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
        {
            return;
        }
        // Both flags follow CreateWithUpload, so FTP and the web site URL are checked only when
        // the result will be uploaded and browsed online.
        if (!CheckSetting(book.SelectedPurpose.CreateWithUpload, book.SelectedPurpose.CreateWithUpload))
        {
            return;
        }

        var page = ((Page)treeView.SelectedNode.Tag);
        // The prompt includes the upload clause only when the purpose uploads after creating.
        if (ApplicationMessage.ConfirmExecution(string.Format("「{0}」を{1}用ページに変換し{2}ます。いいですか？",
            page.Title, book.SelectedPurpose.PurposeName, book.SelectedPurpose.CreateWithUpload ? "、WEBにアップロードし" : ""), MessageBoxButtons.YesNo)
            != DialogResult.Yes)
        {
            return;
        }

        // CreateHtml reports its own errors. Nothing is opened or uploaded when it fails.
        if (CreateHtml(treeView.SelectedNode))
        {
            var fileName = book.GetOutputFileName(page.OutputFileName);
            // With upload the browser shows the web copy, and only after a successful upload;
            // otherwise it shows the local file.
            if (book.SelectedPurpose.CreateWithUpload)
            {
                if (uploadFile(fileName))
                {
                    browseWebHtml(fileName);
                    ApplicationMessage.ShowInformation(string.Format("{0}を作成しWEBにアップロードしました", fileName));
                }
            }
            else
            {
                browseLocalHtml(fileName);
            }
        }
    }

    /// <summary>HTMLファイル生成を行います。</summary>
    /// <remarks>
    /// ローカルからブラウザ表示を行います。
    /// </remarks>
    private void createGroupHtmlMenuItem_Click(object sender, EventArgs e)
    {
        // Converts the selected page and every page below it, or every page when the book node is
        // selected.
        if (!CheckSetting(book.SelectedPurpose.CreateWithUpload, book.SelectedPurpose.CreateWithUpload))
        {
            return;
        }

        // A null page means the book node is selected.
        var page = ((Page)treeView.SelectedNode.Tag);
        if (ApplicationMessage.ConfirmExecution((page == null ? "全てのページ" : string.Format("「{0}」以下", page.Title))
            + string.Format("を{0}用ページに変換し", book.SelectedPurpose.PurposeName)
            + string.Format("{0}ます。いいですか？", book.SelectedPurpose.CreateWithUpload ? "、WEBにアップロードし" : "")
            , System.Windows.Forms.MessageBoxButtons.YesNo)
            != System.Windows.Forms.DialogResult.Yes)
        {
            return;
        }

        // For a page the list starts with that page itself. For the book it starts with the first
        // top-level page.
        var nodeList = GetSimpleNodeList(page == null ? treeView.Nodes[0] : treeView.SelectedNode);
        // A book with no pages gives an empty list and nothing happens.
        if (nodeList.Count == 0)
        {
            return;
        }

        // Generation stops at the first failing page. Files written before it stay on disk and
        // nothing is uploaded.
        foreach (var node in nodeList)
        {
            if (!CreateHtml(node))
            {
                return;
            }
        }

        // The first node's file is the one opened at the end: the selected page, or the book's
        // first page.
        var fileName = book.GetOutputFileName(((Page)nodeList[0].Tag).OutputFileName);
        // With upload, a progress dialog steps once per file and can be cancelled.
        if (book.SelectedPurpose.CreateWithUpload)
        {
            var dlg = new ProgressDialog("WEBにアップロード", 0, nodeList.Count);
            dlg.UpperMessage = "ファイルをWEBにアップロード中です...";
            dlg.CancelButtonEnabled = true;
            dlg.Start();
            foreach (var node in nodeList)
            {
                // Value is advanced before the cancel check, so the bar already counts the file
                // that is about to be skipped on cancel.
                dlg.Value++;
                if (dlg.CancelButtonClicked)
                {
                    dlg.Close();
                    return;
                }
                var nodeFileName = book.GetOutputFileName(((Page)node.Tag).OutputFileName);
                if (!uploadFile(nodeFileName))
                {
                    dlg.Close();
                    return;
                }
            }
            // The browser opens only after every upload succeeded.
            browseWebHtml(fileName);
            dlg.UpperMessage = string.Format("{0}件のHTMLファイル生成し、WEBにアップロードしました", nodeList.Count);
            dlg.WaitClose();
        }
        else
        {
            browseLocalHtml(fileName);
            ApplicationMessage.ShowInformation(string.Format("{0}件のHTMLファイル生成しました", nodeList.Count));
        }
    }

    /// <summary>ブラウザ表示を行います。</summary>
    /// <remarks>HTMLファイル生成済みの場合のみ使用できます。</remarks>
    private void browseLocalMenuItem_Click(object sender, EventArgs e)
    {
        // Opens an already generated page locally, checking only that the output folder is set and
        // exists.
        if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
        {
            return;
        }
        // The first check inside browseLocalHtml needs the output folder, so only that setting is
        // validated.
        if (!CheckSetting(false, false))
        {
            return;
        }

        var page = (Page)treeView.SelectedNode.Tag;
        var fileName = book.GetOutputFileName(page.OutputFileName);
        browseLocalHtml(fileName);
    }

    /// <summary>HTMLファイルをFTPでアップロードします。</summary>
    /// <remarks>HTMLファイル生成済みの場合のみ使用できます。</remarks>
    private void uploadOneHtmlMenuItem_Click(object sender, EventArgs e)
    {
        // Uploads the existing output file of the selected page without regenerating it.
        if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
        {
            return;
        }
        // The output folder and FTP host are checked here, and uploadFile also verifies that the
        // local file exists.
        if (!CheckSetting(true, false))
        {
            return;
        }

        var page = ((Page)treeView.SelectedNode.Tag);
        var fileName = book.GetOutputFileName(page.OutputFileName);

        if (uploadFile(fileName))
        {
            ApplicationMessage.ShowInformation(string.Format("{0}をWEBにアップロードしました", fileName));
        }
    }

    /// <summary>HTMLファイルをFTPでアップロードします。</summary>
    /// <remarks>HTMLファイル生成済みの場合のみ使用できます。</remarks>
    private void uploadGroupHtmlMenuItem_Click(object sender, EventArgs e)
    {
        // Uploads already generated files for the selected subtree or the whole book through
        // UploadDialog.
        if (!CheckSetting(true, false))
        {
            return;
        }

        // A null page means the book node, so the caption and the node list cover all pages.
        var page = ((Page)treeView.SelectedNode.Tag);
        var caption = string.Format("{0}用の", book.SelectedPurpose.PurposeName) + (page == null ? "全てのファイル" : string.Format("「{0}」以下", page.Title)) + "をWEBにアップロードします。";
        // Names come from the same pre-order list as generation, so they match the files
        // createGroupHtml writes.
        var nodeList = GetSimpleNodeList(page == null ? treeView.Nodes[0] : treeView.SelectedNode);
        var fileNameList = new List<string>();
        foreach (var node in nodeList)
        {
            fileNameList.Add(book.GetOutputFileName(((Page)node.Tag).OutputFileName));
        }
        // The last argument tells the dialog whether the whole book is being uploaded.
        var dlg = new UploadDialog(book.SelectedPurpose, caption, fileNameList, page == null);
        dlg.ShowDialog();
    }

    /// <summary>WEBのブラウザ表示を行います。</summary>
    /// <remarks>HTMLファイルアップロード済みのみ使用できます。</remarks>
    private void browseWebMenuItem_Click(object sender, EventArgs e)
    {
        // Needs a page and a web site URL, but not FTP.
        if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
        {
            return;
        }
        // The output folder is still required, because CheckSetting always checks it first.
        if (!CheckSetting(false, true))
        {
            return;
        }

        var page = ((Page)treeView.SelectedNode.Tag);
        var fileName = book.GetOutputFileName(page.OutputFileName);
        browseWebHtml(fileName);
    }

    private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
    {
        // The dragged TreeNode itself is the drag data, read back by the drag handlers under the
        // TreeNode type name.
        DoDragDrop(e.Item, DragDropEffects.Move);
    }

    /// <summary>
    /// Focus goes to the tree so it repaints selection and insert mark during the drag.
    /// </summary>
    private void treeView_DragEnter(object sender, DragEventArgs e)
    {
        treeView.Focus();
        // The target is reset so a DragDrop before any DragOver does nothing.
        dropTreeNode = null;
        e.Effect = DragDropEffects.None;
        if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
        {
            e.Effect = DragDropEffects.Move;
            // The label takes the dragged page's title. It stays hidden until DragOver first
            // positions it next to the pointer.
            var node = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
            dropLabel.Text = node.Text;
            dropLabel.ForeColor = Color.Blue;
            // BringToFront places the label above the tree, which fills the control.
            dropLabel.Visible = false;
            dropLabel.BringToFront();
        }
    }

    /// <summary>
    /// Picks the target node and mode for the pointer position and shows the result through the
    /// label, the selection and the insert mark.
    /// </summary>
    private void treeView_DragOver(object sender, DragEventArgs e)
    {
        // ドラッグされているデータがTreeNodeか調べる
        if (!e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
        {
            return;
        }

        // 現在マウスのある位置のTreeNodeを取得する
        Point screenPos = new Point(e.X, e.Y);
        var clientPos = treeView.PointToClient(screenPos);
        TreeNode node = treeView.GetNodeAt(clientPos);
        // Below the last row there is no node, so the last top-level page is used as the target.
        // An empty book has no target and the drag shows nothing.
        if (node == null)
        {
            if (treeView.Nodes.Count > 0 && treeView.Nodes[0].Nodes.Count > 0)
            {
                node = treeView.Nodes[0].Nodes[treeView.Nodes[0].Nodes.Count - 1];
            }
            if (node == null) return;
        }
        // The target is stored even when the drop will be refused, so DragDrop and DragLeave can
        // restore the selection to it.
        dropTreeNode = node;

        // マウスのある位置のノードへドロップ可能か調べる
        insertMode = false;
        effect = DragDropEffects.None;
        // The book node is never a target, since node.Parent must be set.
        if (node.Parent != null && e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
        {
            var dragNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
            // The book node itself has no parent: it goes to the else branch, where every page
            // counts as its child and the drop is refused.
            if (dragNode.Parent != null && dragNode.Parent.Parent == null)
            {
                // 親ノードの挿入
                if (node.Parent.Parent == null && clientPos.Y < node.Bounds.Y + node.Bounds.Height / 3)
                {
                    // A top-level page can only be reordered among top-level pages, by pointing at
                    // the top third of one. For a row at Y 40 and height 18 that is Y below 46.
                    effect = DragDropEffects.Move;
                    insertMode = true;
                }
            }
            else
            {
                // 自分の子に対する操作は無効
                if (!IsChildNode(node, dragNode))
                {
                    // Dropping onto one of the dragged page's own descendants is refused.
                    effect = DragDropEffects.Move;
                }

                // Insert mode applies only to nested targets. Over a top-level page, a nested page
                // always becomes its child.
                if (effect == DragDropEffects.Move && node.Parent.Parent != null)
                {
                    // 同じ位置のXX割はドロップ先、YY割は挿入操作
                    if (clientPos.Y < node.Bounds.Y + node.Bounds.Height / 3)
                    {
                        insertMode = true;
                    }
                }
            }
        }

        // The label trails the pointer by 20 pixels right and down, so it does not hide the target
        // row.
        dropLabel.Location = new Point(clientPos.X + 20, clientPos.Y + 20);
        dropLabel.Visible = true;
        e.Effect = effect;
        // During insert mode the dragged page is selected rather than a target, so that only the
        // insert mark shows where the page will go. A null selection would break Mono's TreeView,
        // which reads it on the next mouse move of a drag begun on an unselected page.
        treeView.SelectedNode = insertMode ? (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode") : dropTreeNode;
        // The insert mark is shown before the target only in insert mode; otherwise any earlier
        // mark is cleared.
        SendMessage(treeView.Handle, TVM_SETINSERTMARK, IntPtr.Zero, insertMode ? dropTreeNode.Handle : IntPtr.Zero);
    }

    /// <summary>
    /// Performs the move decided by the last DragOver, then clears the label and the insert mark.
    /// </summary>
    private void treeView_DragDrop(object sender, DragEventArgs e)
    {
        // No DragOver has set a target, so there is nothing to do.
        if (dropTreeNode == null) return;
        if (effect != DragDropEffects.None && e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
        {
            var dragNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
            // Dropping a node on itself falls through to the cleanup below.
            if (dragNode != dropTreeNode)
            {
                // In insert mode the dragged node goes before the target. For siblings A, B, C
                // with A dropped before C, MoveNode lowers index 2 to 1 and the result is B, A, C.
                if (insertMode)
                {
                    // ドロップ先の位置で挿入
                    MoveNode(dropTreeNode.Parent, dropTreeNode.Index, dragNode, true);
                    // The moved page is expanded and selected. In child mode the target is
                    // expanded and selected instead.
                    dragNode.ExpandAll();
                    treeView.SelectedNode = dragNode;
                }
                else
                {
                    // ドロップ先の子として移動
                    MoveNode(dropTreeNode, dropTreeNode.Nodes.Count, dragNode, true);
                    dropTreeNode.ExpandAll();
                    treeView.SelectedNode = dropTreeNode;
                }

                dropLabel.Visible = false;
                SendMessage(treeView.Handle, TVM_SETINSERTMARK, IntPtr.Zero, IntPtr.Zero);
                return;
            }
        }
        // A refused or self drop leaves the tree unchanged and selects the last target, matching
        // what DragOver showed.
        treeView.SelectedNode = dropTreeNode;
        dropLabel.Visible = false;
        SendMessage(treeView.Handle, TVM_SETINSERTMARK, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>
    /// Leaving the tree ends the drag feedback and keeps the last target selected.
    /// </summary>
    private void treeView_DragLeave(object sender, EventArgs e)
    {
        if (dropTreeNode != null)
        {
            treeView.SelectedNode = dropTreeNode;
            dropLabel.Visible = false;
            SendMessage(treeView.Handle, TVM_SETINSERTMARK, IntPtr.Zero, IntPtr.Zero);
        }
    }
    /// <summary>
    /// Builds a page node and its whole subtree from the model, recursing through ChildPageList.
    /// </summary>
    private TreeNode CreateNode(Page page)
    {
        var newNode = new TreeNode();
        newNode.Text = page.Title;
        // Image index 1 is the page icon; index 0 is used only for the book node.
        newNode.ImageIndex = newNode.SelectedImageIndex = 1;
        newNode.Tag = page;
        // Children are added in list order, so the tree keeps the model's order.
        foreach (var childPage in page.ChildPageList)
        {
            newNode.Nodes.Add(CreateNode(childPage));
        }
        return newNode;
    }

    /// <summary>TreeViewのノードからPageを生成します。</summary>
    /// <param name="node">ノードを指定します。</param>
    /// <returns>Pageを返します。</returns>
    private List<Page> GetPageList(TreeNode node)
    {
        // Writes each child's subtree back into its Page and returns the children in tree order.
        // The Page objects are updated in place.
        var pageList = new List<Page>();
        foreach (TreeNode childNode in node.Nodes)
        {
            var page = (Page)childNode.Tag;
            page.ChildPageList = GetPageList(childNode);
            pageList.Add(page);
        }
        return pageList;
    }

    /// <summary>ノードからHTMLファイルを出力します。</summary>
    private bool CreateHtml(TreeNode node)
    {
        // The node must carry a Page. A missing output file name stops generation for this page
        // with an error.
        var page = (Page)node.Tag;
        if (page.OutputFileName == string.Empty)
        {
            ApplicationMessage.ShowErrorMessage("「" + page.Title + "」には生成ファイル名が設定されていません");
            return false;
        }

        // Built-in variables come first in the list, so pages and the book cannot override them.
        var variableList = new List<Variable>();
        variableList.Add(new Variable(book.BookTitleVariableName, book.Title));
        variableList.Add(new Variable(book.PageTitleVariableName, page.Title));
        variableList.Add(new Variable(book.BookIndexVariableName, CreateBookIndex(treeView.Nodes[0])));

        // The partial index lists the pages under this page. It is added only if the page is found
        // in the current tree.
        var pageNode = FindPageNode(treeView.Nodes[0], page);
        if (pageNode != null)
        {
            variableList.Add(new Variable(book.PartialIndexVariableName, CreateBookIndex(pageNode)));
        }
        // The page index is a table of contents built from the page's own paragraphs.
        variableList.Add(new Variable(book.PageIndexVariableName, CreatePageIndex(page.ParagraphList)));

        // Walks from the page up to, but not including, the book node, collecting a template name
        // and variables.
        var templateName = "";
        while (node.Parent != null)
        {
            var nodePage = (Page)node.Tag;
            // The nearest page with a non-empty template for the selected purpose wins; an empty
            // name means "ask the parent".
            if (templateName == string.Empty)
            {
                templateName = nodePage.TemplateNameList[book.SelectedPurposeIndex];
            }
            // A variable is added only if its name is not present yet, so a nearer page overrides
            // the same name on an ancestor.
            foreach (var variable in nodePage.VariableList)
            {
                if (variableList.Find(x => x.Name == variable.Name) == null)
                {
                    variableList.Add(variable);
                }
            }
            // Node is reused as the walk cursor, so after the loop it is the book node and no
            // longer the page's node.
            node = node.Parent;
        }
        // With no template on the page chain, the purpose's default template is used, which may
        // also be empty.
        if (templateName == string.Empty)
        {
            templateName = book.SelectedPurpose.TemplateName;
        }

        // Book-wide variables have the lowest precedence and fill only names not set by pages or
        // built-ins.
        foreach (var variable in book.VariableList)
        {
            if (variableList.Find(x => x.Name == variable.Name) == null)
            {
                variableList.Add(variable);
            }
        }

        string templateBody;
        Encoding templateEncoding;
        // An external template is read as bytes so its encoding can be taken from its own meta
        // charset before decoding.
        if (templateName != string.Empty)
        {
            if (!File.Exists(templateName))
            {
                ApplicationMessage.ShowErrorMessage(string.Format("テンプレート({0})は存在しません", templateName));
                return false;
            }

            // A missing file is reported and the page is not generated.
            var body = File.ReadAllBytes(templateName);
            // Decoding as ASCII is enough to find the charset declaration, which is written in
            // ASCII.
            var ascii = System.Text.Encoding.ASCII.GetString(body);
            // The first pattern matches an unquoted value such as charset=UTF-8, including inside
            // a content attribute.
            var match = Regex.Match(ascii, @"<meta\s+[^>]*charset\s*=\s*([-_\w]+)", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                // Second try for a double-quoted value, as in charset="UTF-8".
                match = Regex.Match(ascii, @"<meta\s+[^>]*charset\s*=\s*""([-_\w]+)""", RegexOptions.IgnoreCase);
            }
            // Without a declaration, Shift-JIS is assumed. The same encoding is used to write the
            // output.
            templateEncoding = Encoding.GetEncoding(match.Success ? match.Groups[1].Value : "shift-jis");
            templateBody = templateEncoding.GetString(body);
        }
        else
        {
            templateEncoding = Encoding.UTF8;
            // The default template keeps its bracketed placeholder under the book's contents
            // variable name, and its output is written as UTF-8.
            templateBody = defaultTemplate.Replace("ページ内容", book.ContentsVariableName);
        }

        // Replacements build on html, while placeholders are searched in the untouched
        // templateBody.
        var html = templateBody;
        // The plain [contents] placeholder gets the page body without attributes.
        if (templateBody.Contains(string.Format("[{0}]", book.ContentsVariableName)))
        {
            var contents = book.CreateContents(page);
            html = html.Replace(string.Format("[{0}]", book.ContentsVariableName), contents);
        }
        // Each [contents(attribute)] placeholder gets the body generated for that attribute.
        foreach (Match match in Regex.Matches(templateBody, string.Format(@"\[{0}\((.+?)\)\]", book.ContentsVariableName)))
        {
            var attribute = match.Groups[1].Value;
            var contents = book.CreateContents(page, attribute);
            html = html.Replace(string.Format("[{0}({1})]", book.ContentsVariableName, attribute), contents);
        }
        // Variables are replaced in list order over the growing text, so a placeholder inside an
        // earlier variable's value is also replaced by a later variable.
        foreach (var variable in variableList)
        {
            html = html.Replace("[" + variable.Name + "]", variable.Value);
        }

        // The output file name can include subfolders, so its directory is created first.
        var outputPath = Path.Combine(book.SelectedPurpose.OutputFolder, book.GetOutputFileName(page.OutputFileName));
        var outputDir = Path.GetDirectoryName(outputPath);
        try
        {
            Directory.CreateDirectory(outputDir);
            // WriteAllLines writes the page as one line plus a trailing line break, in the
            // template's encoding.
            File.WriteAllLines(outputPath, new string[] { html }, templateEncoding);
        }
        catch (Exception ex)
        {
            ApplicationMessage.ShowErrorMessage(ex.Message);
            return false;
        }
        return true;
    }

    /// <summary>指定されたノードの配下のハイパーリンク情報を作成します。</summary>
    private string CreateBookIndex(TreeNode node)
    {
        // Returns nested lists of links to the node's child pages, recursing into each listed
        // child. Pages marked NoIndex are skipped together with their subtrees.
        var code = "";
        // A node with children always gets a list wrapper, even when every child is NoIndex and
        // the list ends up empty.
        if (node.Nodes.Count > 0)
        {
            code += "\r\n<ul>\r\n";
            foreach (TreeNode childNode in node.Nodes)
            {
                var page = ((Page)childNode.Tag);
                // For Book > A (a.html) > A1, the result is a list with one item linking a.html,
                // and that item holds its own list for A1.
                if (!page.NoIndex)
                {
                    var fileName = book.GetOutputFileName(page.OutputFileName);
                    code += string.Format("<li><a href=\"{0}\">{1}</a>", fileName, page.Title);
                    code += CreateBookIndex(childNode);
                    code += "</li>\r\n";
                }
            }
            code += "</ul>\r\n";
        }
        return code;
    }

    /// <summary>指定されたパラグラフの配下のページ内ハイパーリンクを作成します。</summary>
    private string CreatePageIndex(List<Paragraph> paragraphList)
    {
        // Builds in-page anchor links for paragraphs that have an ID, nested after the paragraph
        // tree.
        var code = "";
        if (paragraphList.Count > 0)
        {
            var paragraphCode = "";
            var index = 0;
            foreach (var paragraph in paragraphList)
            {
                // A paragraph with an ID becomes a list item linking to its anchor, and its
                // sub-paragraphs nest inside that item.
                if (paragraph.ID != string.Empty)
                {
                    paragraphCode += string.Format("<li><a href=\"#{0}\">{1}</a>", paragraph.ID, paragraph.Text);
                    paragraphCode += CreatePageIndex(paragraph.ParagraphList);
                    paragraphCode += "</li>\r\n";
                    index++;
                }
                else
                {
                    // A paragraph without an ID adds no item, and its sub-paragraphs' entries move
                    // up to this level.
                    var childCode = CreatePageIndex(paragraph.ParagraphList);
                    if (childCode != string.Empty)
                    {
                        paragraphCode += childCode;
                    }
                }
            }
            // Nothing is emitted when no paragraph at or below this level has an ID.
            if (paragraphCode != string.Empty)
            {
                // The list wrapper is added only when this level has at least one item of its own.
                // Otherwise only lifted child code is returned, which already carries its own
                // wrapper.
                if (index > 0)
                {
                    code += "\r\n<ul>\r\n";
                }
                code += paragraphCode;
                if (index > 0)
                {
                    code += "</ul>\r\n";
                }
            }
        }
        return code;
    }

    /// <summary>ノードの挿入操作を行います。</summary>
    private void InsertNode(TreeNode parentNode, int index, TreeNode node, bool newBundle)
    {
        // The change is made before recording it; the record holds the index actually used, which
        // undo and redo replay.
        parentNode.Nodes.Insert(index, node);
        undoManager.AddOperation(OperationType.InsertPage, parentNode, index, node, newBundle);
        UpdateTitleAndUndoMenu();
    }

    /// <summary>ノードの削除操作を行います。</summary>
    public void RemoveNode(TreeNode parentNode, int index, TreeNode node, bool newBundle)
    {
        // Public form of the recorded removal. The removed node is kept in the record so undo can
        // reinsert the same subtree.
        parentNode.Nodes.RemoveAt(index);
        undoManager.AddOperation(OperationType.RemovePage, parentNode, index, node, newBundle);
        UpdateTitleAndUndoMenu();
    }

    /// <summary>ノードの移動操作を行います。</summary>
    private void MoveNode(TreeNode parentNode, int index, TreeNode node, bool newBundle)
    {
        // 同一親内での移動の場合、indexが１つ大きい場合１つ左に移動する
        // 移動後のページ位置が変わらない場合Undo管理に記録しない
        if (node.Parent == parentNode && (index > node.Index))
        {
            // Lowers the index to account for the node's own removal, which shifts later siblings
            // down by one.
            index--;
            if (index == node.Index)
            {
                return;
            }
        }
        // 削除
        var removeIndex = node.Index;
        // The original position is saved before removal so the RemovePage record can restore it.
        var removeParentNode = node.Parent;
        // Removal comes before insertion so the adjusted index is valid in the shortened list when
        // both parents are the same.
        removeParentNode.Nodes.RemoveAt(removeIndex);
        // 挿入
        parentNode.Nodes.Insert(index, node);

        // Remove and insert go into the same bundle; the insert never starts a new one, so a move
        // undoes as one unit.
        undoManager.AddOperation(OperationType.RemovePage, removeParentNode, removeIndex, node, newBundle);
        undoManager.AddOperation(OperationType.InsertPage, parentNode, index, node, false);
        UpdateTitleAndUndoMenu();
    }

    /// <summary>ページに編集操作があるか調べます。</summary>
    private bool PageModified(TreeNodeCollection nodes)
    {
        // Depth-first check that stops at the first page with property changes or page-level undo
        // steps.
        foreach (TreeNode node in nodes)
        {
            var page = (Page)node.Tag;
            // Every node passed in must carry a Page, which holds for the book node's descendants.
            if (page.PropertyModified || page.UndoManager.CanUndo)
            {
                return true;
            }
            if (PageModified(node.Nodes))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>node1がnode2の子であるかを調べます。</summary>
    private static bool IsChildNode(TreeNode node1, TreeNode node2)
    {
        // True when node2 is any ancestor of node1, not only its direct parent. A node is not its
        // own child.
        if (node1.Parent == node2)
        {
            return true;
        }
        // Walks upward until the root, whose Parent is null, and returns false there.
        return (node1.Parent != null) ? IsChildNode(node1.Parent, node2) : false;
    }

    /// <summary>指定されたページを持つノードを検索します。</summary>
    private TreeNode FindPageNode(TreeNode node, Page page)
    {
        // Pre-order search by object reference among the descendants of node; node itself is not
        // checked. Returns null when the page is not in the tree.
        foreach (TreeNode childNode in node.Nodes)
        {
            if (childNode.Tag == page)
            {
                return childNode;
            }

            var foundNode = FindPageNode(childNode, page);
            if (foundNode != null)
            {
                return foundNode;
            }
        }
        return null;
    }

    /// <summary>生成可否を設定をチェックします。</summary>
    private bool CheckSetting(bool upload, bool webBrowse)
    {
        // The output folder is always checked first; the FTP and web checks apply only when their
        // flags ask for them.
        if (book.SelectedPurpose.OutputFolder == string.Empty || !Directory.Exists(book.SelectedPurpose.OutputFolder))
        {
            ApplicationMessage.ShowErrorMessage("生成先フォルダが指定されていないか、存在しません");
            return false;
        }

        // Each failing check shows its own message and stops at the first failure.
        if (upload && book.SelectedPurpose.FtpHostAddress == string.Empty)
        {
            ApplicationMessage.ShowErrorMessage("FTPの設定がされていません");
            return false;
        }

        if (webBrowse && book.SelectedPurpose.WebSiteUrl == string.Empty)
        {
            ApplicationMessage.ShowErrorMessage("配置先WEBサイトが設定されていません");
            return false;
        }
        return true;
    }

    /// <summary>ファイルをアップロードします。</summary>
    private bool uploadFile(string fileName)
    {
        // The file name is relative to the output folder both locally and under the remote folder.
        var localFileName = Path.Combine(book.SelectedPurpose.OutputFolder, fileName);
        if (!File.Exists(localFileName))
        {
            ApplicationMessage.ShowErrorMessage(string.Format("{0}は存在しません", fileName));
            return false;
        }

        try
        {
            var purpose = book.SelectedPurpose;
            // Checked again here, because this method is also reached from createOneHtml and
            // createGroupHtml.
            if (purpose.FtpHostAddress == string.Empty)
            {
                ApplicationMessage.ShowErrorMessage("FTPの設定がされていません");
                return false;
            }
            // Opens the FTP session with the purpose's user name and its stored password after
            // decryption.
            FtpClient.Open(purpose.FtpUserName, Encrypt.DecryptString(purpose.FtpPassword, "YOUR_ENCRYPTION_KEY"));
            // The remote path is the remote folder with outer slashes trimmed, then a slash, then
            // the file name; a folder of "/site/" and "a.html" give "site/a.html".
            FtpClient.UploadFile(purpose.FtpHostAddress, purpose.FtpRemoteFolder.Trim('/') + "/" + fileName, localFileName, purpose.FtpPassiveMode);
            FtpClient.Close(purpose.FtpHostAddress, purpose.FtpPassiveMode);
            return true;
        }
        catch (Exception ex)
        {
            ApplicationMessage.ShowErrorMessage(string.Format("{0}のアップロードに失敗しました。\r\n", fileName) + ex.Message);
            return false;
        }
    }

    /// <summary>ローカルにあるHTMLファイルをブラウザで開きます。</summary>
    private void browseLocalHtml(string htmlFileName)
    {
        // The local output path is handed to Process.Start as is.
        var url = Path.Combine(book.SelectedPurpose.OutputFolder, htmlFileName);
        Process.Start(url);
    }

    /// <summary>WEBにあるHTMLファイルをブラウザで開きます。</summary>
    private void browseWebHtml(string htmlFileName)
    {
        // The file name is resolved against the site URL as a relative reference. If the site URL
        // has no trailing slash, its last path segment is replaced rather than kept.
        var url = new Uri(new Uri(book.SelectedPurpose.WebSiteUrl), htmlFileName).ToString();
        Process.Start(url);
    }
}
