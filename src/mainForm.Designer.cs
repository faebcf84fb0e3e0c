namespace OPCSM_Main
{
    partial class mainForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private static OPCSM_Main.wProperty frmPropertyWindow = new OPCSM_Main.wProperty();
        private static OPCSM_Main.wExplorerWindow frmProjectExplorer = new OPCSM_Main.wExplorerWindow();
        private static OPCSM_Main.wNewProjectWindow frmNewProject = new OPCSM_Main.wNewProjectWindow();
        private static OPCSM_Main.wCommandEditor frmCommandLine = new OPCSM_Main.wCommandEditor();
        private static OPCSM_Main.wDebug frmDebugConsole = new OPCSM_Main.wDebug();
        private static OPCSM_Main.wVarView frmVarViewer = new OPCSM_Main.wVarView();
        private static OPCSM_Main.wError frmErrorWindow = new OPCSM_Main.wError();
        private static OPCSM_Main.wOPCManager frmOPCManager = new OPCSM_Main.wOPCManager();

        private static OPCSM_Main.wToolBox frmToolBox = new OPCSM_Main.wToolBox();

        private static OPCSM_Main.Aboutme frmAboutMe = new OPCSM_Main.Aboutme();

        private static OPCSM_Main.Information frmInfo = new OPCSM_Main.Information();

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPCSM_Main.mainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tbFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.singleFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.pageSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbEditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.tbProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.addDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.closeProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbSimulatorMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.debugModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.startSimulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.oPCManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.generateIncidenceMatrixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbWindowMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.propertyWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.projectExplorerWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.debugWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.variableViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.scriptEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tbHelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tbViewHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tbAboutProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tbAddDocument = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.tbSave = new System.Windows.Forms.ToolStripButton();
            this.tbSaveAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbUndo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripZoomUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripZoomDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripHandTool = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.st_AddText = new System.Windows.Forms.ToolStripButton();
            this.st_ObjectMenu = new System.Windows.Forms.ToolStripSplitButton();
            this.flowControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.st_AddObjectState = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.st_AddObjectBitStatus = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.st_AddObjectCounter = new System.Windows.Forms.ToolStripMenuItem();
            this.st_AddObjectTimer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.conditionalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.st_AddObjectStop = new System.Windows.Forms.ToolStripMenuItem();
            this.endToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.variableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.st_AddObjectEquation = new System.Windows.Forms.ToolStripMenuItem();
            this.interactiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indicatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oPCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oPCOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oPCInToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.notationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.st_AddObjectLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.st_PauseSimulation = new System.Windows.Forms.ToolStripButton();
            this.st_EndSimulation = new System.Windows.Forms.ToolStripButton();
            this.st_StartSimulation = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.tbStartWithEdition = new System.Windows.Forms.ToolStripMenuItem();
            this.tbStartOnRealTime = new System.Windows.Forms.ToolStripMenuItem();
            this.st_manualFired = new System.Windows.Forms.ToolStripButton();
            this.st_Reset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusProgressbar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.subStatusInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.errorInformation = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolboxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbFileMenu,
            this.tbEditMenu,
            this.tbProjectMenu,
            this.tbSimulatorMenu,
            this.tbToolsMenu,
            this.tbWindowMenu,
            this.tbHelpMenu});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1041, 24);
            this.menuStrip1.TabIndex = 8;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tbFileMenu
            // 
            this.tbFileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripMenuItem,
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator3,
            this.saveToolStripMenuItem,
            this.saveFileAsToolStripMenuItem,
            this.saveAllToolStripMenuItem,
            this.toolStripMenuItem5,
            this.pageSetupToolStripMenuItem,
            this.printToolStripMenuItem,
            this.printAllToolStripMenuItem,
            this.toolStripMenuItem6,
            this.exitToolStripMenuItem});
            this.tbFileMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbFileMenu.Name = "tbFileMenu";
            this.tbFileMenu.Size = new System.Drawing.Size(37, 20);
            this.tbFileMenu.Text = "File";
            this.tbFileMenu.Click += new System.EventHandler(this.tbFileMenu_Click);
            // 
            // newProjectToolStripMenuItem
            // 
            this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
            this.newProjectToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.newProjectToolStripMenuItem.Text = "New project";
            this.newProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
            this.newToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.projectToolStripMenuItem1,
            this.singleFileToolStripMenuItem,
            this.toolStripSeparator18,
            this.recentToolStripMenuItem});
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // projectToolStripMenuItem1
            // 
            this.projectToolStripMenuItem1.Name = "projectToolStripMenuItem1";
            this.projectToolStripMenuItem1.Size = new System.Drawing.Size(125, 22);
            this.projectToolStripMenuItem1.Text = "Project";
            this.projectToolStripMenuItem1.ToolTipText = "Open another project. The current project will be closed.";
            this.projectToolStripMenuItem1.Click += new System.EventHandler(this.projectToolStripMenuItem1_Click);
            // 
            // singleFileToolStripMenuItem
            // 
            this.singleFileToolStripMenuItem.Name = "singleFileToolStripMenuItem";
            this.singleFileToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.singleFileToolStripMenuItem.Text = "Single file";
            this.singleFileToolStripMenuItem.ToolTipText = "Open single file but it\'s not included in project.";
            this.singleFileToolStripMenuItem.Click += new System.EventHandler(this.singleFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(122, 6);
            // 
            // recentToolStripMenuItem
            // 
            this.recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            this.recentToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.recentToolStripMenuItem.Text = "Recent";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(139, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveFileAsToolStripMenuItem
            // 
            this.saveFileAsToolStripMenuItem.Name = "saveFileAsToolStripMenuItem";
            this.saveFileAsToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.saveFileAsToolStripMenuItem.Text = "Save file as...";
            this.saveFileAsToolStripMenuItem.Click += new System.EventHandler(this.saveFileAsToolStripMenuItem_Click);
            // 
            // saveAllToolStripMenuItem
            // 
            this.saveAllToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveAllToolStripMenuItem.Image")));
            this.saveAllToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveAllToolStripMenuItem.Name = "saveAllToolStripMenuItem";
            this.saveAllToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.saveAllToolStripMenuItem.Text = "Save All";
            this.saveAllToolStripMenuItem.Click += new System.EventHandler(this.saveAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(139, 6);
            // 
            // pageSetupToolStripMenuItem
            // 
            this.pageSetupToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pageSetupToolStripMenuItem.Image")));
            this.pageSetupToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pageSetupToolStripMenuItem.Name = "pageSetupToolStripMenuItem";
            this.pageSetupToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.pageSetupToolStripMenuItem.Text = "Page Setup...";
            this.pageSetupToolStripMenuItem.Click += new System.EventHandler(this.pageSetupToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printToolStripMenuItem.Image")));
            this.printToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.printToolStripMenuItem.Text = "Print...";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printAllToolStripMenuItem
            // 
            this.printAllToolStripMenuItem.Name = "printAllToolStripMenuItem";
            this.printAllToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.printAllToolStripMenuItem.Text = "Print all...";
            this.printAllToolStripMenuItem.Click += new System.EventHandler(this.printAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(139, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tbEditMenu
            // 
            this.tbEditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.toolStripMenuItem1,
            this.copyToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripMenuItem2,
            this.selectAllToolStripMenuItem,
            this.toolStripMenuItem3,
            this.findToolStripMenuItem});
            this.tbEditMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbEditMenu.Name = "tbEditMenu";
            this.tbEditMenu.Size = new System.Drawing.Size(39, 20);
            this.tbEditMenu.Text = "Edit";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("undoToolStripMenuItem.Image")));
            this.undoToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.tbUndo_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(119, 6);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
            this.copyToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(119, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.selectAllToolStripMenuItem.Text = "Select All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(119, 6);
            this.toolStripMenuItem3.Visible = false;
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox1});
            this.findToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("findToolStripMenuItem.Image")));
            this.findToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.findToolStripMenuItem.Text = "Find";
            this.findToolStripMenuItem.Visible = false;
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(100, 23);
            // 
            // tbProjectMenu
            // 
            this.tbProjectMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addDocumentToolStripMenuItem,
            this.importDocumentToolStripMenuItem,
            this.closeDocumentToolStripMenuItem,
            this.toolStripSeparator5,
            this.closeProjectToolStripMenuItem,
            this.toolStripSeparator12,
            this.propertiesToolStripMenuItem});
            this.tbProjectMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbProjectMenu.Name = "tbProjectMenu";
            this.tbProjectMenu.Size = new System.Drawing.Size(56, 20);
            this.tbProjectMenu.Text = "Project";
            // 
            // addDocumentToolStripMenuItem
            // 
            this.addDocumentToolStripMenuItem.Name = "addDocumentToolStripMenuItem";
            this.addDocumentToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.addDocumentToolStripMenuItem.Text = "Add document";
            this.addDocumentToolStripMenuItem.Click += new System.EventHandler(this.addDocumentToolStripMenuItem_Click);
            // 
            // importDocumentToolStripMenuItem
            // 
            this.importDocumentToolStripMenuItem.Name = "importDocumentToolStripMenuItem";
            this.importDocumentToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.importDocumentToolStripMenuItem.Text = "Import document...";
            this.importDocumentToolStripMenuItem.ToolTipText = "Import document to project";
            this.importDocumentToolStripMenuItem.Click += new System.EventHandler(this.importDocumentToolStripMenuItem_Click);
            // 
            // closeDocumentToolStripMenuItem
            // 
            this.closeDocumentToolStripMenuItem.Name = "closeDocumentToolStripMenuItem";
            this.closeDocumentToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.closeDocumentToolStripMenuItem.Text = "Close document";
            this.closeDocumentToolStripMenuItem.Click += new System.EventHandler(this.closeDocumentToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(174, 6);
            // 
            // closeProjectToolStripMenuItem
            // 
            this.closeProjectToolStripMenuItem.Name = "closeProjectToolStripMenuItem";
            this.closeProjectToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.closeProjectToolStripMenuItem.Text = "Close project";
            this.closeProjectToolStripMenuItem.Click += new System.EventHandler(this.closeProjectToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(174, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("propertiesToolStripMenuItem.Image")));
            this.propertiesToolStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.propertiesToolStripMenuItem.Text = "Properties";
            this.propertiesToolStripMenuItem.ToolTipText = "Properties of active document";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // tbSimulatorMenu
            // 
            this.tbSimulatorMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.debugModeToolStripMenuItem,
            this.toolStripSeparator8,
            this.startSimulationToolStripMenuItem});
            this.tbSimulatorMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbSimulatorMenu.Name = "tbSimulatorMenu";
            this.tbSimulatorMenu.Size = new System.Drawing.Size(54, 20);
            this.tbSimulatorMenu.Text = "Debug";
            // 
            // debugModeToolStripMenuItem
            // 
            this.debugModeToolStripMenuItem.Name = "debugModeToolStripMenuItem";
            this.debugModeToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.debugModeToolStripMenuItem.Text = "Debug mode";
            this.debugModeToolStripMenuItem.Click += new System.EventHandler(this.debugModeToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(173, 6);
            // 
            // startSimulationToolStripMenuItem
            // 
            this.startSimulationToolStripMenuItem.Name = "startSimulationToolStripMenuItem";
            this.startSimulationToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.startSimulationToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.startSimulationToolStripMenuItem.Text = "Start simulation";
            this.startSimulationToolStripMenuItem.Click += new System.EventHandler(this.startSimulationToolStripMenuItem_Click);
            // 
            // tbToolsMenu
            // 
            this.tbToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oPCManagerToolStripMenuItem,
            this.toolStripSeparator17,
            this.generateIncidenceMatrixToolStripMenuItem});
            this.tbToolsMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbToolsMenu.Name = "tbToolsMenu";
            this.tbToolsMenu.Size = new System.Drawing.Size(47, 20);
            this.tbToolsMenu.Text = "Tools";
            // 
            // oPCManagerToolStripMenuItem
            // 
            this.oPCManagerToolStripMenuItem.Name = "oPCManagerToolStripMenuItem";
            this.oPCManagerToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.oPCManagerToolStripMenuItem.Text = "OPC manager";
            this.oPCManagerToolStripMenuItem.Click += new System.EventHandler(this.oPCManagerToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(208, 6);
            this.toolStripSeparator17.Visible = false;
            // 
            // generateIncidenceMatrixToolStripMenuItem
            // 
            this.generateIncidenceMatrixToolStripMenuItem.Name = "generateIncidenceMatrixToolStripMenuItem";
            this.generateIncidenceMatrixToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.generateIncidenceMatrixToolStripMenuItem.Text = "Generate incidence matrix";
            this.generateIncidenceMatrixToolStripMenuItem.Click += new System.EventHandler(this.generateIncidenceMatrixToolStripMenuItem_Click);
            // 
            // tbWindowMenu
            // 
            this.tbWindowMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.propertyWindowToolStripMenuItem,
            this.projectExplorerWindowToolStripMenuItem,
            this.toolStripSeparator19,
            this.debugWindowToolStripMenuItem,
            this.errorListToolStripMenuItem,
            this.variableViewerToolStripMenuItem,
            this.toolStripSeparator23,
            this.scriptEditorToolStripMenuItem,
            this.toolboxToolStripMenuItem});
            this.tbWindowMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbWindowMenu.Name = "tbWindowMenu";
            this.tbWindowMenu.Size = new System.Drawing.Size(63, 20);
            this.tbWindowMenu.Text = "Window";
            // 
            // propertyWindowToolStripMenuItem
            // 
            this.propertyWindowToolStripMenuItem.Name = "propertyWindowToolStripMenuItem";
            this.propertyWindowToolStripMenuItem.ShortcutKeyDisplayString = "F4";
            this.propertyWindowToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.propertyWindowToolStripMenuItem.Text = "Property window";
            this.propertyWindowToolStripMenuItem.Click += new System.EventHandler(this.propertyWindowToolStripMenuItem_Click);
            // 
            // projectExplorerWindowToolStripMenuItem
            // 
            this.projectExplorerWindowToolStripMenuItem.Name = "projectExplorerWindowToolStripMenuItem";
            this.projectExplorerWindowToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.projectExplorerWindowToolStripMenuItem.Text = "Project explorer";
            this.projectExplorerWindowToolStripMenuItem.Click += new System.EventHandler(this.projectExplorerWindowToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(180, 6);
            // 
            // debugWindowToolStripMenuItem
            // 
            this.debugWindowToolStripMenuItem.Name = "debugWindowToolStripMenuItem";
            this.debugWindowToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.debugWindowToolStripMenuItem.Text = "Debug console";
            this.debugWindowToolStripMenuItem.Click += new System.EventHandler(this.debugWindowToolStripMenuItem_Click);
            // 
            // errorListToolStripMenuItem
            // 
            this.errorListToolStripMenuItem.Name = "errorListToolStripMenuItem";
            this.errorListToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.errorListToolStripMenuItem.Text = "Error list";
            this.errorListToolStripMenuItem.Click += new System.EventHandler(this.errorListToolStripMenuItem_Click);
            // 
            // variableViewerToolStripMenuItem
            // 
            this.variableViewerToolStripMenuItem.Name = "variableViewerToolStripMenuItem";
            this.variableViewerToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.variableViewerToolStripMenuItem.Text = "Variable viewer";
            this.variableViewerToolStripMenuItem.Click += new System.EventHandler(this.variableViewerToolStripMenuItem_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(180, 6);
            // 
            // scriptEditorToolStripMenuItem
            // 
            this.scriptEditorToolStripMenuItem.Name = "scriptEditorToolStripMenuItem";
            this.scriptEditorToolStripMenuItem.ShortcutKeyDisplayString = "F8";
            this.scriptEditorToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.scriptEditorToolStripMenuItem.Text = "Code editor";
            this.scriptEditorToolStripMenuItem.Click += new System.EventHandler(this.scriptEditorToolStripMenuItem_Click);
            // 
            // tbHelpMenu
            // 
            this.tbHelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbViewHelp,
            this.toolStripSeparator7,
            this.tbAboutProgram});
            this.tbHelpMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbHelpMenu.Name = "tbHelpMenu";
            this.tbHelpMenu.Size = new System.Drawing.Size(44, 20);
            this.tbHelpMenu.Text = "Help";
            // 
            // tbViewHelp
            // 
            this.tbViewHelp.Image = ((System.Drawing.Image)(resources.GetObject("tbViewHelp.Image")));
            this.tbViewHelp.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tbViewHelp.Name = "tbViewHelp";
            this.tbViewHelp.Size = new System.Drawing.Size(171, 22);
            this.tbViewHelp.Text = "View help";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(168, 6);
            // 
            // tbAboutProgram
            // 
            this.tbAboutProgram.Name = "tbAboutProgram";
            this.tbAboutProgram.Size = new System.Drawing.Size(171, 22);
            this.tbAboutProgram.Text = "About OPCSM VAI";
            this.tbAboutProgram.Click += new System.EventHandler(this.tbAboutProgram_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(8);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbAddDocument,
            this.toolStripSeparator4,
            this.tbPrint,
            this.toolStripSeparator14,
            this.tbSave,
            this.tbSaveAll,
            this.toolStripSeparator2,
            this.tbUndo,
            this.toolStripSeparator1,
            this.toolStripZoomUp,
            this.toolStripZoomDown,
            this.toolStripHandTool,
            this.toolStripSeparator22,
            this.st_AddText,
            this.st_ObjectMenu,
            this.toolStripSeparator6,
            this.st_PauseSimulation,
            this.st_EndSimulation,
            this.st_StartSimulation,
            this.st_manualFired,
            this.st_Reset,
            this.toolStripSeparator21});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1041, 40);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tbAddDocument
            // 
            this.tbAddDocument.Image = ((System.Drawing.Image)(resources.GetObject("tbAddDocument.Image")));
            this.tbAddDocument.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbAddDocument.Name = "tbAddDocument";
            this.tbAddDocument.Size = new System.Drawing.Size(48, 37);
            this.tbAddDocument.Text = "Add";
            this.tbAddDocument.ToolTipText = "Add new document to project";
            this.tbAddDocument.Click += new System.EventHandler(this.tbAddDocument_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 40);
            // 
            // tbPrint
            // 
            this.tbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tbPrint.Image")));
            this.tbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.Size = new System.Drawing.Size(23, 37);
            this.tbPrint.Text = "toolStripButton2";
            this.tbPrint.ToolTipText = "Print actived document";
            this.tbPrint.Click += new System.EventHandler(this.tbPrint_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 40);
            // 
            // tbSave
            // 
            this.tbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSave.Image = ((System.Drawing.Image)(resources.GetObject("tbSave.Image")));
            this.tbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSave.Name = "tbSave";
            this.tbSave.Size = new System.Drawing.Size(23, 37);
            this.tbSave.Text = "toolStripButton1";
            this.tbSave.ToolTipText = "Save actived document ";
            this.tbSave.Click += new System.EventHandler(this.tbSave_Click);
            // 
            // tbSaveAll
            // 
            this.tbSaveAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbSaveAll.Image = ((System.Drawing.Image)(resources.GetObject("tbSaveAll.Image")));
            this.tbSaveAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbSaveAll.Name = "tbSaveAll";
            this.tbSaveAll.Size = new System.Drawing.Size(23, 37);
            this.tbSaveAll.Text = "Save all";
            this.tbSaveAll.ToolTipText = "Save all documents";
            this.tbSaveAll.Click += new System.EventHandler(this.tbSaveAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // tbUndo
            // 
            this.tbUndo.Image = ((System.Drawing.Image)(resources.GetObject("tbUndo.Image")));
            this.tbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbUndo.Name = "tbUndo";
            this.tbUndo.Size = new System.Drawing.Size(56, 37);
            this.tbUndo.Text = "Undo";
            this.tbUndo.ToolTipText = "Undo";
            this.tbUndo.Click += new System.EventHandler(this.tbUndo_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 40);
            // 
            // toolStripZoomUp
            // 
            this.toolStripZoomUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripZoomUp.Image = global::OPCSM.Properties.Resources.sq_plus_icon_16;
            this.toolStripZoomUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripZoomUp.Name = "toolStripZoomUp";
            this.toolStripZoomUp.Size = new System.Drawing.Size(23, 37);
            this.toolStripZoomUp.Tag = "";
            this.toolStripZoomUp.ToolTipText = "Zoom in";
            this.toolStripZoomUp.Click += new System.EventHandler(this.toolStripZoomUp_Click);
            // 
            // toolStripZoomDown
            // 
            this.toolStripZoomDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripZoomDown.Image = global::OPCSM.Properties.Resources.sq_minus_icon_16;
            this.toolStripZoomDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripZoomDown.Name = "toolStripZoomDown";
            this.toolStripZoomDown.Size = new System.Drawing.Size(23, 37);
            this.toolStripZoomDown.Tag = "Zoom OUT";
            this.toolStripZoomDown.Text = "toolStripButton3";
            this.toolStripZoomDown.ToolTipText = "Zoom out";
            this.toolStripZoomDown.Click += new System.EventHandler(this.toolStripZoomDown_Click);
            // 
            // toolStripHandTool
            // 
            this.toolStripHandTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripHandTool.Image = global::OPCSM.Properties.Resources.hand_2_icon_16;
            this.toolStripHandTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripHandTool.Name = "toolStripHandTool";
            this.toolStripHandTool.Size = new System.Drawing.Size(23, 37);
            this.toolStripHandTool.Tag = "";
            this.toolStripHandTool.Text = "toolStripButton4";
            this.toolStripHandTool.ToolTipText = "Hand mouse mode on/off";
            this.toolStripHandTool.Click += new System.EventHandler(this.toolStripHandTool_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(6, 40);
            // 
            // st_AddText
            // 
            this.st_AddText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.st_AddText.Image = ((System.Drawing.Image)(resources.GetObject("st_AddText.Image")));
            this.st_AddText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.st_AddText.Name = "st_AddText";
            this.st_AddText.Size = new System.Drawing.Size(23, 37);
            this.st_AddText.Text = "Add label to document";
            this.st_AddText.Click += new System.EventHandler(this.st_AddText_Click);
            // 
            // st_ObjectMenu
            // 
            this.st_ObjectMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.flowControlToolStripMenuItem,
            this.interactiveToolStripMenuItem,
            this.oPCToolStripMenuItem,
            this.notationToolStripMenuItem});
            this.st_ObjectMenu.Image = ((System.Drawing.Image)(resources.GetObject("st_ObjectMenu.Image")));
            this.st_ObjectMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.st_ObjectMenu.Name = "st_ObjectMenu";
            this.st_ObjectMenu.Size = new System.Drawing.Size(78, 37);
            this.st_ObjectMenu.Text = "Objects";
            this.st_ObjectMenu.ButtonClick += new System.EventHandler(this.st_ObjectMenu_ButtonClick);
            // 
            // flowControlToolStripMenuItem
            // 
            this.flowControlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.st_AddObjectState,
            this.resetToolStripMenuItem,
            this.st_AddObjectBitStatus,
            this.toolStripSeparator9,
            this.st_AddObjectCounter,
            this.st_AddObjectTimer,
            this.toolStripSeparator10,
            this.conditionalToolStripMenuItem,
            this.st_AddObjectStop,
            this.endToolStripMenuItem,
            this.toolStripSeparator11,
            this.variableToolStripMenuItem,
            this.st_AddObjectEquation});
            this.flowControlToolStripMenuItem.Image = global::OPCSM.Properties.Resources.flag_2_icon_16;
            this.flowControlToolStripMenuItem.Name = "flowControlToolStripMenuItem";
            this.flowControlToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.flowControlToolStripMenuItem.Text = "Flow control";
            // 
            // st_AddObjectState
            // 
            this.st_AddObjectState.Image = ((System.Drawing.Image)(resources.GetObject("st_AddObjectState.Image")));
            this.st_AddObjectState.Name = "st_AddObjectState";
            this.st_AddObjectState.Size = new System.Drawing.Size(159, 22);
            this.st_AddObjectState.Text = "Set";
            this.st_AddObjectState.Click += new System.EventHandler(this.st_AddObjectState_Click_1);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // st_AddObjectBitStatus
            // 
            this.st_AddObjectBitStatus.Image = ((System.Drawing.Image)(resources.GetObject("st_AddObjectBitStatus.Image")));
            this.st_AddObjectBitStatus.Name = "st_AddObjectBitStatus";
            this.st_AddObjectBitStatus.Size = new System.Drawing.Size(159, 22);
            this.st_AddObjectBitStatus.Text = "BitStatus";
            this.st_AddObjectBitStatus.Click += new System.EventHandler(this.st_AddObjectBitStatus_Click_1);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(156, 6);
            // 
            // st_AddObjectCounter
            // 
            this.st_AddObjectCounter.Name = "st_AddObjectCounter";
            this.st_AddObjectCounter.Size = new System.Drawing.Size(159, 22);
            this.st_AddObjectCounter.Text = "Counter";
            this.st_AddObjectCounter.Click += new System.EventHandler(this.st_AddObjectCounter_Click_1);
            // 
            // st_AddObjectTimer
            // 
            this.st_AddObjectTimer.Name = "st_AddObjectTimer";
            this.st_AddObjectTimer.Size = new System.Drawing.Size(159, 22);
            this.st_AddObjectTimer.Text = "Timer";
            this.st_AddObjectTimer.Click += new System.EventHandler(this.st_AddObjectTimer_Click_1);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(156, 6);
            // 
            // conditionalToolStripMenuItem
            // 
            this.conditionalToolStripMenuItem.Name = "conditionalToolStripMenuItem";
            this.conditionalToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.conditionalToolStripMenuItem.Text = "Condition";
            this.conditionalToolStripMenuItem.Click += new System.EventHandler(this.conditionalToolStripMenuItem_Click_1);
            // 
            // st_AddObjectStop
            // 
            this.st_AddObjectStop.Name = "st_AddObjectStop";
            this.st_AddObjectStop.Size = new System.Drawing.Size(159, 22);
            this.st_AddObjectStop.Text = "Stop";
            this.st_AddObjectStop.Click += new System.EventHandler(this.st_AddObjectStop_Click);
            // 
            // endToolStripMenuItem
            // 
            this.endToolStripMenuItem.Name = "endToolStripMenuItem";
            this.endToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.endToolStripMenuItem.Text = "End";
            this.endToolStripMenuItem.Click += new System.EventHandler(this.endToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(156, 6);
            // 
            // variableToolStripMenuItem
            // 
            this.variableToolStripMenuItem.Name = "variableToolStripMenuItem";
            this.variableToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.variableToolStripMenuItem.Text = "Variable";
            this.variableToolStripMenuItem.Click += new System.EventHandler(this.variableToolStripMenuItem_Click_1);
            // 
            // st_AddObjectEquation
            // 
            this.st_AddObjectEquation.Image = ((System.Drawing.Image)(resources.GetObject("st_AddObjectEquation.Image")));
            this.st_AddObjectEquation.Name = "st_AddObjectEquation";
            this.st_AddObjectEquation.Size = new System.Drawing.Size(159, 22);
            this.st_AddObjectEquation.Text = "Math expression";
            this.st_AddObjectEquation.Click += new System.EventHandler(this.st_AddObjectEquation_Click_1);
            // 
            // interactiveToolStripMenuItem
            // 
            this.interactiveToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonToolStripMenuItem,
            this.indicatorToolStripMenuItem,
            this.graphicsToolStripMenuItem});
            this.interactiveToolStripMenuItem.Image = global::OPCSM.Properties.Resources.hand_2_icon_16;
            this.interactiveToolStripMenuItem.Name = "interactiveToolStripMenuItem";
            this.interactiveToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.interactiveToolStripMenuItem.Text = "Interactive";
            // 
            // buttonToolStripMenuItem
            // 
            this.buttonToolStripMenuItem.Name = "buttonToolStripMenuItem";
            this.buttonToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.buttonToolStripMenuItem.Text = "Button";
            this.buttonToolStripMenuItem.Click += new System.EventHandler(this.buttonToolStripMenuItem_Click_1);
            // 
            // indicatorToolStripMenuItem
            // 
            this.indicatorToolStripMenuItem.Name = "indicatorToolStripMenuItem";
            this.indicatorToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.indicatorToolStripMenuItem.Text = "Indicator";
            this.indicatorToolStripMenuItem.Click += new System.EventHandler(this.indicatorToolStripMenuItem_Click_1);
            // 
            // graphicsToolStripMenuItem
            // 
            this.graphicsToolStripMenuItem.Name = "graphicsToolStripMenuItem";
            this.graphicsToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.graphicsToolStripMenuItem.Text = "Graphics";
            this.graphicsToolStripMenuItem.Click += new System.EventHandler(this.graphicsToolStripMenuItem_Click);
            // 
            // oPCToolStripMenuItem
            // 
            this.oPCToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.oPCOutToolStripMenuItem,
            this.oPCInToolStripMenuItem1});
            this.oPCToolStripMenuItem.Image = global::OPCSM.Properties.Resources.net_comp_icon_16;
            this.oPCToolStripMenuItem.Name = "oPCToolStripMenuItem";
            this.oPCToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.oPCToolStripMenuItem.Text = "OPC";
            // 
            // oPCOutToolStripMenuItem
            // 
            this.oPCOutToolStripMenuItem.Name = "oPCOutToolStripMenuItem";
            this.oPCOutToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.oPCOutToolStripMenuItem.Text = "OPC Out";
            this.oPCOutToolStripMenuItem.Click += new System.EventHandler(this.oPCOutToolStripMenuItem_Click);
            // 
            // oPCInToolStripMenuItem1
            // 
            this.oPCInToolStripMenuItem1.Name = "oPCInToolStripMenuItem1";
            this.oPCInToolStripMenuItem1.Size = new System.Drawing.Size(119, 22);
            this.oPCInToolStripMenuItem1.Text = "OPC In";
            this.oPCInToolStripMenuItem1.Click += new System.EventHandler(this.oPCInToolStripMenuItem1_Click);
            // 
            // notationToolStripMenuItem
            // 
            this.notationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.st_AddObjectLabel});
            this.notationToolStripMenuItem.Image = global::OPCSM.Properties.Resources.tag_icon_16;
            this.notationToolStripMenuItem.Name = "notationToolStripMenuItem";
            this.notationToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.notationToolStripMenuItem.Text = "Notation";
            // 
            // st_AddObjectLabel
            // 
            this.st_AddObjectLabel.Image = ((System.Drawing.Image)(resources.GetObject("st_AddObjectLabel.Image")));
            this.st_AddObjectLabel.Name = "st_AddObjectLabel";
            this.st_AddObjectLabel.Size = new System.Drawing.Size(101, 22);
            this.st_AddObjectLabel.Text = "Label";
            this.st_AddObjectLabel.Click += new System.EventHandler(this.st_AddObjectLabel_Click_1);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 40);
            // 
            // st_PauseSimulation
            // 
            this.st_PauseSimulation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.st_PauseSimulation.Enabled = false;
            this.st_PauseSimulation.Image = ((System.Drawing.Image)(resources.GetObject("st_PauseSimulation.Image")));
            this.st_PauseSimulation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.st_PauseSimulation.Name = "st_PauseSimulation";
            this.st_PauseSimulation.Size = new System.Drawing.Size(23, 37);
            this.st_PauseSimulation.Text = "toolStripButton2";
            this.st_PauseSimulation.ToolTipText = "Pause simulation";
            this.st_PauseSimulation.Click += new System.EventHandler(this.st_PauseSimulation_Click);
            // 
            // st_EndSimulation
            // 
            this.st_EndSimulation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.st_EndSimulation.Enabled = false;
            this.st_EndSimulation.Image = ((System.Drawing.Image)(resources.GetObject("st_EndSimulation.Image")));
            this.st_EndSimulation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.st_EndSimulation.Name = "st_EndSimulation";
            this.st_EndSimulation.Size = new System.Drawing.Size(23, 37);
            this.st_EndSimulation.Text = "toolStripButton2";
            this.st_EndSimulation.ToolTipText = "Stop simulation";
            this.st_EndSimulation.Click += new System.EventHandler(this.st_EndSimulation_Click);
            // 
            // st_StartSimulation
            // 
            this.st_StartSimulation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator15,
            this.tbStartWithEdition,
            this.tbStartOnRealTime});
            this.st_StartSimulation.Image = ((System.Drawing.Image)(resources.GetObject("st_StartSimulation.Image")));
            this.st_StartSimulation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.st_StartSimulation.Name = "st_StartSimulation";
            this.st_StartSimulation.Size = new System.Drawing.Size(63, 37);
            this.st_StartSimulation.Text = "Start";
            this.st_StartSimulation.ButtonClick += new System.EventHandler(this.st_StartSimulation_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(216, 6);
            // 
            // tbStartWithEdition
            // 
            this.tbStartWithEdition.Image = ((System.Drawing.Image)(resources.GetObject("tbStartWithEdition.Image")));
            this.tbStartWithEdition.Name = "tbStartWithEdition";
            this.tbStartWithEdition.ShortcutKeyDisplayString = "F5";
            this.tbStartWithEdition.Size = new System.Drawing.Size(219, 22);
            this.tbStartWithEdition.Text = "Start with edition";
            this.tbStartWithEdition.Click += new System.EventHandler(this.st_StartSimulation_Click);
            // 
            // tbStartOnRealTime
            // 
            this.tbStartOnRealTime.Name = "tbStartOnRealTime";
            this.tbStartOnRealTime.ShortcutKeyDisplayString = "Shift + F5";
            this.tbStartOnRealTime.Size = new System.Drawing.Size(219, 22);
            this.tbStartOnRealTime.Text = "Start on real time";
            this.tbStartOnRealTime.Click += new System.EventHandler(this.tbStartOnRealTime_Click);
            // 
            // st_manualFired
            // 
            this.st_manualFired.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.st_manualFired.Image = global::OPCSM.Properties.Resources.lighting_icon_16;
            this.st_manualFired.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.st_manualFired.Name = "st_manualFired";
            this.st_manualFired.Size = new System.Drawing.Size(23, 37);
            this.st_manualFired.Text = "toolStripButton2";
            this.st_manualFired.ToolTipText = "Manual fired step-by-step";
            this.st_manualFired.Click += new System.EventHandler(this.st_manualFired_Click);
            // 
            // st_Reset
            // 
            this.st_Reset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.st_Reset.Image = global::OPCSM.Properties.Resources.attention_icon_16;
            this.st_Reset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.st_Reset.Name = "st_Reset";
            this.st_Reset.Size = new System.Drawing.Size(23, 37);
            this.st_Reset.Text = "toolStripButton2";
            this.st_Reset.ToolTipText = "Reset marks for all nodes in active document";
            this.st_Reset.Click += new System.EventHandler(this.st_Reset_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(6, 40);
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusProgressbar,
            this.statusInformation,
            this.subStatusInformation,
            this.toolStripStatusLabel1,
            this.errorInformation});
            this.statusStrip1.Location = new System.Drawing.Point(0, 500);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1041, 25);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusProgressbar
            // 
            this.statusProgressbar.Name = "statusProgressbar";
            this.statusProgressbar.Size = new System.Drawing.Size(100, 19);
            // 
            // statusInformation
            // 
            this.statusInformation.Name = "statusInformation";
            this.statusInformation.Size = new System.Drawing.Size(16, 20);
            this.statusInformation.Text = "...";
            // 
            // subStatusInformation
            // 
            this.subStatusInformation.Name = "subStatusInformation";
            this.subStatusInformation.Size = new System.Drawing.Size(0, 20);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(10, 20);
            this.toolStripStatusLabel1.Text = "|";
            // 
            // errorInformation
            // 
            this.errorInformation.Name = "errorInformation";
            this.errorInformation.Size = new System.Drawing.Size(16, 20);
            this.errorInformation.Text = "...";
            // 
            // toolboxToolStripMenuItem
            // 
            this.toolboxToolStripMenuItem.Name = "toolboxToolStripMenuItem";
            this.toolboxToolStripMenuItem.ShortcutKeyDisplayString = "F6";
            this.toolboxToolStripMenuItem.Size = new System.Drawing.Size(183, 22);
            this.toolboxToolStripMenuItem.Text = "Toolbox";
            this.toolboxToolStripMenuItem.Click += new System.EventHandler(this.toolboxToolStripMenuItem_Click);
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.ClientSize = new System.Drawing.Size(1041, 525);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "mainForm";
            this.Text = "...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.MdiChildActivate += new System.EventHandler(this.mainForm_MdiChildActivate);
            this.Resize += new System.EventHandler(this.mainForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem tbFileMenu;
        private System.Windows.Forms.ToolStripMenuItem tbEditMenu;
        private System.Windows.Forms.ToolStripMenuItem tbProjectMenu;
        private System.Windows.Forms.ToolStripMenuItem tbSimulatorMenu;
        private System.Windows.Forms.ToolStripMenuItem tbToolsMenu;
        private System.Windows.Forms.ToolStripMenuItem tbWindowMenu;
        private System.Windows.Forms.ToolStripMenuItem tbHelpMenu;
        private System.Windows.Forms.ToolStripButton tbSave;
        private System.Windows.Forms.ToolStripButton tbSaveAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbUndo;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oPCManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem pageSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem projectToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem singleFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateIncidenceMatrixToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tbAddDocument;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tbPrint;
        private System.Windows.Forms.ToolStripMenuItem addDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton st_AddText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar statusProgressbar;
        private System.Windows.Forms.ToolStripStatusLabel statusInformation;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tbViewHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tbAboutProgram;
        private System.Windows.Forms.ToolStripButton st_PauseSimulation;
        private System.Windows.Forms.ToolStripButton st_EndSimulation;
        private System.Windows.Forms.ToolStripSplitButton st_ObjectMenu;
        private System.Windows.Forms.ToolStripMenuItem printAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSplitButton st_StartSimulation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem tbStartWithEdition;
        private System.Windows.Forms.ToolStripMenuItem tbStartOnRealTime;
        private System.Windows.Forms.ToolStripStatusLabel subStatusInformation;
        private System.Windows.Forms.ToolStripMenuItem projectExplorerWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripButton st_manualFired;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem recentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertyWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem debugWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton st_Reset;
        private System.Windows.Forms.ToolStripMenuItem debugModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel errorInformation;
        private System.Windows.Forms.ToolStripMenuItem errorListToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripButton toolStripZoomUp;
        private System.Windows.Forms.ToolStripButton toolStripZoomDown;
        private System.Windows.Forms.ToolStripButton toolStripHandTool;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
        private System.Windows.Forms.ToolStripMenuItem scriptEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem flowControlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem interactiveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oPCToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oPCOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oPCInToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem notationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem st_AddObjectLabel;
        private System.Windows.Forms.ToolStripMenuItem st_AddObjectState;
        private System.Windows.Forms.ToolStripMenuItem st_AddObjectBitStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem st_AddObjectCounter;
        private System.Windows.Forms.ToolStripMenuItem st_AddObjectTimer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem conditionalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem st_AddObjectStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem variableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem st_AddObjectEquation;
        private System.Windows.Forms.ToolStripMenuItem buttonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem indicatorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveFileAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphicsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeDocumentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem startSimulationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem variableViewerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolboxToolStripMenuItem;
    }
}
