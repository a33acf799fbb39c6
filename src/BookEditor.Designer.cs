namespace Ikaru;

partial class BookEditor
{
    /// <summary> 
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region コンポーネント デザイナーで生成されたコード

    /// <summary> 
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Book", 0, 0);
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BookEditor));
        this.treeView = new System.Windows.Forms.TreeView();
        this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.redoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
        this.addAboveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.addbelowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.addChildMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.importFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
        this.moveUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.moveDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.moveLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.moveRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.moveRightSingleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.cutPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.copyPageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.pastePageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.removePageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.propertyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
        this.createOneHtmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.createGroupHtmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.browseLocalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
        this.uploadOneHtmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.uploadGroupHtmlMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.browseWebMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.imageList = new System.Windows.Forms.ImageList(this.components);
        this.toolStrip = new System.Windows.Forms.ToolStrip();
        this.addAboveButton = new System.Windows.Forms.ToolStripButton();
        this.addBelowButton = new System.Windows.Forms.ToolStripButton();
        this.addChildButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.moveUpButton = new System.Windows.Forms.ToolStripButton();
        this.moveDownButton = new System.Windows.Forms.ToolStripButton();
        this.moveLeftButton = new System.Windows.Forms.ToolStripButton();
        this.moveRightButton = new System.Windows.Forms.ToolStripButton();
        this.moveRightSingleButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.removeButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
        this.undoButton = new System.Windows.Forms.ToolStripButton();
        this.redoButton = new System.Windows.Forms.ToolStripButton();
        this.contextMenuStrip.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.SuspendLayout();
        // 
        // treeView
        // 
        this.treeView.AllowDrop = true;
        this.treeView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
        this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.treeView.ContextMenuStrip = this.contextMenuStrip;
        this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
        this.treeView.HideSelection = false;
        this.treeView.ImageIndex = 0;
        this.treeView.ImageList = this.imageList;
        this.treeView.Location = new System.Drawing.Point(0, 27);
        this.treeView.Name = "treeView";
        treeNode1.ImageIndex = 0;
        treeNode1.Name = "bookNode";
        treeNode1.SelectedImageIndex = 0;
        treeNode1.Text = "Book";
        this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
        this.treeView.SelectedImageIndex = 0;
        this.treeView.Size = new System.Drawing.Size(298, 345);
        this.treeView.TabIndex = 0;
        this.treeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_DrawNode);
        this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
        this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
        this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
        this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
        this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
        this.treeView.DragLeave += new System.EventHandler(this.treeView_DragLeave);
        this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
        // 
        // contextMenuStrip
        // 
        this.contextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoMenuItem,
            this.redoMenuItem,
            this.toolStripSeparator6,
            this.addAboveMenuItem,
            this.addbelowMenuItem,
            this.addChildMenuItem,
            this.importFileMenuItem,
            this.toolStripSeparator3,
            this.moveUpMenuItem,
            this.moveDownMenuItem,
            this.moveLeftMenuItem,
            this.moveRightMenuItem,
            this.moveRightSingleMenuItem,
            this.toolStripSeparator4,
            this.cutPageMenuItem,
            this.copyPageMenuItem,
            this.pastePageMenuItem,
            this.removePageMenuItem,
            this.toolStripSeparator5,
            this.propertyMenuItem,
            this.toolStripSeparator8,
            this.createOneHtmlMenuItem,
            this.createGroupHtmlMenuItem,
            this.browseLocalMenuItem,
            this.toolStripSeparator9,
            this.uploadOneHtmlMenuItem,
            this.uploadGroupHtmlMenuItem,
            this.browseWebMenuItem});
        this.contextMenuStrip.Name = "contextMenuStrip";
        this.contextMenuStrip.Size = new System.Drawing.Size(290, 634);
        this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
        // 
        // undoMenuItem
        // 
        this.undoMenuItem.Image = (System.Drawing.Image)resources.GetObject("undoMenuItem.Image");
        this.undoMenuItem.Name = "undoMenuItem";
        this.undoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Z | System.Windows.Forms.Keys.Control)));
        this.undoMenuItem.Size = new System.Drawing.Size(289, 26);
        this.undoMenuItem.Text = "元に戻す(&U)";
        this.undoMenuItem.Click += new System.EventHandler(this.undoMenuItem_Click);
        // 
        // redoMenuItem
        // 
        this.redoMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("redoMenuItem.Image")));
        this.redoMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        this.redoMenuItem.Name = "redoMenuItem";
        this.redoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Y | System.Windows.Forms.Keys.Control)));
        this.redoMenuItem.Size = new System.Drawing.Size(289, 26);
        this.redoMenuItem.Text = "やり直し(&R)";
        this.redoMenuItem.Click += new System.EventHandler(this.redoMenuItem_Click);
        // 
        // toolStripSeparator6
        // 
        this.toolStripSeparator6.Name = "toolStripSeparator6";
        this.toolStripSeparator6.Size = new System.Drawing.Size(286, 6);
        // 
        // addAboveMenuItem
        // 
        this.addAboveMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addAboveMenuItem.Image")));
        this.addAboveMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        this.addAboveMenuItem.Name = "addAboveMenuItem";
        this.addAboveMenuItem.Size = new System.Drawing.Size(289, 26);
        this.addAboveMenuItem.Text = "同列上に追加";
        this.addAboveMenuItem.Click += new System.EventHandler(this.addAboveMenuItem_Click);
        // 
        // addbelowMenuItem
        // 
        this.addbelowMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addbelowMenuItem.Image")));
        this.addbelowMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        this.addbelowMenuItem.Name = "addbelowMenuItem";
        this.addbelowMenuItem.Size = new System.Drawing.Size(289, 26);
        this.addbelowMenuItem.Text = "同列下に追加";
        this.addbelowMenuItem.Click += new System.EventHandler(this.addbelowMenuItem_Click);
        // 
        // addChildMenuItem
        // 
        this.addChildMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addChildMenuItem.Image")));
        this.addChildMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
        this.addChildMenuItem.Name = "addChildMenuItem";
        this.addChildMenuItem.Size = new System.Drawing.Size(289, 26);
        this.addChildMenuItem.Text = "子を追加";
        this.addChildMenuItem.Click += new System.EventHandler(this.addChildButton_Click);
        // 
        // importFileMenuItem
        // 
        this.importFileMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("importFileMenuItem.Image")));
        this.importFileMenuItem.Name = "importFileMenuItem";
        this.importFileMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
        this.importFileMenuItem.Size = new System.Drawing.Size(289, 26);
        this.importFileMenuItem.Text = "インポート(&i)";
        this.importFileMenuItem.Click += new System.EventHandler(this.importFileMenuItem_Click);
        // 
        // toolStripSeparator3
        // 
        this.toolStripSeparator3.Name = "toolStripSeparator3";
        this.toolStripSeparator3.Size = new System.Drawing.Size(286, 6);
        // 
        // moveUpMenuItem
        // 
        this.moveUpMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveUpMenuItem.Image")));
        this.moveUpMenuItem.Name = "moveUpMenuItem";
        this.moveUpMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
        this.moveUpMenuItem.Size = new System.Drawing.Size(289, 26);
        this.moveUpMenuItem.Text = "上に移動";
        this.moveUpMenuItem.Click += new System.EventHandler(this.moveUpButton_Click);
        // 
        // moveDownMenuItem
        // 
        this.moveDownMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveDownMenuItem.Image")));
        this.moveDownMenuItem.Name = "moveDownMenuItem";
        this.moveDownMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
        this.moveDownMenuItem.Size = new System.Drawing.Size(289, 26);
        this.moveDownMenuItem.Text = "下に移動";
        this.moveDownMenuItem.Click += new System.EventHandler(this.moveDownButton_Click);
        // 
        // moveLeftMenuItem
        // 
        this.moveLeftMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveLeftMenuItem.Image")));
        this.moveLeftMenuItem.Name = "moveLeftMenuItem";
        this.moveLeftMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
        this.moveLeftMenuItem.Size = new System.Drawing.Size(289, 26);
        this.moveLeftMenuItem.Text = "左に移動";
        this.moveLeftMenuItem.Click += new System.EventHandler(this.moveLeftMenuItem_Click);
        // 
        // moveRightMenuItem
        // 
        this.moveRightMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveRightMenuItem.Image")));
        this.moveRightMenuItem.Name = "moveRightMenuItem";
        this.moveRightMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Control)));
        this.moveRightMenuItem.Size = new System.Drawing.Size(289, 26);
        this.moveRightMenuItem.Text = "右に移動";
        this.moveRightMenuItem.Click += new System.EventHandler(this.moveRightMenuItem_Click);
        // 
        // moveRightSingleMenuItem
        // 
        this.moveRightSingleMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveRightSingleMenuItem.Image")));
        this.moveRightSingleMenuItem.Name = "moveRightSingleMenuItem";
        this.moveRightSingleMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton) 
            | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Alt)));
        this.moveRightSingleMenuItem.Size = new System.Drawing.Size(289, 26);
        this.moveRightSingleMenuItem.Text = "右に移動(単独)";
        this.moveRightSingleMenuItem.Click += new System.EventHandler(this.moveRightSingleMenuItem_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(286, 6);
        // 
        // cutPageMenuItem
        // 
        this.cutPageMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cutPageMenuItem.Image")));
        this.cutPageMenuItem.Name = "cutPageMenuItem";
        this.cutPageMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Control)));
        this.cutPageMenuItem.Size = new System.Drawing.Size(289, 26);
        this.cutPageMenuItem.Text = "ページを切り取り(&T)";
        this.cutPageMenuItem.Click += new System.EventHandler(this.cutPageMenuItem_Click);
        // 
        // copyPageMenuItem
        // 
        this.copyPageMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyPageMenuItem.Image")));
        this.copyPageMenuItem.Name = "copyPageMenuItem";
        this.copyPageMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control)));
        this.copyPageMenuItem.Size = new System.Drawing.Size(289, 26);
        this.copyPageMenuItem.Text = "ページをコピー(&O)";
        this.copyPageMenuItem.Click += new System.EventHandler(this.copyPageMenuItem_Click);
        // 
        // pastePageMenuItem
        // 
        this.pastePageMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pastePageMenuItem.Image")));
        this.pastePageMenuItem.Name = "pastePageMenuItem";
        this.pastePageMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
        this.pastePageMenuItem.Size = new System.Drawing.Size(289, 26);
        this.pastePageMenuItem.Text = "ページを貼付け(&P)";
        this.pastePageMenuItem.Click += new System.EventHandler(this.pastePageMenuItem_Click);
        // 
        // removePageMenuItem
        // 
        this.removePageMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("removePageMenuItem.Image")));
        this.removePageMenuItem.Name = "removePageMenuItem";
        this.removePageMenuItem.Size = new System.Drawing.Size(289, 26);
        this.removePageMenuItem.Text = "ページを削除";
        this.removePageMenuItem.Click += new System.EventHandler(this.removePageButton_Click);
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new System.Drawing.Size(286, 6);
        // 
        // propertyMenuItem
        // 
        this.propertyMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("propertyMenuItem.Image")));
        this.propertyMenuItem.Name = "propertyMenuItem";
        this.propertyMenuItem.Size = new System.Drawing.Size(289, 26);
        this.propertyMenuItem.Text = "プロパティ(&p)...";
        this.propertyMenuItem.Click += new System.EventHandler(this.propertyMenuItem_Click);
        // 
        // toolStripSeparator8
        // 
        this.toolStripSeparator8.Name = "toolStripSeparator8";
        this.toolStripSeparator8.Size = new System.Drawing.Size(286, 6);
        // 
        // createOneHtmlMenuItem
        // 
        this.createOneHtmlMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("createOneHtmlMenuItem.Image")));
        this.createOneHtmlMenuItem.Name = "createOneHtmlMenuItem";
        this.createOneHtmlMenuItem.Size = new System.Drawing.Size(289, 26);
        this.createOneHtmlMenuItem.Text = "選択ページをHTMLに変換(&H)";
        this.createOneHtmlMenuItem.Click += new System.EventHandler(this.createOneHtmlMenuItem_Click);
        // 
        // createGroupHtmlMenuItem
        // 
        this.createGroupHtmlMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("createGroupHtmlMenuItem.Image")));
        this.createGroupHtmlMenuItem.Name = "createGroupHtmlMenuItem";
        this.createGroupHtmlMenuItem.Size = new System.Drawing.Size(289, 26);
        this.createGroupHtmlMenuItem.Text = "選択ページ以下をHTMLに変換(&G)";
        this.createGroupHtmlMenuItem.Click += new System.EventHandler(this.createGroupHtmlMenuItem_Click);
        // 
        // browseLocalMenuItem
        // 
        this.browseLocalMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("browseLocalMenuItem.Image")));
        this.browseLocalMenuItem.Name = "browseLocalMenuItem";
        this.browseLocalMenuItem.Size = new System.Drawing.Size(289, 26);
        this.browseLocalMenuItem.Text = "ローカルのHTMLをブラウザで表示(&B)";
        this.browseLocalMenuItem.Click += new System.EventHandler(this.browseLocalMenuItem_Click);
        // 
        // toolStripSeparator9
        // 
        this.toolStripSeparator9.Name = "toolStripSeparator9";
        this.toolStripSeparator9.Size = new System.Drawing.Size(286, 6);
        // 
        // uploadOneHtmlMenuItem
        // 
        this.uploadOneHtmlMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uploadOneHtmlMenuItem.Image")));
        this.uploadOneHtmlMenuItem.Name = "uploadOneHtmlMenuItem";
        this.uploadOneHtmlMenuItem.Size = new System.Drawing.Size(289, 26);
        this.uploadOneHtmlMenuItem.Text = "選択ページのHTMLをWEBにアップロード";
        this.uploadOneHtmlMenuItem.Click += new System.EventHandler(this.uploadOneHtmlMenuItem_Click);
        // 
        // uploadGroupHtmlMenuItem
        // 
        this.uploadGroupHtmlMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uploadGroupHtmlMenuItem.Image")));
        this.uploadGroupHtmlMenuItem.Name = "uploadGroupHtmlMenuItem";
        this.uploadGroupHtmlMenuItem.Size = new System.Drawing.Size(289, 26);
        this.uploadGroupHtmlMenuItem.Text = "選択ページ以下のHTMLをWEBにアップロード";
        this.uploadGroupHtmlMenuItem.Click += new System.EventHandler(this.uploadGroupHtmlMenuItem_Click);
        // 
        // browseWebMenuItem
        // 
        this.browseWebMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("browseWebMenuItem.Image")));
        this.browseWebMenuItem.Name = "browseWebMenuItem";
        this.browseWebMenuItem.Size = new System.Drawing.Size(289, 26);
        this.browseWebMenuItem.Text = "WEBのHTMLをブラウザで表示(&W)";
        this.browseWebMenuItem.Click += new System.EventHandler(this.browseWebMenuItem_Click);
        // 
        // imageList
        // 
        this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
        this.imageList.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList.Images.SetKeyName(0, "if_book_35729.png");
        this.imageList.Images.SetKeyName(1, "document_letter.png");
        // 
        // toolStrip
        // 
        this.toolStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
        this.toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addAboveButton,
            this.addBelowButton,
            this.addChildButton,
            this.toolStripSeparator1,
            this.moveUpButton,
            this.moveDownButton,
            this.moveLeftButton,
            this.moveRightButton,
            this.moveRightSingleButton,
            this.toolStripSeparator2,
            this.removeButton,
            this.toolStripSeparator7,
            this.undoButton,
            this.redoButton});
        this.toolStrip.Location = new System.Drawing.Point(0, 0);
        this.toolStrip.Name = "toolStrip";
        this.toolStrip.Size = new System.Drawing.Size(298, 27);
        this.toolStrip.TabIndex = 2;
        this.toolStrip.Text = "上に移動";
        // 
        // addAboveButton
        // 
        this.addAboveButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.addAboveButton.Image = ((System.Drawing.Image)(resources.GetObject("addAboveButton.Image")));
        this.addAboveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.addAboveButton.Name = "addAboveButton";
        this.addAboveButton.Size = new System.Drawing.Size(24, 24);
        this.addAboveButton.Text = "同列上に追加";
        this.addAboveButton.Click += new System.EventHandler(this.addAboveMenuItem_Click);
        // 
        // addBelowButton
        // 
        this.addBelowButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.addBelowButton.Image = ((System.Drawing.Image)(resources.GetObject("addBelowButton.Image")));
        this.addBelowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.addBelowButton.Name = "addBelowButton";
        this.addBelowButton.Size = new System.Drawing.Size(24, 24);
        this.addBelowButton.Text = "同列下に追加";
        this.addBelowButton.ToolTipText = "同列下に追加";
        this.addBelowButton.Click += new System.EventHandler(this.addbelowMenuItem_Click);
        // 
        // addChildButton
        // 
        this.addChildButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.addChildButton.Image = ((System.Drawing.Image)(resources.GetObject("addChildButton.Image")));
        this.addChildButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.addChildButton.Name = "addChildButton";
        this.addChildButton.Size = new System.Drawing.Size(24, 24);
        this.addChildButton.Text = "子を追加";
        this.addChildButton.Click += new System.EventHandler(this.addChildButton_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
        // 
        // moveUpButton
        // 
        this.moveUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveUpButton.Image = ((System.Drawing.Image)(resources.GetObject("moveUpButton.Image")));
        this.moveUpButton.Name = "moveUpButton";
        this.moveUpButton.Size = new System.Drawing.Size(24, 24);
        this.moveUpButton.Text = "上に移動";
        this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
        // 
        // moveDownButton
        // 
        this.moveDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveDownButton.Image = ((System.Drawing.Image)(resources.GetObject("moveDownButton.Image")));
        this.moveDownButton.Name = "moveDownButton";
        this.moveDownButton.Size = new System.Drawing.Size(24, 24);
        this.moveDownButton.Text = "下に移動";
        this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
        // 
        // moveLeftButton
        // 
        this.moveLeftButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveLeftButton.Image = ((System.Drawing.Image)(resources.GetObject("moveLeftButton.Image")));
        this.moveLeftButton.Name = "moveLeftButton";
        this.moveLeftButton.Size = new System.Drawing.Size(24, 24);
        this.moveLeftButton.Text = "左に移動";
        this.moveLeftButton.Click += new System.EventHandler(this.moveLeftMenuItem_Click);
        // 
        // moveRightButton
        // 
        this.moveRightButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveRightButton.Image = ((System.Drawing.Image)(resources.GetObject("moveRightButton.Image")));
        this.moveRightButton.Name = "moveRightButton";
        this.moveRightButton.Size = new System.Drawing.Size(24, 24);
        this.moveRightButton.Text = "右に移動";
        this.moveRightButton.Click += new System.EventHandler(this.moveRightMenuItem_Click);
        // 
        // moveRightSingleButton
        // 
        this.moveRightSingleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.moveRightSingleButton.Image = ((System.Drawing.Image)(resources.GetObject("moveRightSingleButton.Image")));
        this.moveRightSingleButton.Name = "moveRightSingleButton";
        this.moveRightSingleButton.Size = new System.Drawing.Size(24, 24);
        this.moveRightSingleButton.Text = "右に移動";
        this.moveRightSingleButton.Click += new System.EventHandler(this.moveRightSingleMenuItem_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
        // 
        // removeButton
        // 
        this.removeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject("removeButton.Image")));
        this.removeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.removeButton.Name = "removeButton";
        this.removeButton.Size = new System.Drawing.Size(24, 24);
        this.removeButton.Text = "ページを削除";
        this.removeButton.ToolTipText = "ページを削除";
        this.removeButton.Click += new System.EventHandler(this.removePageButton_Click);
        // 
        // toolStripSeparator7
        // 
        this.toolStripSeparator7.Name = "toolStripSeparator7";
        this.toolStripSeparator7.Size = new System.Drawing.Size(6, 27);
        // 
        // undoButton
        // 
        this.undoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.undoButton.Image = ((System.Drawing.Image)(resources.GetObject("undoButton.Image")));
        this.undoButton.Name = "undoButton";
        this.undoButton.Size = new System.Drawing.Size(24, 24);
        this.undoButton.Text = "元に戻す";
        this.undoButton.Click += new System.EventHandler(this.undoMenuItem_Click);
        // 
        // redoButton
        // 
        this.redoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.redoButton.Image = ((System.Drawing.Image)(resources.GetObject("redoButton.Image")));
        this.redoButton.Name = "redoButton";
        this.redoButton.Size = new System.Drawing.Size(24, 24);
        this.redoButton.Text = "やり直し";
        this.redoButton.Click += new System.EventHandler(this.redoMenuItem_Click);
        // 
        // BookEditor
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.treeView);
        this.Controls.Add(this.toolStrip);
        this.Name = "BookEditor";
        this.Size = new System.Drawing.Size(298, 372);
        this.contextMenuStrip.ResumeLayout(false);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TreeView treeView;
    private System.Windows.Forms.ImageList imageList;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton addChildButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton moveUpButton;
    private System.Windows.Forms.ToolStripButton moveDownButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripButton removeButton;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem addChildMenuItem;
    private System.Windows.Forms.ToolStripMenuItem moveUpMenuItem;
    private System.Windows.Forms.ToolStripMenuItem moveDownMenuItem;
    private System.Windows.Forms.ToolStripMenuItem removePageMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripMenuItem addAboveMenuItem;
    private System.Windows.Forms.ToolStripMenuItem addbelowMenuItem;
    private System.Windows.Forms.ToolStripMenuItem moveLeftMenuItem;
    private System.Windows.Forms.ToolStripMenuItem moveRightMenuItem;
    private System.Windows.Forms.ToolStripButton addAboveButton;
    private System.Windows.Forms.ToolStripButton addBelowButton;
    private System.Windows.Forms.ToolStripButton moveLeftButton;
    private System.Windows.Forms.ToolStripButton moveRightButton;
    private System.Windows.Forms.ToolStripMenuItem propertyMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripMenuItem createOneHtmlMenuItem;
    private System.Windows.Forms.ToolStripMenuItem createGroupHtmlMenuItem;
    private System.Windows.Forms.ToolStripMenuItem importFileMenuItem;
    private System.Windows.Forms.ToolStripButton redoButton;
    private System.Windows.Forms.ToolStripButton undoButton;
    private System.Windows.Forms.ToolStripMenuItem undoMenuItem;
    private System.Windows.Forms.ToolStripMenuItem redoMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem browseLocalMenuItem;
    private System.Windows.Forms.ToolStripButton moveRightSingleButton;
    private System.Windows.Forms.ToolStripMenuItem moveRightSingleMenuItem;
    private System.Windows.Forms.ToolStripMenuItem cutPageMenuItem;
    private System.Windows.Forms.ToolStripMenuItem copyPageMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pastePageMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
    private System.Windows.Forms.ToolStripMenuItem uploadOneHtmlMenuItem;
    private System.Windows.Forms.ToolStripMenuItem uploadGroupHtmlMenuItem;
    private System.Windows.Forms.ToolStripMenuItem browseWebMenuItem;
}
