/*
 * A tool window shows the main form's project as a tree: a project root, a documents group node
 * with the document count, and one child node per document, greyed when that designer is hidden.
 * The toolbar buttons add, import or remove documents through the shared main form, and each
 * action then rebuilds the whole tree. A document node is mapped back to its document by reading
 * the name after the first "/" in the node text, so the node text layout and that parsing must
 * change together. Selecting a node turns the Remove and Import buttons on or off, based on the
 * node text. When the user closes the window it is only hidden, so the same window can be shown
 * again.
 */
using Selrerex.OPCStateMatic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Reflection;

namespace OPCSM_Main
{ public class wExplorerWindow : Form
{
	/// <summary>
	/// This is read once, when the class is first used, and every handler below acts on this main
	/// form.
	/// </summary>
	private static mainForm frmMain = mainForm.Instance;
	private System.Windows.Forms.TreeView treeProjectExplorer;
	private ToolStrip toolStrip;
	private ToolStripButton toolStripButton_Add;
	private ToolStripButton toolStripButton_Remove;
	private ToolStripButton toolStripButton_LoadFromDisk;
	public static wExplorerWindow Instance {get; set;}

	private IContainer components = null;

	public wExplorerWindow()
	{
		InitializeComponent();
	}

	private void wProjectExplorer_Load(object sender, EventArgs e)
	{
		//Load Image
		ImageList img = new ImageList();
		// The order of these calls sets the image indexes that CreateProjectTree uses: 3 for the
		// project root, 2 for the documents group and 1 for each document.
		img.Images.Add(GetImageFromResource("checkmark_icon_16")); 
		img.Images.Add(GetImageFromResource("doc_empty_icon_16"));
		img.Images.Add(GetImageFromResource("folder_open_icon_16"));
		img.Images.Add(GetImageFromResource("app_window_16"));
		treeProjectExplorer.ImageList = img;

		//Load Project Dependencies
		CreateProjectTree();
		
		//Resize Form Windows
		AdjustExplorerWindow();					
	}

	//  +++ CREATE PROJECT TREE ELEMENTS +++
	public void CreateProjectTree()
	{
		// The tree is rebuilt from scratch each time. With no project loaded it stays empty.
		treeProjectExplorer.Nodes.Clear();
		if (frmMain.MainProject != null)
		{
			TreeNode rootNode = new TreeNode("Project - " + frmMain.MainProject.Name);
			rootNode.SelectedImageIndex = rootNode.ImageIndex = 3;

			TreeNode documentNode = new TreeNode("Documents [" + frmMain.MainProject.Container.Count + "]");
			documentNode.SelectedImageIndex = documentNode.ImageIndex = 2;

			rootNode.Nodes.Add(documentNode);

			foreach (cDesignerOSM designer in frmMain.MainProject.Container)
			{	
				// The node text is "Text [ DocumentFile ] / Name". FindDocument and GetGroupID
				// read only the part after the first "/".
				TreeNode childNode = new TreeNode(designer.Document.Text + " [ " + designer.Document.DocumentFile + " ] / " + designer.Document.Name);
				childNode.SelectedImageIndex = childNode.ImageIndex = 1;
				
				if (designer.Visible) {
					childNode.ForeColor = Color.Black;
				} else {
					childNode.ForeColor = Color.Gray;
				}					
				documentNode.Nodes.Add(childNode);
			}
			
			treeProjectExplorer.Nodes.Add(rootNode);
            // The tree is expanded after every rebuild, so the document nodes stay visible.
            treeProjectExplorer.ExpandAll();	
		}
	}		
	
	//  +++ WINDOW LAYOUT MANAGEMENT
	private void wProjectExplorer_Resize(object sender, EventArgs e)
	{
		AdjustExplorerWindow();
	}

	//  +++ REFRESH TREEVIEW PROJECT EXPLORER +++
	public void UpdateProjectTree()
	{
		//Reset ProjectTree
		CreateProjectTree();
	}

	//  +++ WINDOW CLOSE CATCH +++
	private void wProjectExplorer_FormClosing(object sender, FormClosingEventArgs e)
	{
		// Only a close by the user is cancelled. Other close reasons, such as the application
		// shutting down, let the form close.
		if (e.CloseReason == CloseReason.UserClosing)
		{
			e.Cancel = true;
			this.Hide();			
		}
	}

	//  +++ EVENT HANDLER UPDATE +++
	private void toolStripButton_Add_Click(object sender, EventArgs e)
	{
		frmMain.AddDocumentToProject();
		UpdateProjectTree();
	}

	private void toolStripButton_LoadFromDisk_Click(object sender, EventArgs e)
	{		
		frmMain.LoadDialog(true);		
		UpdateProjectTree();
		frmMain.SaveProjectComplete(false);
	}

	private void treeProjectExplorer_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
	{		
		try
		{
			// At level 2 the node is a document, because the project root is level 0 and the
			// documents group is level 1.
			if (e.Node.Level == 2 & e.Node.Text != string.Empty & frmMain.MainProject.Container.Count != 0) {
				frmMain.ActiveDocument = FindDocument(e.Node.Text);
				frmMain.ActiveDocument.Show();
				frmMain.checkMenuStatus();
				// The tree is rebuilt after Show, so the node of the document just shown turns
				// from grey to black.
				UpdateProjectTree();  //Realtime Update
			}
		}
		catch (Win32Exception)
		{}
	}

	//  +++ GET IMAGE FROM RESOURCE +++ 
    public static Bitmap GetImageFromResource(string imageName)
    {
		Assembly assembly = Assembly.GetExecutingAssembly();
		// Images are looked up in the resources named "<assembly name>.Properties.Resources" of
		// the running assembly.
		string resourceName = assembly.GetName().Name + ".Properties.Resources";
		ResourceManager rm = new ResourceManager(resourceName, assembly);
		return (Bitmap)rm.GetObject(imageName);
    }
	
	//  +++ Set Explorer Window Layout
	private void AdjustExplorerWindow()
	{
		// The tree is sized from the form's outer size, with room left for the toolstrip above it.
		// This runs on load and on every resize.
		treeProjectExplorer.Width = this.Width - 18;
		treeProjectExplorer.Height = this.Height - toolStrip.Height - 39;	
	}
	
	private void toolStripButton_Remove_Click(object sender, EventArgs e)
	{
		try
		{
			if (treeProjectExplorer.SelectedNode != null && treeProjectExplorer.SelectedNode.Text != string.Empty & frmMain.MainProject.Container.Count != 0) {
				string currroot = treeProjectExplorer.SelectedNode.Text;				
				string findGroupID = GetGroupID(currroot);
				
				//=== REMOVE BUTTON IS DISABLED IN CASE OF PROJECT AND DOCUMENTSGROUPNODE IS SELECTED
				if (findGroupID != "" || !currroot.Contains("Project - ") || !currroot.Contains("Documents ["))
				{
					//Remove Documents Dependencies
					DialogResult dialogResult = MessageBox.Show("The file will be removed from project. Are you agree?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// Nothing is removed unless the user answers Yes.
					if (dialogResult == DialogResult.Yes)
					{
						// The document is found before it is removed, because FindDocument
						// searches the same container.
						frmMain.ActiveDocument = FindDocument(currroot);
						frmMain.MainProject.Container.Remove(frmMain.ActiveDocument);
						frmMain.ActiveDocument.Dispose();	//REMOVE Document
						frmMain.checkMenuStatus();
						
						//Remove node					
						treeProjectExplorer.SelectedNode.Remove();	
						UpdateProjectTree();	
						frmMain.SaveProjectComplete(false);
					}	
				}
			}
		}
		catch (Win32Exception)
		{}
	}
	
	/// <summary>
	/// Returns the single character after "group_" in the text that follows the first "/". For
	/// example, "X [ f ] / group_3" gives "3". Only one character is read, so "group_12" gives "1".
	/// A name of six characters or fewer, such as "Main", gives "".
	/// </summary>
	private string GetGroupID(string node_text)
	{
		// With no "/" in the text, IndexOf returns -1, so index becomes 0 and the whole trimmed
		// text is used.
		int index = node_text.IndexOf("/") + 1;
		string s = node_text.Substring(index, node_text.Length - index).Trim();
		string gid = s.Length > "group_".Length ? s.Substring("group_".Length, 1) : "";
		return gid;
	}

	/// <summary>
	/// The project's document whose name is the text after the first "/" of a document node.
	/// </summary>
	private cDesignerOSM FindDocument(string node_text)
	{
		// With no "/" in the text, the whole trimmed text is taken as the name.
		string name = node_text.Substring(node_text.IndexOf("/") + 1).Trim();
		return frmMain.MainProject.Container.Find(d => d.Document.Name == name);
	}

	private void treeProjectExplorer_AfterSelect(object sender, TreeViewEventArgs e)
	{
		//REMOVE BUTTON IS NOT AVAIBLE WHILE <PROJECT> AND <DOCUMENTS> NODE IS SELECTED
		//LOADFROMDISK BUTTON IS AVAIBLE ONLY WHILE PROJECT NODE IS SELECTED

		string currroot = treeProjectExplorer.SelectedNode.Text;				
		// These are plain substring checks, so a document whose node text contains "Project - " or
		// "Documents [" is treated the same way.
		if (currroot.Contains("Project - ") || currroot.Contains("Documents ["))
		{
			toolStripButton_Remove.Enabled = false;
		}
		else
		{
			toolStripButton_Remove.Enabled = true;
		}

		if (currroot.Contains("Project - "))
		{
			toolStripButton_LoadFromDisk.Enabled = true;
		}
		else
		{
			toolStripButton_LoadFromDisk.Enabled = false;
		}
	}

	protected override void Dispose(bool disposing)
	{
		// The designer components are disposed only on an explicit Dispose call, not from a
		// finalizer.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(wExplorerWindow));
		this.treeProjectExplorer = new System.Windows.Forms.TreeView();
		this.toolStrip = new System.Windows.Forms.ToolStrip();
		this.toolStripButton_Add = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton_Remove = new System.Windows.Forms.ToolStripButton();
		this.toolStripButton_LoadFromDisk = new System.Windows.Forms.ToolStripButton();
		this.toolStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// treeProjectExplorer
		// 
		this.treeProjectExplorer.Location = new System.Drawing.Point(1, 28);
		this.treeProjectExplorer.Name = "treeProjectExplorer";
		this.treeProjectExplorer.ShowNodeToolTips = true;
		this.treeProjectExplorer.Size = new System.Drawing.Size(282, 300);
		this.treeProjectExplorer.TabIndex = 0;
		this.treeProjectExplorer.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeProjectExplorer_AfterSelect);
		this.treeProjectExplorer.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeProjectExplorer_NodeMouseDoubleClick);
		// 
		// toolStrip
		// 
		this.toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
		this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButton_Add,
			this.toolStripButton_Remove,
			this.toolStripButton_LoadFromDisk});
		this.toolStrip.Location = new System.Drawing.Point(0, 0);
		this.toolStrip.Name = "toolStrip";
		this.toolStrip.Size = new System.Drawing.Size(284, 25);
		this.toolStrip.TabIndex = 1;
		this.toolStrip.Text = "toolStrip1";
		// 
		// toolStripButton_Add
		// 
		this.toolStripButton_Add.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_Add.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Add.Image")));
		this.toolStripButton_Add.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripButton_Add.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_Add.Name = "toolStripButton_Add";
		this.toolStripButton_Add.Size = new System.Drawing.Size(23, 22);
		this.toolStripButton_Add.Text = "toolStripButton1";
		this.toolStripButton_Add.ToolTipText = "Add new file to project";
		this.toolStripButton_Add.Click += new System.EventHandler(this.toolStripButton_Add_Click);
		// 
		// toolStripButton_Remove
		// 
		this.toolStripButton_Remove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_Remove.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Remove.Image")));
		this.toolStripButton_Remove.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripButton_Remove.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_Remove.Name = "toolStripButton_Remove";
		this.toolStripButton_Remove.Size = new System.Drawing.Size(23, 22);
		this.toolStripButton_Remove.Text = "toolStripButton2";
		this.toolStripButton_Remove.ToolTipText = "Remove file from project";
		this.toolStripButton_Remove.Click += new System.EventHandler(this.toolStripButton_Remove_Click);
		// 
		// toolStripButton_LoadFromDisk
		// 
		this.toolStripButton_LoadFromDisk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.toolStripButton_LoadFromDisk.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_LoadFromDisk.Image")));
		this.toolStripButton_LoadFromDisk.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
		this.toolStripButton_LoadFromDisk.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.toolStripButton_LoadFromDisk.Name = "toolStripButton_LoadFromDisk";
		this.toolStripButton_LoadFromDisk.Size = new System.Drawing.Size(23, 22);
		this.toolStripButton_LoadFromDisk.Text = "Import file to project";
		this.toolStripButton_LoadFromDisk.Click += new System.EventHandler(this.toolStripButton_LoadFromDisk_Click);
		// 
		// wExplorerWindow
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(284, 329);
		this.Controls.Add(this.toolStrip);
		this.Controls.Add(this.treeProjectExplorer);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		this.Name = "wExplorerWindow";
		this.Text = "Project Explorer";
		this.TopMost = true;
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.wProjectExplorer_FormClosing);
		this.Load += new System.EventHandler(this.wProjectExplorer_Load);
		this.Resize += new System.EventHandler(this.wProjectExplorer_Resize);
		this.toolStrip.ResumeLayout(false);
		this.toolStrip.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();

	}
}
}
