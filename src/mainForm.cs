/*
 * Runs the main MDI window of a diagram editor and simulator. One lazily created instance holds
 * the open project, whose designer windows live in project.Container, along with the active
 * document, an in-memory clipboard, a recent-projects list, and one shared simulator and OPC
 * wrapper. Menu, toolbar, keyboard and designer events (the latter through launch_event) all end
 * in calls on ActiveDocument or project. Setting ActiveDocument runs OnActiveDocumentChange, which
 * refreshes the property grid and Save-as caption and, through checkMenuStatus, menu states and
 * context menus. Saving writes documents into project.Path before the project file, and starting a
 * simulation hands project memory to the simulator and wrapper.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.PropertyGridInternal;
using System.Xml.Serialization;
using System.Xml;
using System.Text.RegularExpressions;
using System.Threading;
using System.Linq;
using System.Xml.Schema;
using System.Runtime.InteropServices;

using Selrerex.OPCStateMatic.OPC_Protocol.OPCDrivers;

using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;
using Global = OPCSM.Global;

namespace OPCSM_Main
{
    public partial class mainForm : Form
    {
     
        /// <summary>
        /// Protected so that Instance is the only way to get the form. Field initializers have
        /// already run when this body starts, so cfg is ready for the title.
        /// </summary>
        protected mainForm()
        {
            InitializeComponent();
            
            // The title is the program name from cfg followed by the assembly's product version.
            // The About box builds the same text in tbAboutProgram_Click.
            this.Text = cfg.nameOfProgram + " " + this.ProductVersion;
            // With KeyPreview on, the form's OnKeyDown sees key presses before the focused control
            // handles them, which is what the element shortcuts below rely on.
            this.KeyPreview = true;

        }
        /// <summary>
        /// Backing field for Instance. It is null until the first read of Instance.
        /// </summary>
        private static mainForm instance = null;

        /// <summary>
        /// The form is created on the first read, and every later read returns that same form. The
        /// check takes no lock, so the first read is expected to come from the UI thread.
        /// </summary>
        public static mainForm Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new mainForm();
                }
                return instance;
            }
        }

        #region prototypes attributes
        
        #region printer        
        /// <summary>
        /// Printing document. print() replaces it on every call and copies into it the printer
        /// settings last chosen in pDi.
        /// </summary>
        PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Print dialog whose PrinterSettings persist between calls. configurePrinter shows it, and
        /// print() reuses its settings.
        /// </summary>
        PrintDialog pDi = new PrintDialog();
        /// <summary>
        /// When true, pd_PrintPage walks all documents in project.Container, one per page. When
        /// false, it prints only the active document.
        /// </summary>
        bool printerMultipageMode = false;
        /// <summary>
        /// Index into project.Container of the next document to print in multipage mode. print()
        /// resets it to 0 before each job.
        /// </summary>
        int pagesIndexToPrint = 0;
        /// <summary>
        /// Element type that the Objects split button adds again when clicked. Its initial value,
        /// generic_element, makes the button do nothing until a type has been picked from its
        /// drop-down.
        /// </summary>
        ElementTypeOSM lastobjectinserted = ElementTypeOSM.generic_element;
        #endregion printer

        /// <summary>
        /// Also readable and writable from outside through ExitAppCommand.
        /// </summary>
        bool exitappcommand = false;
        /// <summary>
        /// Backing field of ActiveDocument. Writing the field directly skips
        /// OnActiveDocumentChange, while writing the property runs it.
        /// </summary>
        cDesignerOSM activedocument = null;
        /// <summary>
        /// Filled when a designer reports Prepare_lost_focus, with the document that was active
        /// just before focus moved.
        /// </summary>
        cDesignerOSM lastActiveDocument = null;
        /// <summary>
        /// One simulator serves every document. Each start or manual step assigns it the current
        /// project again.
        /// </summary>
        public cRunTimer  simulator = new cRunTimer();
        event EventHandler activedocumentChange;
        cConfig config = new cConfig();        
        /// <summary>
        /// Flags set here (ActiveWindow, isDocumentProperty, isProjectProperty) tell the property
        /// window what to show. The same object is exposed through GlobalVariables.
        /// </summary>
        OPCSM.Global.prgVars cfg = new OPCSM.Global.prgVars();        
        /// <summary>
        /// Null until a project is loaded or created. Many handlers dereference it without a check,
        /// so they assume a project is open.
        /// </summary>
        cProjectOSM project = null;        
        /// <summary>
        /// Elements captured by CopyToMem. Each copy or cut replaces the whole list, and paste
        /// entries in the context menus appear only while it is non-empty.
        /// </summary>
        List<cDocumentOSM.tClipboard> clipboard = new List<cDocumentOSM.tClipboard>();
        /// <summary>
        /// Document, node and group context menus. createpopupmenu rebuilds all three, and
        /// showpopupmenu picks one by the command a designer sends.
        /// </summary>
        ContextMenu popupmenuDOC = new ContextMenu();
        ContextMenu popupmenuNODE = new ContextMenu();
        ContextMenu popupmenuGROUP = new ContextMenu();        
        /// <summary>
        /// Counter behind the group_N names of new documents. It increases on every new or imported
        /// document and goes back to 0 when the project is closed.
        /// </summary>
        int indexGroup = 0;        
        /// <summary>
        /// Paper name passed to PaperSize when printing. mainForm_Load sets it to A3.
        /// </summary>
        string pageSizeSelected = "";                
        /// <summary>
        /// Simulation bookkeeping. EnvironmentAfterStopSimulation resets timesimulation and the
        /// pause, running and error flags.
        /// </summary>
        long timesimulation = 0;
        long slaveFinishTime = 0;
        bool simulationInPause = false;
        bool simulationRunning = false;
        bool simulationError = false;
        bool simulationpetrimode = false;
        int detectedErrorsInSimulation = 0;
        double timeelapsed = 0;
        /// <summary>
        /// Becomes true on the first manual step once the pre-simulation state has been captured.
        /// The End button clears it, so the next manual step captures the state again.
        /// </summary>
        bool statusbeforewasred = false;
        /// <summary>
        /// Form-level memories that AddDocumentToProject gives to every new document. memVar is
        /// also the OPC wrapper's shared memory until a simulation switches it to project.Mem.
        /// </summary>
        cMemory memVar = new cMemory();
        cMemory memOPCVar = new cMemory();
        /// <summary>
        /// Single OPC wrapper shared by every OPC node. OPCReconnection and AddElement hand this
        /// same object to each node.
        /// </summary>
        cOPCWrapper opcwrap = new cOPCWrapper();        
        /// <summary>
        /// Fixed table of status bar texts filled in mainForm_Load. Indices 0 to 11 are used; the
        /// remaining slots of the 20 stay null.
        /// </summary>
        string[] statusInformationMessage = new String[20];
        bool firing = false;
        #endregion

        #region events
        /// <summary>
        /// Form Load. The status texts and the recent-project hook are set up here before any
        /// handler can read them, and the recent list is read from disk and shown last.
        /// </summary>
        private void mainForm_Load(object sender, EventArgs e)
        {
            /* Size of paper to select when initialize mainform*/
            pageSizeSelected = "A3";
            /* Check if environment is ok */
            checkEnvConfiguration();
            /* Check if menu is ok*/
            checkMenuStatus();
            /* Event associed with each file that it's loaded in recent menu*/
            config.EventRecentMenu = GetRecentMenu_Click;
            /*Form load predetermined data messages for status information*/
            statusInformationMessage[0] = "...";
            statusInformationMessage[1] = "Please, select one element";
            statusInformationMessage[2] = "Simulation started on edition time";
            statusInformationMessage[3] = "Simulation started on real time";
            statusInformationMessage[4] = "Simulation stopped";
            statusInformationMessage[5] = "There is at least one non firstly markeable item. Unmark it";
            statusInformationMessage[6] = "There aren't any items marked to start simulation";
            statusInformationMessage[7] = "Step by step simulation on edition time";
            statusInformationMessage[8] = "Document actived, saved";
            statusInformationMessage[9] = "All documents, saved";
            statusInformationMessage[10] = "Simulation started on Petri mode";
            statusInformationMessage[11] = "Step by step Petri simulation on edition time";

            // Before any simulation, OPC traffic goes into the form-level memVar.
            // PreparationToPreviousSimulation and each simulation start switch the wrapper to
            // project.Mem.
            opcwrap.MemShared = MemVar;
            // Toolbar icons are drawn at 16 by 16 pixels.
            toolStrip1.ImageScalingSize = new System.Drawing.Size(16, 16);
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;

            /*Form load most recently used list of opened projects, from disk system*/
            LoadRecentList();
            // Appends one item per remembered path. The Recent submenu starts empty, so nothing is
            // duplicated at startup.
            ShowRecentFiles();
            
            
        }
        
        /// <summary>
        /// The item is disabled while saving so a second click cannot start another save. Status
        /// message 9 is shown whatever SaveProjectComplete returns.
        /// </summary>
        private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveAllToolStripMenuItem.Enabled = false;
            SaveProjectComplete(false);        
            saveAllToolStripMenuItem.Enabled = true;
            statusInformation.Text = statusInformationMessage[9];
        }
       
        private void stateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void st_AddBitStatus_Click(object sender, EventArgs e)
        {
            
        }
        
        /// <summary>
        /// Saves only the active document. SaveDocument returns false when ActiveDocument is null,
        /// and status message 8 is shown either way.
        /// </summary>
        private void tbSave_Click(object sender, EventArgs e)
        {
            tbSave.Enabled = false;
            SaveDocument(false, ActiveDocument);
            tbSave.Enabled = true;
            statusInformation.Text = statusInformationMessage[8];
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void recentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Undo from the toolbar and the Edit menu, followed by a redraw. Ctrl+Z in OnKeyDown
        /// instead wraps Undo in IsDueToUndoCommand and does not redraw.
        /// </summary>
        private void tbUndo_Click(object sender, EventArgs e)
        {
            if (ActiveDocument != null)
            {
                ActiveDocument.Document.Undo();
                ActiveDocument.Redraw();
            }
        }

        /// <summary>
        /// Opens a file as a free-standing window that is not added to project.Container. Save All
        /// and Print all therefore never reach it.
        /// </summary>
        private void singleFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadDialog(false);
        }
        /// <summary>
        /// Builds the incidence matrix of the active document only. Does nothing when no document
        /// is active.
        /// </summary>
        private void generateIncidenceMatrixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveDocument != null)
            {
                ActiveDocument.Document.GenerateMatrixC();
            }
        }

        /// <summary>
        /// Sets up a fresh designer as the next project document and makes it active. With
        /// indexGroup 2, the window text and name become group_2, the file becomes group_2.xml in
        /// project.Path, and indexGroup moves to 3. Requires a non-null project.
        /// </summary>
        private void AddGroupToProject(cDesignerOSM designer)
        {
            designer.Width = 800;
            designer.Height = 600;
            designer.Enabled = true;
            // MdiParent is set before the window is shown: a document first shown as a top-level
            // form keeps a stale copy of its paper under Mono.
            designer.MdiParent = this;
            designer.Visible = true;
            designer.SnapToGrid = true;
            designer.Text = "group_" + indexGroup.ToString();
            designer.Document.Name = "group_" + (indexGroup).ToString();
            designer.Document.DocumentPath = project.Path;
            designer.Document.DocumentFile = designer.Document.Name + ".xml";
            designer.Document.IsSavedOnce = true;
            // Shown first and then given A3 paper. Its ExternalEvent is routed to launch_event, so
            // clicks and focus changes inside it reach this form.
            designer.Show();
            indexGroup++;
            designer.SizePaper = cDesignerOSM.A3;
            // Every designer reports commands through ExternalEvent. Without this subscription its
            // context menus and focus tracking would not work.
            designer.ExternalEvent += new Selrerex.OPCStateMatic.cProcessEvents(launch_event);
            // The document is registered through project.AddDocument. ActiveDocument is then set,
            // which runs OnActiveDocumentChange and refreshes the menus.
            project.AddDocument(designer);
            ActiveDocument = designer;
            UpdateAfterFocusChange();
        }
        
        /// <summary>
        /// Variant for documents that already carry a name and file, such as those read from disk.
        /// It keeps them, skips the paper and naming setup, appends straight to project.Container,
        /// and still advances indexGroup.
        /// </summary>
        private void AddGroupToProjectFromImport(cDesignerOSM designer)
        {
            designer.Width = 800;
            designer.Height = 600;
            designer.Enabled = true;
            designer.MdiParent = this;
            designer.Visible = true;
            designer.SnapToGrid = true;
            designer.Show();
            // Advancing the counter here keeps later new documents from reusing a group_N name.
            // LoadDialog names an imported document with indexGroup - 1, the value before this
            // increment.
            indexGroup++;
            designer.ExternalEvent += new Selrerex.OPCStateMatic.cProcessEvents(launch_event);
            project.Container.Add(designer);
            ActiveDocument = designer;
            UpdateAfterFocusChange();
        }
        
        /// <summary>
        /// Dispatcher for designer commands. sender must be a cDesignerOSM, or the cast throws.
        /// Assign, Connect and Display open the group, node or document context menu, and only when
        /// that designer is not simulating.
        /// </summary>
        private void launch_event(object sender, cEventArgs e)
        {
            cDesignerOSM designer = (cDesignerOSM)sender;
            switch (e.Command)
            {
                //Assign
                case commandType.Assign:
                    if (designer.Document.SimulationIsActive == false)
                    {
                        showpopupmenu(commandType.Assign);                        
                    }
                    break;
                case commandType.Connect:
                    if (designer.Document.SimulationIsActive == false)
                    {
                        showpopupmenu(commandType.Connect);
                    }
                    break;
                case commandType.Display:
                    if (designer.Document.SimulationIsActive == false)
                    {
                        showpopupmenu(commandType.Display);
                    }
                    break;
                // Reads ActiveDocument rather than the sending designer, so it needs an active
                // document to be set.
                case commandType.Update_after_delete_element:
                    if (ActiveDocument.Document.SimulationIsActive == false)
                    {
                        UpdateAfterFocusChange();
                    }
                    break;
                case commandType.Needs_focus_document:
                    break;
                case commandType.Update_after_focus_change:
                    // Assigning ActiveDocument first runs OnActiveDocumentChange. The code editor
                    // is then refreshed if open, and the window is brought to the front, focused
                    // and validated.
                    ActiveDocument = designer;
                    if (ActiveDocument.Document.SimulationIsActive == false)
                    {
                        UpdateAfterFocusChange();
                    }
                    if (frmCommandLine.Visible)
                    {
                        frmCommandLine.UpdateCommandWindow();
                    }
                    ActiveDocument.Show();
                    ActiveDocument.BringToFront();
                    ActiveDocument.Focus();
                    ActiveDocument.Validate();
                    break;
                case commandType.clear_active_document:
                    break;
                case commandType.Update_explorer_window:
                    if (frmProjectExplorer.Visible)
                    {
                        frmProjectExplorer.UpdateProjectTree();
                    }
                    break;
                // Clears IsActive on the current document. WhatWindowIsActive depends on this flag
                // to find the focused document.
                case commandType.Lost_focus:
                    ActiveDocument.IsActive = false;
                    break;
                case commandType.Get_focus:
                    // A document gaining focus becomes active. The property grid follows only
                    // while that document is not simulating.
                    ActiveDocument = designer;
                    ActiveDocument.Focus();
                    if (ActiveDocument.Document.SimulationIsActive == false)
                    {
                        UpdateAfterFocusChange();
                    }
                    break;
                // Keeps the outgoing document in lastActiveDocument before focus moves elsewhere.
                case commandType.Prepare_lost_focus:
                    lastActiveDocument = ActiveDocument;
                    break;
            }
        }

        /// <summary>
        /// Decides whether the property grid shows the document (no selection) or the selected
        /// element; the grid is refreshed only while the property window is shown. Requires a
        /// non-null ActiveDocument.
        /// </summary>
        private void UpdateAfterFocusChange()
        {
            if (ActiveDocument.Document.SelectedElement == null)
            {
                cfg.isDocumentProperty = true;
                cfg.isProjectProperty = false;
                if (frmPropertyWindow.Visible)
                {
                    frmPropertyWindow.UpdateGridProperties();
                }
              
            }
            else
            {                 
                // isProjectProperty is cleared in both branches. A project view requested through
                // Project > Properties therefore ends at the next focus change.
                cfg.isDocumentProperty = false;
                cfg.isProjectProperty = false;
                if (frmPropertyWindow.Visible)
                {
                    frmPropertyWindow.UpdateGridProperties();
                }             
            }
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddDocumentToProject();
        }

        /// <summary>
        /// Returns the first project document whose IsActive flag is set, or null when none is.
        /// Requires a non-null project.
        /// </summary>
        public cDesignerOSM WhatWindowIsActive()
        {
            foreach (cDesignerOSM designer in project.Container)
            {
                if (designer.IsActive == true)
                {
                    return designer;
                }
            }
            return null;
        }

        #region "MRU implementation"
        /// <summary>
        /// At most 10 remembered projects. Because the list is a queue, the oldest entry is dropped
        /// first.
        /// </summary>
        private const int MRUnumber = 10;
        Queue<String> MRUlist = new Queue<string>();
        /// <summary>
        /// Re-reads recent.cfg, adds the path if it is not already present, trims to MRUnumber,
        /// then rebuilds the submenu and rewrites the file. A path already in the list keeps its
        /// old place. With 10 entries, an 11th new path pushes the oldest one out. Matching uses
        /// exact string equality.
        /// </summary>
        public void SaveRecentFile(String path)
        {
            
            recentToolStripMenuItem.DropDownItems.Clear();
            LoadRecentList();
            if (!MRUlist.Contains(path))
                MRUlist.Enqueue(path);
            while (MRUlist.Count > MRUnumber)
            {
                MRUlist.Dequeue();
            }
            
            foreach (string x in MRUlist)
            {
                ToolStripMenuItem itemRecentMenu = new ToolStripMenuItem(x, null, new System.EventHandler(RecentFile_click));
                recentToolStripMenuItem.DropDownItems.Add(itemRecentMenu);
            }
            // The file lives in the process's current working directory, one path per line. A
            // failed write is not caught here and propagates to the caller.
            StreamWriter file = new StreamWriter(Environment.CurrentDirectory + "\\recent.cfg");                     
            foreach (string x in MRUlist)
                file.WriteLine(x);

            file.Flush();
            file.Close();
        }

        
        /// <summary>
        /// Replaces the in-memory list with the lines of recent.cfg. A missing file leaves the list
        /// empty. Any read error is swallowed and keeps whatever lines were read before it.
        /// </summary>
        public void LoadRecentList()
        {
            MRUlist.Clear();
            try
            {
                StreamReader file = new StreamReader(Environment.CurrentDirectory + "\\recent.cfg");
                String ligne;
                while ((ligne = file.ReadLine()) != null)
                {
                    MRUlist.Enqueue(ligne);
                }
                file.Close();
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Appends without clearing, so it suits the initially empty submenu. SaveRecentFile clears
        /// the submenu before it rebuilds.
        /// </summary>
        private void ShowRecentFiles()
        {


            foreach (string x in MRUlist)
            {
                ToolStripMenuItem itemRecentMenu = new ToolStripMenuItem(x, null, new System.EventHandler(RecentFile_click));
                recentToolStripMenuItem.DropDownItems.Add(itemRecentMenu);
            }
        }

        /// <summary>
        /// A ToolStripMenuItem's ToString returns its Text, which here is the full project path.
        /// The load is followed by an OPC reconnect, and this path does not reorder the recent
        /// list.
        /// </summary>
        private void RecentFile_click(object sender, System.EventArgs e)
        {
            try
            {
                LoadSelectedProject(sender.ToString());
                OPCReconnection();//Reconnect 
            }
            catch(Exception x)
            {
                MessageBox.Show("Error: Could not read project file from disk. Original error: " + x.Message);
            }
        }
        #endregion

        private void checkEnvConfiguration()
        { 
        }

        /// <summary>
        /// Keyboard shortcuts, active only while a document is open. KeyData includes modifiers, so
        /// Ctrl+C copies, Shift+C adds a condition and a plain C (below) adds a counter. After the
        /// switch, the plain-letter checks run for the same key.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            cDesignerOSM doc = ActiveDocument;
            if (doc != null)
            {            
                switch (e.KeyData)
                {           
                    // IsDueToUndoCommand is raised only for the duration of the Undo or Redo call
                    // and lowered right after.
                    case Keys.Control | Keys.Z:               
                        doc.Document.IsDueToUndoCommand = true;
                        doc.Document.Undo();
                        doc.Document.IsDueToUndoCommand = false;
                        break;
                    case Keys.Control | Keys.Y:
                        doc.Document.IsDueToUndoCommand = true;
                        doc.Document.Redo();
                        doc.Document.IsDueToUndoCommand = false;
                        break;
                    case Keys.Control | Keys.C:
                        clipboard = doc.Document.CopyToMem();
                        break;
                    // Cut is a copy followed by a delete of the selection. The Edit menu's
                    // cut_function also redraws.
                    case Keys.Control | Keys.X:
                        clipboard = doc.Document.CopyToMem();
                        doc.Document.Delete();
                        break;
                    // The paste is recorded in the undo buffer right after it happens.
                    case Keys.Control | Keys.V:
                        doc.Document.PasteFromMem(clipboard, false);
                        doc.Document.AddToUndoBuffer();
                        break;
                    case Keys.Shift | Keys.C:
                        AddElement(ElementTypeOSM.condition, false);
                        break;
                    case Keys.Shift | Keys.E:
                        AddElement(ElementTypeOSM.var_equation, false);
                        break;
                    case Keys.Delete:
                        doc.Document.Delete();
                        break;
                    case Keys.Shift | Keys.V:
                        AddElement(ElementTypeOSM.variable, false);
                        break;
                    case Keys.Control | Keys.M:
                        MarkSelectedElements();
                        break;
                    case Keys.Shift | Keys.O:
                        AddElement(ElementTypeOSM.opc_out, false);
                        break;
                    // F4, F6 and F8 are bound only here. The Window menu's
                    // ShortcutKeyDisplayString values only show the key text and do not bind it.
                    case Keys.F4:
                        showpropertymenu();
                        break;
                    // F5 is also the ShortcutKeys of Debug > Start simulation.
                    // StartSimulationInNormalMode does nothing while simulator.IsActive is true.
                    case Keys.F5:
                        StartSimulationInNormalMode();
                        break;
                    case Keys.F6:
                        frmToolBox.Show();
                        break;
                    case Keys.F8:
                        showcommandline();
                        break;
                    case Keys.Shift | Keys.F5:
                        StartSimulationInRealTime();
                        break;
                    // Keys.Add and Keys.Subtract are the numeric keypad plus and minus, which step
                    // the zoom by 0.2.
                    case Keys.Add:
                        zoomUp();
                        break;
                    case Keys.Subtract:
                        zoomDown();
                        break;

                }
                // Plain letters only: with Shift or Ctrl held the switch above handles the key.
                if (e.KeyData == Keys.S)
                {
                    AddElement(ElementTypeOSM.state, false);
                }
                if (e.KeyData == Keys.B)
                {
                    AddElement(ElementTypeOSM.bitstatus, false);
                }
                if (e.KeyData == Keys.C)
                {
                    AddElement(ElementTypeOSM.counter, false);
                }
                if (e.KeyData == Keys.I)
                {
                    AddElement(ElementTypeOSM.condition, false);
                }
                if (e.KeyData == Keys.E)
                {
                    AddElement(ElementTypeOSM.var_equation, false);
                }
                if (e.KeyData == Keys.R)
                {
                    AddElement(ElementTypeOSM.reset, false);
                }

                if (e.KeyData == Keys.O)
                {
                    AddElement(ElementTypeOSM.opc_in, false);
                }
            }
            // The base call still raises the KeyDown event for any other subscribers.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Releasing Shift or Ctrl clears the matching pressed and multi-selection flags on the
        /// active document's model.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            cDesignerOSM doc = ActiveDocument;
            if (doc != null)
            { 
                if (e.KeyCode == Keys.ShiftKey)
                {
                    doc.Document.ShiftKeyPressed = false;
                    doc.Document.MultiSelectionShiftKeyActive = false;
                }
                if (e.KeyCode == Keys.ControlKey)
                {
                    doc.Document.ControlKeyPressed = false;
                    doc.Document.MultiSelectionCtrlKeyActive = false;
                }
            }
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copy_function();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            paste_function();
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
           
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            
        }
        private void tbAddDocument_Click(object sender, EventArgs e)
        {
            AddDocumentToProject();
        }

        /// <summary>
        /// Adds a blank document through AddGroupToProject, which already makes it active. It then
        /// gives the document the form-level memories, sets IsActive and rebuilds the explorer tree
        /// if that window is shown. Requires an open project.
        /// </summary>
        public void AddDocumentToProject()
        {
            cDesignerOSM designer = new cDesignerOSM();
            AddGroupToProject(designer);

            // Every document created here shares the same two memory objects.
            designer.Document.MemOPCVariables = memOPCVar;
            designer.Document.MemVariables = memVar;
                        
            designer.IsActive = true;
            ActiveDocument = designer;
            if (frmProjectExplorer.Visible)
            {
                frmProjectExplorer.CreateProjectTree();
            }            
        }

        /// <summary>
        /// Same as AddDocumentToProject but without assigning memories. Reading a document from
        /// disk goes through LoadDialog(true) instead.
        /// </summary>
        public void ImportDocumentToProject()
        {
            cDesignerOSM designer = new cDesignerOSM();
            AddGroupToProject(designer);            
            designer.IsActive = true;
            ActiveDocument = designer;
            if (frmProjectExplorer.Visible)
            {
                frmProjectExplorer.CreateProjectTree();
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveToolStripMenuItem.Enabled = false;
            SaveDocument(false, ActiveDocument);
            saveToolStripMenuItem.Enabled = true;
            statusInformation.Text = statusInformationMessage[8];
        }

        /// <summary>
        /// Writes a copy of the document beside the project as &lt;DocumentFile&gt;.backup. For
        /// example, group_2.xml becomes group_2.xml.backup in project.Path.
        /// </summary>
        private void BackupFile(cDesignerOSM document)
        {
            if (document != null)
            {
                string doc = document.Document.DocumentFile + ".backup";
                document.Document.SaveToFile(document.Document,project.Path +"\\"+doc);
            }
        }

        /// <summary>
        /// Asks for a file name when the project has no folder yet or Save As is requested, and
        /// then rewrites the project file. The document is then written to project.Path joined with
        /// its DocumentFile, even if the dialog was cancelled. Returns SaveToFile's result, or
        /// false for a null document.
        /// </summary>
        private bool SaveDocument(bool activeSaveAs,cDesignerOSM document)
        {
            if (document != null)
            {
                if ((project.Path == String.Empty) | (activeSaveAs == true))
                {
                    SaveDialog(document);
                    SaveProjectFile();
                }
                if (document.Document.SaveToFile(document.Document, project.Path+"\\"+document.Document.DocumentFile))
                {
                    return true;
                }else
                {
                    return false;
                }
            }
            return false;
        }


        /// <summary>
        /// Rebuilds the project's file list from project.Container in order. Each document is
        /// pointed at project.Path and saved, then the project file is written and added to the
        /// recent list. Returns true once a project exists, even if a single document save fails,
        /// and false with no project.
        /// </summary>
        public bool SaveProjectComplete(bool activeSaveAs)
        {
            if (MainProject != null)
            {
                if (activeSaveAs == true)
                {
                    SaveProjectDialog(project, true);
                }
                project.FileContainer.Clear();
                
                foreach (cDesignerOSM doc in project.Container)
                {
                    doc.Document.DocumentPath = project.Path;
                    string file = doc.Document.DocumentFile;
                    project.FileContainer.Add(file);
                    SaveDocument(false, doc);                    
                }
                project.SaveToFile(project, project.Path + "\\" + project.File);
                SaveRecentFile(project.Path + "\\" + project.File);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes only the project file with the current document names. Each DocumentPath is
        /// cleared, and LoadSelectedProject later joins the stored names with the project file's
        /// folder.
        /// </summary>
        public bool SaveProjectFile()
        {
            if (MainProject != null)
            {
                project.FileContainer.Clear();
                foreach (cDesignerOSM doc in project.Container)
                {
                    doc.Document.DocumentPath = "";
                    string file = doc.Document.DocumentFile;
                    project.FileContainer.Add(file);
                }
                project.SaveToFile(project, project.Path + "\\" + project.File);
                return true;
            }                   
            return false;
        }

        /// <summary>
        /// Reads one XML document chosen by the user. With import true it joins the project (so a
        /// project must be open); otherwise it opens as a stand-alone MDI window outside
        /// project.Container. The designer stays disabled while loading, and any error is reported
        /// in a message box.
        /// </summary>
        public void LoadDialog(bool import)
        {
            OpenFileDialog OFD = new OpenFileDialog();

            OFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            OFD.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            OFD.FilterIndex = 1;
            OFD.RestoreDirectory = true;

            if (OFD.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    cDesignerOSM designer = new cDesignerOSM();
                    designer.Enabled = false;
                    
                    if (import == true)
                    {
                        designer.Document = designer.Document.LoadFromFile(OFD.FileName);
                        AddGroupToProjectFromImport(designer);
                        // AddGroupToProjectFromImport has already advanced indexGroup. With
                        // indexGroup at 4 before the import, the counter is 5 afterwards and the
                        // imported document is named group_4.
                        designer.Document.Name = "group_" + (indexGroup-1).ToString();                        
                    }
                    else
                    {
                        // The stand-alone branch gets no grid snapping or paper setup and no
                        // form-level memories. Setting Visible is what displays it.
                        designer.Document = designer.Document.LoadFromFile(OFD.FileName);
                        designer.Width = 800;
                        designer.Height = 600;
                        designer.Enabled = true;
                        designer.MdiParent = this;
                        designer.Visible = true;
                        designer.ExternalEvent += new Selrerex.OPCStateMatic.cProcessEvents(launch_event);
                        ActiveDocument = designer;
                        UpdateAfterFocusChange();
                    }
                    // ActiveDocument is assigned again in both branches, so OnActiveDocumentChange
                    // runs once more with the document fully enabled.
                    ActiveDocument = designer;
                    designer.Enabled = true;                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Save As for one document. The new file name is taken from the dialog but the folder is
        /// always project.Path, which a project with no folder yet takes from the dialog. The old
        /// file is deleted only after the new one has been written.
        /// </summary>
        private bool SaveDialog(cDesignerOSM designTemp)
        {            
            SaveFileDialog SFD = new SaveFileDialog();

            // Starts the dialog in the document's own folder when it has one. The try guards only
            // this assignment and falls back to the common documents folder.
            if (designTemp.Document.DocumentPath != String.Empty)
            {
                try { SFD.InitialDirectory = designTemp.Document.DocumentPath; }
                catch { SFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments); }
            }
            else
            {
                SFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            }


            SFD.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            SFD.FilterIndex = 1;
            SFD.RestoreDirectory = true;


            if (SFD.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Built from the old folder and name before they change, so the previous file
                    // can be removed once the new one has been written.
                    string oldfile = designTemp.Document.DocumentPath + "\\" + designTemp.Document.DocumentFile;

                    // The folder chosen in the dialog is used only when the project has none yet.
                    // Otherwise only the file name part of the chosen path is kept.
                    if (project.Path == String.Empty)
                        project.Path = Path.GetDirectoryName(SFD.FileName);
                    designTemp.Document.DocumentPath = project.Path;
                    designTemp.Document.DocumentFile = Path.GetFileName(SFD.FileName);
                    
                    if (designTemp.Document.SaveToFile(designTemp.Document, designTemp.Document.DocumentPath+"\\"+designTemp.Document.DocumentFile))
                    {
                        designTemp.Document.IsSavedOnce = true;
                        File.Delete(oldfile);

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not write file to disk. Original error: " + ex.Message);
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// With saveAs the user picks the target file and the project is written there. Without it,
        /// the stored folder and file name are used. Returns true only when SaveToFile succeeds;
        /// write errors are shown and give false.
        /// </summary>
        private bool SaveProjectDialog(cProjectOSM projectTemp, bool saveAs)
        {
            SaveFileDialog SFD = new SaveFileDialog();

            
            SFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);           
            

            SFD.Filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";
            SFD.FilterIndex = 1;
            SFD.RestoreDirectory = true;

            if (saveAs == true)
            {
                if (SFD.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        projectTemp.Path = SFD.FileName;                                                
                        if (projectTemp.SaveToFile(projectTemp, SFD.FileName) == true)
                        {
                            projectTemp.IsSavedOnce = true;
                            return true;
                        }
                        
                        return false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Error: Could not write file to disk. Original error: " + ex.Message);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                try
                {
                    if (projectTemp.SaveToFile(projectTemp, projectTemp.Path+"\\"+projectTemp.File))
                    {
                        projectTemp.IsSavedOnce = true;
                        return true;
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not write file to disk. Original error: " + ex.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Prints only the active document on a single page.
        /// </summary>
        private void tbPrint_Click(object sender, EventArgs e)
        {
            printerMultipageMode = false;
            print();
        }

        /// <summary>
        /// Multipage print of every document in project.Container, one per page.
        /// </summary>
        private void printAll()
        {
            printerMultipageMode = true;
            print();
        }

        /// <summary>
        /// Requires an active document, whose SizePaper sets the paper size (PaperSize takes
        /// hundredths of an inch). A fresh PrintDocument is made for each job, so the PrintPage
        /// handler added below is attached only once. pd.Print then raises pd_PrintPage until
        /// HasMorePages stays false.
        /// </summary>
        private void print()
        {
            cDesignerOSM act = ActiveDocument;
            Size sizePaper =  act.SizePaper;
            act.Redraw();  
            pagesIndexToPrint = 0;
            if (pd != null)
            {
                pd.Dispose();
                pd = new PrintDocument();
                pd.PrinterSettings = pDi.PrinterSettings;
            }

            if (pd.PrinterSettings.IsValid)
            {
                pd.DefaultPageSettings.PaperSize = new PaperSize(pageSizeSelected, sizePaper.Width, sizePaper.Height);
                pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                pagesIndexToPrint = 0;
                pd.Print();

            }
            else
            {
                MessageBox.Show("There isn't any configured printer.", "Printer error", MessageBoxButtons.OK, MessageBoxIcon.Error);                   
            }            
        }

        /// <summary>
        /// Only OK copies the chosen settings. print() takes pDi.PrinterSettings again on every job
        /// anyway.
        /// </summary>
        private void configurePrinter()
        {
            DialogResult result = pDi.ShowDialog();

            switch ( result )
            {
                case DialogResult.Abort:                   
                    break;

                case DialogResult.Cancel:
                    break;

                case DialogResult.OK:
                    pd.PrinterSettings = pDi.PrinterSettings;
                    break;
            }
        }

        /// <summary>
        /// In multipage mode each call prints project.Container[pagesIndexToPrint] and asks for
        /// another page until the last index. With 3 documents, pages for indexes 0 and 1 set
        /// HasMorePages, and index 2 leaves it false, which ends the job.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            
            if (printerMultipageMode)
            {
                int widthPaper = ev.PageSettings.PaperSize.Height;
                cDesignerOSM document = project.Container[pagesIndexToPrint];
                // The document is activated and redrawn before drawInPrinter renders it to the
                // page.
                document.Activate();
                document.Redraw();
                drawInPrinter(document,ev);
                if (pagesIndexToPrint < project.Container.Count - 1)
                {
                    ev.HasMorePages = true;
                    pagesIndexToPrint++;
                }
                else
                {
                    
                }
            }
            else
            {
                drawInPrinter(ActiveDocument,ev);
                ev.HasMorePages = false;
            }

        }

        /// <summary>
        /// Forces zoom 1 and printer mode while the document draws into the page graphics, then
        /// switches printer mode off. The zoom stays at 1 afterwards.
        /// </summary>
        private void drawInPrinter(cDesignerOSM document,PrintPageEventArgs ev)
        {
            document.Document.Zoom = 1;
            document.Document.PrinterMode = true;
            document.UpdatePositionWindow();
            document.CenterWindow();
            document.Redraw();
            document.Document.PrintDocument(ev.Graphics);
            document.Document.PrinterMode = false;
        }
        

        /// <summary>
        /// File &gt; Exit runs the same shutdown as closing the form.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TerminateAllDocuments();
        }

        /// <summary>
        /// Disposes every static tool window and each project document, then exits. It runs from
        /// both Exit and FormClosing; exitappcommand keeps it to one run while closing.
        /// </summary>
        private void TerminateAllDocuments()
        {
            // Application.Exit raises FormClosing again, which comes back here: run once only.
            if (exitappcommand)
                return;
            exitappcommand = true;
            // The tool windows are static and created once per process, so after Dispose they
            // cannot be shown again. That is fine here because the application exits next.
            frmProjectExplorer.Dispose();
            frmPropertyWindow.Dispose();
            frmNewProject.Dispose();
            frmCommandLine.Dispose();
            frmDebugConsole.Dispose();
            frmErrorWindow.Dispose();
            frmOPCManager.Dispose();
            frmAboutMe.Dispose();
            frmInfo.Dispose();
            frmVarViewer.Dispose();
            frmToolBox.Dispose();
            if (project != null)
            {
                // Each project document is closed and disposed before Application.Exit.
                foreach (cDesignerOSM doc in project.Container)
                {
                    doc.Close();
                    doc.Dispose();
                }
            }
            Application.Exit();
        }

        /// <summary>
        /// Refreshes the main menu and toolbar. It does nothing while the active document
        /// simulates, which leaves the states set at simulation start in place. Otherwise it
        /// rebuilds the context menus and enables editing only if at least one project document is
        /// visible.
        /// </summary>
        public void checkMenuStatus()
        {
            bool simulationenabled = false;
            if (activedocument != null)
            {
                simulationenabled = activedocument.Document.SimulationIsActive;
            }
            else
            {
                simulationenabled = false;
            }

            if (simulationenabled == false)
            {
                createpopupmenu();
                
                bool activeproject = false;                
                if (project != null)
                {                    
                    // Hidden documents, such as ones closed with Close document, do not count. If
                    // every document of a project is hidden, everything is disabled except New and
                    // Close project.
                    foreach (cDesignerOSM doc in project.Container)
                    {
                        if (doc.Visible)
                        {
                            activeproject = true;
                            break;
                        }                        
                    }
                }
                else
                {
                    activeproject = false;          
                }

                if (activeproject == true)
                {
                    tbProjectMenu.Enabled = true;
                    tbEditMenu.Enabled = true;
                    tbToolsMenu.Enabled = true;
                    tbWindowMenu.Enabled = true;
                    tbSimulatorMenu.Enabled = true;
                    saveToolStripMenuItem.Enabled = true;
                    saveFileAsToolStripMenuItem.Enabled = true;
                    saveAllToolStripMenuItem.Enabled = true;
                    printAllToolStripMenuItem.Enabled = true;
                    printToolStripMenuItem.Enabled = true;
                    pageSetupToolStripMenuItem.Enabled = true;
                    closeDocumentToolStripMenuItem.Enabled = true;
                    // Import document is enabled only once the project already holds a document.
                    // In the disabled branch it is always turned off.
                    if (project.Container.Count != 0)
                    {
                        importDocumentToolStripMenuItem.Enabled = true;
                    }
                    tbAddDocument.Enabled = true;
                    toolStripZoomUp.Enabled = true;
                    toolStripZoomDown.Enabled = true;
                    toolStripHandTool.Enabled = true;
                    tbPrint.Enabled = true;
                    tbSave.Enabled = true;
                    tbSaveAll.Enabled = true;
                    tbUndo.Enabled = true;
                    st_AddText.Enabled = true;
                    st_ObjectMenu.Enabled = true;
                    // The simulation buttons are reset only when the simulator is idle, so a
                    // running simulation keeps Pause and End enabled.
                    if (!simulator.IsActive)
                    {
                        st_PauseSimulation.Enabled = false;
                        st_EndSimulation.Enabled = false;
                        st_StartSimulation.Enabled = true;

                    }
                    st_manualFired.Enabled = true;
                    st_Reset.Enabled = true;

                }
                else
                {
                    tbProjectMenu.Enabled = false;
                    tbEditMenu.Enabled = false;
                    tbToolsMenu.Enabled = false;
                    tbWindowMenu.Enabled = false;
                    tbSimulatorMenu.Enabled = false;
                    saveToolStripMenuItem.Enabled = false;
                    saveFileAsToolStripMenuItem.Enabled = false;
                    saveAllToolStripMenuItem.Enabled = false;
                    printAllToolStripMenuItem.Enabled = false;
                    printToolStripMenuItem.Enabled = false;
                    pageSetupToolStripMenuItem.Enabled = false;
                    closeDocumentToolStripMenuItem.Enabled = false;
                    importDocumentToolStripMenuItem.Enabled = false;
                    tbAddDocument.Enabled = false;
                    toolStripZoomUp.Enabled = false;
                    toolStripZoomDown.Enabled = false;
                    toolStripHandTool.Enabled = false;
                    tbPrint.Enabled = false;
                    tbSave.Enabled = false;
                    tbSaveAll.Enabled = false;
                    tbUndo.Enabled = false;
                    st_AddText.Enabled = false;
                    st_ObjectMenu.Enabled = false;
                    st_PauseSimulation.Enabled = false;
                    st_EndSimulation.Enabled = false;
                    st_StartSimulation.Enabled = false;
                    st_manualFired.Enabled = false;
                    st_Reset.Enabled = false;
                }
                if (project != null)
                {
                    newToolStripMenuItem.Enabled = true;
                    closeProjectToolStripMenuItem.Enabled = true;
                }
                else
                {
                    newToolStripMenuItem.Enabled = false;
                    closeProjectToolStripMenuItem.Enabled = false;
                }
            }
            
        }
        
        /// <summary>
        /// Rebuilds the three context menus from the current selection and clipboard. The old menus
        /// are disposed first, and the method runs on each checkMenuStatus call. Nothing is added
        /// when no document is active or the active one is simulating.
        /// </summary>
        private void createpopupmenu()
        {
            popupmenuDOC.Dispose();
            popupmenuGROUP.Dispose();
            popupmenuNODE.Dispose();
            cDesignerOSM doc = ActiveDocument;
            bool simulationenabled = false;
            if (doc != null)
            {
                simulationenabled = doc.Document.SimulationIsActive;
            }
            else
            {
                simulationenabled = false;
            }
            
            if ((doc != null) & (simulationenabled == false))
            {                              
                MenuItem menuitem = new MenuItem();   
                menuitem.Text = "Properties";                                
                menuitem.MenuItems.Add("Edit signal association", new System.EventHandler(contextmenu_edit_signali_node_event));            
                menuitem.MenuItems.Add("Edit condition", new System.EventHandler(contextmenu_edit_condition_node_event));


                // Node menu contents follow the selected element's flags. CopyPasteable gives Copy
                // and Cut, plus Paste when the clipboard is non-empty. Delete is always added.
                // Un/mark needs both Markeable and FirstlyMarkeable. Properties needs
                // Propertiable, and Code editor additionally needs Scriptable.
                if (doc.Document.SelectedElement != null)
                {
                    if (doc.Document.SelectedElement.Markeable)
                    {
                        menuitem.MenuItems.Add("Mark node", new System.EventHandler(contextmenu_mark_node_event));
                    }
                    if (doc.Document.SelectedElement.CopyPasteable)
                    {
                        popupmenuNODE.MenuItems.Add(new MenuItem("Copy\t(Ctrl + C)", new System.EventHandler(contextmenu_copy_event)));
                        popupmenuNODE.MenuItems.Add(new MenuItem("Cut\t(Ctrl + X)", new System.EventHandler(contextmenu_cut_event)));
                        if (clipboard.Count != 0)
                        {
                            popupmenuNODE.MenuItems.Add(new MenuItem("Paste\t(Ctrl + V)", new System.EventHandler(contextmenu_paste_event)));
                        }
                    }
                    popupmenuNODE.MenuItems.Add(new MenuItem("Delete\t(SUPR)", new System.EventHandler(contextmenu_delete_event)));

                    if (doc.Document.SelectedElement.Markeable)
                    {
                        if (doc.Document.SelectedElement.FirstlyMarkeable)
                        {
                            popupmenuNODE.MenuItems.Add(new MenuItem("-"));
                            popupmenuNODE.MenuItems.Add(new MenuItem("Un/mark selection", new System.EventHandler(contextmenu_mark_event)));
                        }
                    }

                    popupmenuNODE.MenuItems.Add(new MenuItem("-"));                    
                    if (doc.Document.SelectedElement.Propertiable)
                    {
                        popupmenuNODE.MenuItems.Add(new MenuItem("Properties", new System.EventHandler(contextmenu_element_properties_event)));
                        if (doc.Document.SelectedElement.Scriptable)
                        {
                           popupmenuNODE.MenuItems.Add(new MenuItem("Code editor", new System.EventHandler(contextmenu_element_command_event)));
                        }
                    }
                }

                MenuItem menupopupsim = new MenuItem();
                menupopupsim.Text = "Simulation";
                menupopupsim.MenuItems.Add("Create SIM group");
                                                
                // The group menu has a fixed list, apart from Paste, which appears only with
                // clipboard contents.
                popupmenuGROUP.MenuItems.Add(new MenuItem("Copy\t(Ctrl + C)", new System.EventHandler(contextmenu_copy_event)));
                popupmenuGROUP.MenuItems.Add(new MenuItem("Cut\t(Ctrl + X)", new System.EventHandler(contextmenu_cut_event)));
                if (clipboard.Count != 0)
                {
                    popupmenuGROUP.MenuItems.Add(new MenuItem("Paste\t(Ctrl + V)", new System.EventHandler(contextmenu_paste_event)));
                }
                popupmenuGROUP.MenuItems.Add(new MenuItem("Delete\t(SUPR)", new System.EventHandler(contextmenu_delete_event)));
                popupmenuGROUP.MenuItems.Add(new MenuItem("-"));
                popupmenuGROUP.MenuItems.Add(new MenuItem("Un/mark selection", new System.EventHandler(contextmenu_mark_event)));
                popupmenuGROUP.MenuItems.Add(new MenuItem("-"));
                popupmenuGROUP.MenuItems.Add(new MenuItem("Link to node", new System.EventHandler(contextmenu_link_to_element)));
                popupmenuGROUP.MenuItems.Add(new MenuItem("Link from node", new System.EventHandler(contextmenu_link_from_element)));
                popupmenuGROUP.MenuItems.Add(new MenuItem("-"));
                popupmenuGROUP.MenuItems.Add(new MenuItem("Group properties", new System.EventHandler(contextmenu_element_properties_event)));

                
                 
                //Add objects menu
                MenuItem menuAddObject = new MenuItem();
                menuAddObject.Text = "Add objects...";

                MenuItem menuDinamicalObject = new MenuItem();
                menuDinamicalObject.Text = "Flow control";
                MenuItem menuInteractivesObject = new MenuItem();
                menuInteractivesObject.Text = "Interactive";
                MenuItem menuActuatorsObject = new MenuItem();
                menuActuatorsObject.Text = "Actuators";
                MenuItem menuMonitorsObject = new MenuItem();
                menuMonitorsObject.Text = "Monitors";
                MenuItem menuOPCObject = new MenuItem();
                menuOPCObject.Text = "OPC";
                MenuItem menuNotationObject = new MenuItem();
                menuNotationObject.Text = "Notation";

                // Builds the Add objects submenus from the element types' menu names split on '_':
                // text_group or text_group_sub. Group "fl" is flow control, "in" is interactive
                // (sub "ac" for actuators, anything else for monitors), "opc" and "no" for
                // notation. Other groups are skipped.
                foreach (ElementTypeOSM t in Enum.GetValues(typeof(ElementTypeOSM)))
                {
                    // A name with two parts such as "Timer_fl" yields text "Timer" in Flow
                    // control, and a three-part "Button_in_ac" goes to Actuators. A menu name with
                    // no '_' at all makes temp[1] throw IndexOutOfRangeException.
                    string[] temp = t.MenuName().Split('_');
                    string text = string.Empty;
                    string group = string.Empty;
                    string sub = string.Empty;
                    // GetUpperBound(0) > 1 means at least three parts.
                    if (temp.GetUpperBound(0) > 1)
                    {
                        text = temp[0];
                        group = temp[1];
                        sub = temp[2];
                    }
                    else
                    {
                        text = temp[0];
                        group = temp[1];                        
                    }

                    switch (group)
                    {
                        case "fl":
                            menuDinamicalObject.MenuItems.Add(text, new System.EventHandler(contextmenu_add_object));
                            break;
                        case "in":
                            switch(sub)
                            {
                                case "ac":
                                    menuActuatorsObject.MenuItems.Add(text, new System.EventHandler(contextmenu_add_object));
                                    break;
                                default:
                                    menuMonitorsObject.MenuItems.Add(text, new System.EventHandler(contextmenu_add_object));
                                    break;
                            }
                            break;
                        case "opc":
                            menuOPCObject.MenuItems.Add(text, new System.EventHandler(contextmenu_add_object));
                            break;
                        case "no":
                            menuNotationObject.MenuItems.Add(text, new System.EventHandler(contextmenu_add_object));
                            break;
                    }
                }
                // Actuators and Monitors are nested under Interactive, which sits beside Flow
                // control, OPC and Notation under Add objects.
                menuAddObject.MenuItems.Add(menuDinamicalObject);
                menuAddObject.MenuItems.Add(menuInteractivesObject);
                menuAddObject.MenuItems.Add(menuOPCObject);
                menuAddObject.MenuItems.Add(menuNotationObject);
                menuInteractivesObject.MenuItems.Add(menuActuatorsObject);
                menuInteractivesObject.MenuItems.Add(menuMonitorsObject);
                popupmenuDOC.MenuItems.Add(menuAddObject);
                
                if (clipboard.Count != 0)
                {
                    popupmenuDOC.MenuItems.Add(new MenuItem("Paste\t(Ctrl + V)", new System.EventHandler(contextmenu_paste_event)));
                    popupmenuDOC.MenuItems.Add(new MenuItem("-"));
                }

                popupmenuDOC.MenuItems.Add(new MenuItem("Select all\t(Ctrl + E)", new System.EventHandler(contextmenu_selectall_event)));
                popupmenuDOC.MenuItems.Add(new MenuItem("-"));
                // Both mode entries share one handler, which tells them apart by whether the item
                // text contains "Hand".
                popupmenuDOC.MenuItems.Add(new MenuItem("Cursor mode", new System.EventHandler(contextmenu_handmode_event)));
                popupmenuDOC.MenuItems.Add(new MenuItem("Hand tool mode", new System.EventHandler(contextmenu_handmode_event)));
                popupmenuDOC.MenuItems.Add(new MenuItem("-"));                
                popupmenuDOC.MenuItems.Add(new MenuItem("Zoom all", new System.EventHandler(contextmenu_recoverzoom_event)));
                popupmenuDOC.MenuItems.Add(new MenuItem("-"));
                popupmenuDOC.MenuItems.Add(new MenuItem("Print document", new System.EventHandler(contextmenu_print_doc_event)));
                popupmenuDOC.MenuItems.Add(new MenuItem("-"));
                popupmenuDOC.MenuItems.Add(new MenuItem("Document properties", new System.EventHandler(contextmenu_doc_properties_event)));
            }
        }

        private void contextmenu_element_command_event(object sender, EventArgs e)
        {
            showcommandline();
        }

        /// <summary>
        /// Turns the hand-tool lock on for the "Hand tool mode" entry and off for "Cursor mode".
        /// Unlike toolStripHandTool_Click, it does not change the toolbar icon.
        /// </summary>
        private void contextmenu_handmode_event(object sender, EventArgs e)
        {            
            MenuItem m = (MenuItem)sender;
            bool result = m.Text.Contains("Hand");
            if (result == true)
            {
                ActiveDocument.Document.ControlKeyPressedLock = true;
            }else
            {
                ActiveDocument.Document.ControlKeyPressedLock = false;
            }            
        }
       
        /// <summary>
        /// Resets the zoom to 1, then runs the same reposition, center and redraw sequence the zoom
        /// buttons use.
        /// </summary>
        private void contextmenu_recoverzoom_event(object sender, EventArgs e)
        {
            ActiveDocument.Document.Zoom = 1.0f;
            ActiveDocument.UpdatePositionWindow();
            ActiveDocument.CenterWindow();
            ActiveDocument.Redraw();
        }
        
        private void contextmenu_fitpageonwindow_event(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Selects each element one by one and adds it to the group selection, then redraws. Edit
        /// &gt; Select All calls SelectAllElements on the model instead.
        /// </summary>
        private void contextmenu_selectall_event(object sender, EventArgs e)
        {
            foreach (cObjBaseOSM o in ActiveDocument.Document.Container)
            {
                o.Selected = true;
                ActiveDocument.Document.AddElementToGroupSelection(o);
            }
            ActiveDocument.Redraw();
        }

        /// <summary>
        /// Maps the clicked Add objects text back to an element type. Texts must match the first
        /// part of the enum's menu names, and unmatched texts do nothing. Both "SET" and "State"
        /// add a state element.
        /// </summary>
        private void contextmenu_add_object(object sender, EventArgs e)
        {
            MenuItem m = (MenuItem)sender;           
            switch (m.Text)
            {
                
                case "SET":
                    AddElement(ElementTypeOSM.state, false);
                    break;
                case "RESET":
                    AddElement(ElementTypeOSM.reset, false);
                    break;
                case "Array":
                    AddElement(ElementTypeOSM.array, false);
                    break;
                case "Button":
                    AddElement( ElementTypeOSM.button, false);
                    break;
                case "Condition":
                    AddElement( ElementTypeOSM.condition, false);
                    break;
                case "Counter":
                    AddElement( ElementTypeOSM.counter, false);
                    break;
                case "End":
                    AddElement( ElementTypeOSM.End, false);
                    break;
                case "Expression":
                    AddElement( ElementTypeOSM.var_equation, false);
                    break;
                case "Graphic":
                    AddElement( ElementTypeOSM.graphic, false);
                    break;
                case "Indicator":
                    AddElement( ElementTypeOSM.indicator, false);
                    break;
                case "State":
                    AddElement( ElementTypeOSM.state, false);
                    break;
                case "Stop":
                    AddElement( ElementTypeOSM.stop, false);
                    break;
                case "Text":
                    AddElement( ElementTypeOSM.text, false);
                    break;
                case "BitStatus":
                    AddElement( ElementTypeOSM.bitstatus, false);
                    break;
                case "Timer":
                    AddElement( ElementTypeOSM.timer, false);
                    break;
                case "Variable":
                    AddElement( ElementTypeOSM.variable, false);
                    break;
                case "OPCout":
                    AddElement(ElementTypeOSM.opc_out, false);
                    break;
                case "OPCin":
                    AddElement(ElementTypeOSM.opc_in, false);
                    break;
            }
        }
        
        private void contextmenu_mark_event(object sender, EventArgs e)
        {
            MarkSelectedElements();
        }
       
        /// <summary>
        /// Shows the property window for the selection, opening it if hidden, and always refreshes
        /// the grid.
        /// </summary>
        private void contextmenu_element_properties_event(object sender, EventArgs e)
        {
            cfg.ActiveWindow = ActiveDocument;            
            cfg.isDocumentProperty = false;
            if (frmPropertyWindow.Visible == false)
            {
                frmPropertyWindow.Show();
            }
            frmPropertyWindow.UpdateGridProperties();
        }
        
        private void contextmenu_link_to_element(object sender, EventArgs e)
        {
        }
       
        private void contextmenu_link_from_element(object sender, EventArgs e)
        {
        }
        
        private void contextmenu_mark_node_event(object sender, EventArgs e)
        {
        }
           
        private void contextmenu_edit_condition_node_event(object sender, EventArgs e)
        {
        }
       
        private void contextmenu_edit_signali_node_event(object sender, EventArgs e)
        {
        }
       
        private void contextmenu_simulation_doc_event(object sender, EventArgs e)
        {

        }
        
        private void contextmenu_delete_event(object sender, EventArgs e)
        {
            delete_function();
        }
       
        /// <summary>
        /// Requires an active document. Deletes its current selection without a redraw.
        /// </summary>
        private void delete_function()
        {
            cDesignerOSM doc = ActiveDocument;
            doc.Document.Delete();
        }
        
        /// <summary>
        /// The menu is placed at the screen cursor minus the form's outer Left and Top, which gives
        /// a point relative to the form.
        /// </summary>
        private void showpopupmenu(commandType type)
        {
            Point d = new Point(System.Windows.Forms.Cursor.Position.X - this.Left, System.Windows.Forms.Cursor.Position.Y - this.Top);
            switch (type)
            {
                case commandType.Connect:
                    popupmenuNODE.Show(this, d);
                    break;
                case commandType.Assign:
                    popupmenuGROUP.Show(this, d);
                    break;
                case commandType.Display:
                    popupmenuDOC.Show(this, d);
                    break;
            }
        }

        private void mainForm_MdiChildActivate(object sender, EventArgs e)
        {
            
        }

        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            TerminateAllDocuments();
        }
        
        /// <summary>
        /// The toolbar label button passes commandFromMenu true, as the menu entries do.
        /// </summary>
        private void st_AddText_Click(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.text, true);                        
        }
         
        private void contextmenu_doc_properties_event(object sender, EventArgs e)
        {
            showpropertymenu();
        }
      
        private void contextmenu_print_doc_event(object sender, EventArgs e)
        {
            printerMultipageMode = false;
            print();
        }

        private void contextmenu_paste_event(object sender, EventArgs e)
        {
            paste_function();
        }
        
        /// <summary>
        /// Same steps as Ctrl+V: paste the stored elements, then record the result in the undo
        /// buffer. Requires an active document.
        /// </summary>
        private void paste_function()
        {
            cDesignerOSM doc = ActiveDocument;
            doc.Document.PasteFromMem(clipboard, false);
            doc.Document.AddToUndoBuffer();
        }
        
        private void contextmenu_cut_event(object sender, EventArgs e)
        {
            cut_function();
        }
       
        /// <summary>
        /// Copy followed by delete and a redraw. Requires an active document.
        /// </summary>
        private void cut_function()
        {
            cDesignerOSM doc = ActiveDocument;
            clipboard = doc.Document.CopyToMem();
            doc.Document.Delete();
            doc.Redraw();
        }

        private void contextmenu_copy_event(object sender, EventArgs e)
        {
            copy_function();
        }

        /// <summary>
        /// Replaces the stored clipboard with the current selection of the active document.
        /// </summary>
        private void copy_function()
        {
            cDesignerOSM doc = ActiveDocument;
            clipboard = doc.Document.CopyToMem();
        }
        
        private void projectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            LoadProject();                        
        }
        
        /// <summary>
        /// Handler given to config.EventRecentMenu. It expects the project path in the item's Tag,
        /// while the items built in this form carry it in their Text.
        /// </summary>
        private void GetRecentMenu_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem objSender = (ToolStripMenuItem)sender;
            LoadSelectedProject((string)objSender.Tag);            
        }

        /// <summary>
        /// Opens a .prj file, reconnects OPC, then records the path in the recent list. A load
        /// error skips the recent-list update and is reported in a message box.
        /// </summary>
        private void LoadProject()
        {
            OpenFileDialog OFD = new OpenFileDialog();

            OFD.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            OFD.Filter = "OSM project file (*.prj)|*.prj|All files (*.*)|*.*";
            OFD.FilterIndex = 1;
            OFD.RestoreDirectory = true;

            if (OFD.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    LoadSelectedProject(OFD.FileName);
                    OPCReconnection();//Reconnect                      
                    SaveRecentFile(OFD.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read project file from disk. Original error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Connects the shared wrapper to the project's server name and address. It then gives
        /// every OPC in and out node the wrapper and marks it connected, before knowing whether the
        /// connection succeeded.
        /// </summary>
        private void OPCReconnection()
        {
            frmInfo.Title = "OPC server connection";
            frmInfo.MessageText = "Trying stablish connection with OPC server.";
            frmInfo.Show();
            opcwrap.Connect(project.OPCServerConnection, project.OPCServerConnectionIP);
            foreach (cDesignerOSM doc in MainProject.Container)
            {
                foreach (cObjBaseOSM element in doc.Document.Container)
                {
                    if (element.NodeType == ElementTypeOSM.opc_in | element.NodeType == ElementTypeOSM.opc_out)
                    {
                        element.ConnectedToOPCServer = true;
                        element.OPCWrapper = opcwrap;

                        // Each signal is assigned to itself. This has an effect only through the
                        // property setters, which now run with the wrapper just set.
                        element.OPCSignalToWrite = element.OPCSignalToWrite;

                        element.OPCSignalToRead = element.OPCSignalToRead;
                    }
                }
            }
            // Success is judged by a non-empty server name, and the OPC manager's indicator is set
            // to match.
            if (opcwrap.OPCServer.ServerName != "")
            {
                frmInfo.MessageText = "Connection stablished.";
                frmOPCManager.ActiveServerConnectionIndicator(true);
            }
            else
            {
                frmInfo.MessageText = "Connection failed.";
                frmOPCManager.ActiveServerConnectionIndicator(false);
            }
            // The info window is hidden right after the result text is set.
            frmInfo.Hide();
            
            
        }
        
        /// <summary>
        /// Disposes the current project and loads the new one, whose Path becomes the folder of
        /// FileName. Each listed document is read from that folder. For example, D:\plant\line.prj
        /// with file group_0.xml reads D:\plant\group_0.xml.
        /// </summary>
        private void LoadSelectedProject(string FileName)
        {
            string path = Path.GetDirectoryName(FileName);
            if(project !=null)
            {
                project.Dispose();
                project = null;
            }
            if (project == null)
            {
                project = new cProjectOSM();
                project = project.LoadFromFile(FileName);
                project.Path = path;
                // An empty project enables Project, Window and New so documents can be added to
                // it.
                if (project.FileContainer.Count == 0)
                {
                    tbProjectMenu.Enabled = true;
                    tbWindowMenu.Enabled = true;
                    newToolStripMenuItem.Enabled = true;
                }
                else
                {
                    foreach (string file in project.FileContainer)
                    {
                        cDesignerOSM designer = new cDesignerOSM();
                        cDocumentOSM temp = null;
                        designer.Enabled = false;
                        temp = designer.Document.LoadFromFile(path+"\\"+file);
                        if (temp != null)
                        {
                            temp.MyParentDesigner = designer;
                            temp.MainProject = project;
                            designer.Document = temp;
                            // Each loaded document joins project.Container and becomes active. The
                            // node and memory passes then run over all documents loaded so far, so
                            // with 3 files memory is rebuilt 3 times and the last pass covers them
                            // all.
                            AddGroupToProjectFromImport(designer);
                            designer.Enabled = true;
                            ActiveDocument = designer;
                            AssignMainProjectToNodes();
                            AssignMemoryNodesInProjectAfterLoadProject();
                        }else
                        {
                            MessageBox.Show("Fault loading project. Error in "+file);
                            CloseProjectAction();
                            break;
                        }
                    }
                }
            }
            else
            {
                project = project.LoadFromFile(FileName);
                if (project.FileContainer.Count == 0)
                {
                    tbProjectMenu.Enabled = true;
                    tbWindowMenu.Enabled = true;
                    newToolStripMenuItem.Enabled = true;
                }
                else
                {
                    foreach (cDesignerOSM designer in project.Container)
                    {
                        designer.Document = designer.Document.LoadFromFile(FileName);
                        designer.Document.MainProject = project;
                        designer.Document.MyParentDesigner = designer;
                        AddGroupToProjectFromImport(designer);
                        designer.Enabled = true;
                        ActiveDocument = designer;
                        AssignMainProjectToNodes();
                        AssignMemoryNodesInProjectAfterLoadProject();
                    }
                }
            }            
        }

        /// <summary>
        /// Resets every node of every document for a new run: parent document set, error mark
        /// cleared and InitializeSimulation called. The progress bar restarts per document; for 40
        /// elements its maximum is 40 and it ends at 40.
        /// </summary>
        private void AssignMemoryNodesInProject()
        {               
            statusInformation.Text = "Environment preparing";
            // Invalidate only schedules a repaint. With no message pumping during the loop, the
            // new text may appear only after the method returns.
            statusInformation.Invalidate();

            foreach (cDesignerOSM designer in project.Container)
            {
                statusProgressbar.Maximum = designer.Document.Container.Count;
                statusProgressbar.Value = 0;

                foreach (cObjBaseOSM o in designer.Document.Container)
                {
                    o.ParentDocument = designer;
                    o.MarkedAsError = false;
                    o.InitializeSimulation();

                    statusProgressbar.Value += 1;
                }
            }
            
        }


        /// <summary>
        /// Same pass as AssignMemoryNodesInProject, but project memory is emptied first and every
        /// element is given memory again through AssignMemoryToElement.
        /// </summary>
        private void AssignMemoryNodesInProjectAfterLoadProject()
        {
            project.Mem.Container.Clear();
            statusInformation.Text = "Memory preparing";
            statusInformation.Invalidate();

            foreach (cDesignerOSM designer in project.Container)
            {
                statusProgressbar.Maximum = designer.Document.Container.Count;
                statusProgressbar.Value = 0;

                foreach (cObjBaseOSM o in designer.Document.Container)
                {
                    project.AssignMemoryToElement(o, o.IsOPCNode, false);
                    o.ParentDocument = designer;
                    o.MarkedAsError = false;
                    o.InitializeSimulation();

                    statusProgressbar.Value += 1;
                }
            }
        }

        /// <summary>
        /// Only updates the status text and the progress bar range. Each document overwrites the
        /// maximum, so the last document's element count remains.
        /// </summary>
        private void RefreshPetriMode()
        {
            statusInformation.Text = "Petri preparing";
            statusInformation.Invalidate();
            foreach (cDesignerOSM designer in project.Container)
            {
                statusProgressbar.Maximum = designer.Document.Container.Count;
                statusProgressbar.Value = 0;
            }
        }

        /// <summary>
        /// Links every node to the current project and to its owning designer.
        /// </summary>
        private void AssignMainProjectToNodes()
        {
            foreach (cDesignerOSM designer in project.Container)
            {
                foreach (cObjBaseOSM o in designer.Document.Container)
                {
                    o.MainProject = project;
                    o.ParentDocument = designer;
                }
            }
        }

       

        /// <summary>
        /// Order matters: nodes are reset first, then the Petri pass runs, then the OPC wrapper is
        /// switched to project memory and both status labels are cleared.
        /// </summary>
        private void PreparationToPreviousSimulation()
        {
            AssignMemoryNodesInProject();
            RefreshPetriMode();
            opcwrap.MemShared = project.Mem;
            statusInformation.Text = "...";
            errorInformation.Text = "...";
        }

        private void st_StartSimulation_Click(object sender, EventArgs e)
        {
            StartSimulationInNormalMode();            
        }

        private void tbStartOnRealTime_Click(object sender, EventArgs e)
        {
            StartSimulationInRealTime();

        }

        /// <summary>
        /// Starts a run only when the simulator is idle. The window border is fixed for the run,
        /// the console gets a banner, and the simulator receives the project, the starting state
        /// and nodes, the time label, normal mode, and the project's timer interval. The OPC
        /// wrapper is switched to project memory before Execute.
        /// </summary>
        private void StartSimulationInNormalMode()
        {
            
            if (simulator.IsActive == false)
            {
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                frmDebugConsole.WriteDebugLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
                frmDebugConsole.WriteDebugLine("... Time/Date: " + DateTime.Now);
                frmDebugConsole.WriteDebugLine("... Start simulation [NORMAL EDIT MODE]");
                frmDebugConsole.WriteDebugLine("... ");
                frmDebugConsole.WriteDebugLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
                simulator.Project = MainProject;
                simulator.GetStatusBeforeSimulation();
                simulator.FirstNodesToBeginSimulation();
                simulator.TimeIndicator_ToolStripLabel = statusInformation;
                simulator.RealTimeMode = false;
                opcwrap.MemShared = project.Mem;
                statusInformation.Text = statusInformationMessage[2];
                simulator.TimeInterval = MainProject.MasterTimerInterval;
                simulator.Execute();
                st_StartSimulation.Enabled = false;
                st_PauseSimulation.Enabled = true;
                st_EndSimulation.Enabled = true;
            }
        }

        /// <summary>
        /// Same setup as normal mode but with RealTimeMode true. This path leaves the window border
        /// unchanged.
        /// </summary>
        private void StartSimulationInRealTime()
        {
            if (simulator.IsActive == false)
            {
                simulator.Project = MainProject;
                frmDebugConsole.WriteDebugLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
                frmDebugConsole.WriteDebugLine("... Time/Date: " + DateTime.Now);
                frmDebugConsole.WriteDebugLine("... Start simulation [REALTIME MODE]");
                frmDebugConsole.WriteDebugLine("... ");
                frmDebugConsole.WriteDebugLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
                simulator.GetStatusBeforeSimulation();
                simulator.FirstNodesToBeginSimulation();
                simulator.TimeIndicator_ToolStripLabel = statusInformation;
                simulator.RealTimeMode = true;
                opcwrap.MemShared = project.Mem;
                statusInformation.Text = statusInformationMessage[3];
                simulator.TimeInterval = MainProject.MasterTimerInterval;
                simulator.Execute();
                st_StartSimulation.Enabled = false;
                st_PauseSimulation.Enabled = true;
                st_EndSimulation.Enabled = true;

            }
        }

        /// <summary>
        /// Stops the simulator, resets the status fields, re-enables the editing controls and the
        /// Start button, and restores a resizable border.
        /// </summary>
        private void StopAction()
        {
            simulator.Stop();
            EnvironmentAfterStopSimulation();
            EnableMenuOnSimulation(true);
            
            st_StartSimulation.Enabled = true;
            st_PauseSimulation.Enabled = false;
            st_EndSimulation.Enabled = false;
            this.FormBorderStyle = FormBorderStyle.Sizable;
        }

        /// <summary>
        /// Switches the save, add-object, label and undo controls together.
        /// </summary>
        void EnableMenuOnSimulation(bool enabled)
        {
            saveAllToolStripMenuItem.Enabled = enabled;
            saveFileAsToolStripMenuItem.Enabled = enabled;
            saveToolStripMenuItem.Enabled = enabled;
            tbSave.Enabled = enabled;
            tbSaveAll.Enabled = enabled;
            st_ObjectMenu.Enabled = enabled;
            st_AddText.Enabled = enabled;
            tbUndo.Enabled = enabled;
        }

        /// <summary>
        /// Clearing statusbeforewasred makes the next manual step capture a fresh starting state.
        /// </summary>
        private void st_EndSimulation_Click(object sender, EventArgs e)
        {
            StopAction();
            statusbeforewasred = false;
        }

        private void st_PauseSimulation_Click(object sender, EventArgs e)
        {
            PauseSimulation();
        }

        private void EnvironmentAfterStopSimulation()
        {
            errorInformation.Text = "";
            timesimulation = 0;
            statusInformation.Text = statusInformationMessage[4];
            subStatusInformation.Text = "";
            simulationInPause = false;
            simulationRunning = false;
            simulationError = false;

        }

        /// <summary>
        /// Start stays disabled while paused, and only End (through StopAction) enables it again.
        /// Whether a second press of Pause resumes is up to simulator.Pause.
        /// </summary>
        private void PauseSimulation()
        {
            simulator.Pause();
            st_StartSimulation.Enabled = false;
            st_PauseSimulation.Enabled = true;
            st_EndSimulation.Enabled = true;
        }

        /*Old execution timer with logic*/
        private void run_timer(cDesignerOSM doc)
        {
            bool lasterror = false;
            bool hasmarkedelements = false;
            if (doc != null)
            {
                doc.Document.InitialNodesForSimulation.Clear();                
                foreach (cObjBaseOSM o in doc.Document.Container)
                {                 
                    o.InitializeSimulation();

                    o.PreparedToBeExecuted = false;
                    if (o.Marked == true | o.Indicable == true)
                    {
                        if (o.FirstlyMarkeable == true | o.Indicable == true)
                        {
                            doc.Document.InitialNodesForSimulation.Add(o);
                            hasmarkedelements = true;
                        }
                        else
                        {
                            lasterror = true;
                        }
                    }                    
                }

                if (hasmarkedelements)
                {
                    if (lasterror == false)
                    {
                        doc.Document.SimulationIsActive = true;
                        simulator.TimeInterval = project.MasterTimerInterval;
                        simulator.Execute();
                                                                                            
                    }
                    else
                    {
                        statusInformation.Text = statusInformationMessage[5];
                    }
                }
                else
                {
                    statusInformation.Text = statusInformationMessage[6];
                }
            }
        }

        /// <summary>
        /// True when any outgoing arrow of node is a go-and-back arrow (either direction flag)
        /// whose start is trID. doc.Find must return an element for every listed arrow id.
        /// </summary>
        private bool IsGoAndBackArrow(int trID, cObjBaseOSM node, cDocumentOSM doc)
        {
            bool result = false;
            /*Check for arrows from tr*/
            foreach (int arrow in node.GetArrowsFromIt)
            {
                cObjBaseOSM a = doc.Find(arrow);
                if (a.NodeType == ElementTypeOSM.generic_arrow)
                {
                    cArrowOSM arw = (cArrowOSM)a;
                    if (arw.GoAndBackArrowReverse | arw.GoAndBackArrow)
                    {
                        if (arw.NodeStart == trID)
                        {
                            result = true;
                        }
                    }
                }
            }     
            return result;
        }

        protected void executeSimulationPetriMode(cDesignerOSM doc)
        {

         }


        /// <summary>
        /// Formats a millisecond count into a right-aligned field of width 10 plus a space. Values
        /// above 9999 are shown in seconds: 12345 gives " [12.345s] ", while 250 gives "   [250ms]
        /// ". The decimal separator follows the current culture.
        /// </summary>
        private string MakeTimeSpan(double time)
        {
            string timespan = string.Empty;
            if (time > 9999)
            {
                time = time / 1000;
                timespan = "[" + time.ToString() + "s]";
            }
            else
                if (time > 999999)
                {
                    time = time / 1000000;
                    timespan = "[" + time.ToString() + "M]";
                }
                else
                {
                    timespan = "[" + time.ToString() + "ms]";
                }
            return string.Format("{0,10}", timespan) + " ";
        }

        private void txtTimeInterval_Click(object sender, EventArgs e)
        {

        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
      
        /// <summary>
        /// Replaces the project reference with an empty one that has a fresh document list, then
        /// shows the new-project window.
        /// </summary>
        private void CreateNewProject()
        {
            project = new cProjectOSM();
            project.Container = new List<cDesignerOSM>();            
            frmNewProject.Show();
        }

        /// <summary>
        /// Rebuilds the explorer tree if the window is visible, otherwise shows it.
        /// </summary>
        private void projectExplorerWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (frmProjectExplorer.Visible)
            {
                frmProjectExplorer.CreateProjectTree();
            }
            else
            {
                frmProjectExplorer.Show();
            }
        }

        private void addDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddDocumentToProject();
        }

        private void toolStripMenuImport_Click(object sender, EventArgs e)
        {

            LoadDialog(true);
        }

        /// <summary>
        /// Only hides the document window. It stays in project.Container, so it is still saved and
        /// printed with the project. Any error, such as no active document, is swallowed.
        /// </summary>
        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ActiveDocument.Hide();
            }
            catch
            {            
            }
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printerMultipageMode = false;
            print();
        }

        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            configurePrinter();
        }

        /// <summary>
        /// Sets multipage mode and prints every project document.
        /// </summary>
        private void printAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printerMultipageMode = true;
            printAll();
        }
       
        private void st_AddObjectState_Click(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.state, true);
        }
       
        private void newProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateNewProject();
        }

        public void UpdateExplorerWindow()
        {
            if (frmProjectExplorer.Visible)
            {
                frmProjectExplorer.UpdateProjectTree();
            }
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// The setter runs OnActiveDocumentChange on every assignment, even when the value is
        /// unchanged or null.
        /// </summary>
        public cDesignerOSM ActiveDocument
        {
            get { return activedocument; }
            set
            {
                activedocument = value;
                OnActiveDocumentChange();
            }
        }

        public OPCSM.Global.prgVars GlobalVariables
        {
            get { return cfg; }
        }

        public cProjectOSM MainProject
        {
            get
            {
                return project;
            }
            set
            {
                project = value;
            }
        }

        /// <summary>
        /// Raises activedocumentChange, then refreshes from the new document. With a document, the
        /// grid updates, it is redrawn and the Save-as caption names its file, for example "Save
        /// group_2.xml as...". With null, the caption resets. checkMenuStatus runs at the end, and
        /// twice for null.
        /// </summary>
        protected virtual void OnActiveDocumentChange()
        {
            if (activedocumentChange != null)
            {
                activedocumentChange(this, EventArgs.Empty);
            }
            if (activedocument != null)
            {           
                UpdateAfterFocusChange();
                ActiveDocument.Redraw();
                saveFileAsToolStripMenuItem.Text = "Save "+ActiveDocument.Document.DocumentFile+" as...";
                saveFileAsToolStripMenuItem.Enabled = true;
            }
            else
            {
                saveFileAsToolStripMenuItem.Text = "Save file as...";
                checkMenuStatus();
            }
            checkMenuStatus();            
        }

        /// <summary>
        /// Lets other code read or preset the exit flag that TerminateAllDocuments checks.
        /// </summary>
        public bool ExitAppCommand
        {
            get
            {
                return exitappcommand;                
            }
            set
            {
                exitappcommand = value;
            }
        }

        private void CloseProjectAction()
        {
            try
            {
                if (project != null)
                {
                    project.Dispose();
                    project = null;
                    indexGroup = 0;
                    // A single file opened outside the project stays open and may stay active.
                    if (ActiveDocument != null && ActiveDocument.IsDisposed)
                        ActiveDocument = null;
                }
            }
            catch
            {
            }
        }
        #endregion
        #region OPC functions
        /// <summary>
        /// Lists the OPC servers on the local machine and calls Connect once for each, in list
        /// order.
        /// </summary>
        private void OPCServerList()
        {
            OPCAutomation.OPCServer objServer;
            Array objServerList;

            objServer = new OPCAutomation.OPCServer();
            objServerList = objServer.GetOPCServers("127.0.0.1");
            

            foreach (var item in objServerList)
            {
                opcwrap.Connect(item.ToString(), "127.0.0.1");
            }
        }
        
        /// <summary>
        /// Data-change callback in the OPC automation form. The arrays are indexed from 1, so the
        /// loop runs from 1 to NumItems.
        /// </summary>
        public void OnDataChange(int TransactionID, int NumItems, ref Array ClientHandles, ref Array ItemValues, ref Array Qualities, ref Array TimeStamps)
        {
            for (int i = 1; i <= NumItems; i++)
            {
                if (System.Convert.ToInt32(ClientHandles.GetValue(i)) == 1)
                {

                }
            }
        }
        #endregion
        
        #region Build/load/save of nodes

        
        /// <summary>
        /// Adds an element of type t to the active document. Each case then reads LastElementAdded
        /// and gives it project memory, except text, which gets none. OPC in and out nodes also get
        /// the shared wrapper and a connection flag. Requires an open project; generic_arrow adds
        /// nothing.
        /// </summary>
        public void AddElement(ElementTypeOSM t, bool commandFromMenu)
        { 
            cDesignerOSM designer = ActiveDocument;        
            switch (t)
            {
                case ElementTypeOSM.generic_arrow:
                    break;                
               case ElementTypeOSM.array:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.array, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                        
                    }
                    break;
                case ElementTypeOSM.End:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.End, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.state:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.state, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.reset:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.reset, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.stop:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.stop, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.bitstatus:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.bitstatus, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.text:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.text, commandFromMenu);

                    }
                    break;
                case ElementTypeOSM.counter:                    
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.counter, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.timer:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.timer, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.var_equation:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.var_equation, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.condition:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.condition, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.button:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.button, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.indicator:                    
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.indicator, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.graphic:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.graphic, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
                case ElementTypeOSM.opc_out:
                    if (designer != null)
                    {   
                        designer.AddElement(ElementTypeOSM.opc_out, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                        tr.OPCWrapper = opcwrap;
                        // A server state of 1 counts as connected. A node is disabled when the
                        // server name is null.
                        if (opcwrap.OPCServer.ServerState == 1)
                            {
                                tr.ConnectedToOPCServer = true;
                            }
                            else
                            {
                                tr.ConnectedToOPCServer = false;
                            }
                        if (opcwrap.OPCServer.ServerName == null)
                            {
                            tr.Enable = false;
                            }
                    }
                    else
                    {
                        // Shown when there is no active document to hold the OPC out node.
                        errorInformation.Text = "OPC Server is not connected";
                    }
                                
                    break;
                case ElementTypeOSM.opc_in:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.opc_in, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                        tr.OPCWrapper = opcwrap;
                        if (opcwrap.OPCServer.ServerState == 1)
                        {
                            tr.ConnectedToOPCServer = true;
                        }
                        else
                        {
                            tr.ConnectedToOPCServer = false;
                        }
                        if (opcwrap.OPCServer.ServerName == null)
                        {
                            tr.Enable = false;
                        }
                    }
                    break;
                case ElementTypeOSM.variable:
                    if (designer != null)
                    {
                        designer.AddElement(ElementTypeOSM.variable, commandFromMenu);
                        cObjBaseOSM tr = designer.Document.LastElementAdded;
                        MainProject.AssignMemoryToElement(tr, tr.IsOPCNode, false);
                    }
                    break;
            }
            // After the switch, the document is redrawn and its new state is stored in the undo
            // buffer.
            activedocument.Redraw();
            designer.Document.AddToUndoBuffer();
        }


        /// <summary>
        /// Toggles the Marked flag on the group selection if it is non-empty, otherwise on the
        /// single selected element. Square figures are skipped. For example, a group of three with
        /// one square figure toggles two elements.
        /// </summary>
        private void MarkSelectedElements()
        {
            if (ActiveDocument.Document.GroupSelected.Count != 0)
            {
                foreach (cObjBaseOSM o in ActiveDocument.Document.GroupSelected)
                {
                    if (o.IsSquareFigure == false)
                    {
                        o.Marked = !o.Marked;
                    }
                }
            }
            else
            {
                if (ActiveDocument.Document.SelectedElement != null)
                {
                    if (ActiveDocument.Document.SelectedElement.IsSquareFigure == false)
                    {
                        ActiveDocument.Document.SelectedElement.Marked = !ActiveDocument.Document.SelectedElement.Marked;
                    }
                }
            }
            
        }

        #endregion
        private void st_AddObjectBitStatus_Click(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.bitstatus, true);
        }
        
        private void st_AddObjectLabel_Click(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.text, true);
        }

        private void propertyWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showpropertymenu();
        }
        /// <summary>
        /// isDocumentProperty is true only with no selection and no pending project view. A
        /// selected arrow never opens the grid. For example, after Project &gt; Properties with
        /// nothing selected, isDocumentProperty is false and the window shows the project. Requires
        /// an active document.
        /// </summary>
        private void showpropertymenu()
        {
            cfg.ActiveWindow = ActiveDocument;
            cfg.isDocumentProperty = ActiveDocument.Document.SelectedElement == null & !cfg.isProjectProperty;
            if (ActiveDocument.Document.SelectedElement != null)
            {
                if (ActiveDocument.Document.SelectedElement.NodeType != ElementTypeOSM.generic_arrow)
                {
                    if (frmPropertyWindow.Visible == false)
                    {
                        frmPropertyWindow.Show();
                    }
                    frmPropertyWindow.UpdateGridProperties();                    
                }
            }
            else
            {
                if (frmPropertyWindow.Visible == false)
                {
                    frmPropertyWindow.Show();
                }
                frmPropertyWindow.UpdateGridProperties();
            }
        }

        /// <summary>
        /// Opens the code editor only for a selected Scriptable element. A non-scriptable selection
        /// does nothing, and no selection shows message 1.
        /// </summary>
        private void showcommandline()
        {
            if (ActiveDocument.Document.SelectedElement != null)
            {
                if (ActiveDocument.Document.SelectedElement.Scriptable)
                {
                    statusInformation.Text = statusInformationMessage[0];
                    frmCommandLine.Show();
                    if (frmCommandLine.Visible == true)
                    {
                        frmCommandLine.UpdateCommandWindow();
                    }
                }
            }
            else
            {
                statusInformation.Text = statusInformationMessage[1];
            }

        }

        private cMemory MemOPCVar
        {
            get
            {
                return memOPCVar;
            }
            set
            {
                memOPCVar = value;
            }
        }

        private cMemory MemVar
        {
            get
            {
                return memVar;
            }
            set
            {
                memVar = value;
            }
        }

        /// <summary>
        /// The first step captures the starting state, seeds the start nodes and leaves only End
        /// enabled; later steps just call ExecuteStep. The remaining time is then shown in
        /// hh:mm:ss.fff, so 83456 ms reads "00:01:23.456", replacing message 2.
        /// </summary>
        private void st_manualFired_Click(object sender, EventArgs e)
        {
            statusInformation.Text = statusInformationMessage[7];
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
           
            simulator.Project = MainProject;
            if (statusbeforewasred == false)
            {
                frmDebugConsole.WriteDebugLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
                frmDebugConsole.WriteDebugLine("... Time/Date: " + DateTime.Now);
                frmDebugConsole.WriteDebugLine("... Start simulation [STEP MODE]");
                frmDebugConsole.WriteDebugLine("... ");
                frmDebugConsole.WriteDebugLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
                simulator.GetStatusBeforeSimulation();
                statusbeforewasred = true;
                st_StartSimulation.Enabled = false;
                st_PauseSimulation.Enabled = false;
                st_EndSimulation.Enabled = true;
                simulator.FirstNodesToBeginSimulation();
            }
            simulator.RealTimeMode = false;
            opcwrap.MemShared = project.Mem;
            statusInformation.Text = statusInformationMessage[2];
            simulator.ExecuteStep();

            TimeSpan time = TimeSpan.FromMilliseconds(simulator.TimeRemaining);
            statusInformation.Text = "Time execution: " +  time.ToString(@"hh\:mm\:ss\.fff");
        }
        #region Debugger windows

        private void debugWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (frmDebugConsole.Visible)
            {
            }
            else
            {
                frmDebugConsole.Show();
            }
            
        }

        #endregion
        /// <summary>
        /// Clears the mark on every element of the active document, then redraws.
        /// </summary>
        private void st_Reset_Click(object sender, EventArgs e)
        {
            foreach (cObjBaseOSM item in activedocument.Document.Container)
            {
                item.Marked = false;
            }
            activedocument.Redraw();
        }

        /// <summary>
        /// Toggles the menu check and the simulator's debug mode. Turning it off also stops the
        /// console refresh.
        /// </summary>
        private void debugModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debugModeToolStripMenuItem.Checked = !debugModeToolStripMenuItem.Checked;
            if (debugModeToolStripMenuItem.Checked)
            {
                simulator.DebugMode = true;
            }
            else
            {
                simulator.DebugMode = false;
                frmDebugConsole.StopRefreshConsole();
            }
        }

        #region ErrorWindow
        private void errorListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmErrorWindow.Visible)
                {
                }
                else
                {
                    frmErrorWindow.Show();
                }
            }
            catch
            {
            }
        }
        #endregion
        #region OPCServerWindow
        /// <summary>
        /// Shows the OPC manager, then sets every OPC node's connected flag from the server state,
        /// where 1 means connected. Any exception, such as no open project, is swallowed.
        /// </summary>
        private void oPCManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmOPCManager.Visible)
                {
                }
                else
                {
                   frmOPCManager.Show();
                }
                if (opcwrap.OPCServer.ServerState == 1)
                {
                    connectOPCElements(true);
                }
                else
                {
                    connectOPCElements(false);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Requires an open project. Sets the connected flag on every OPC in and out node of every
        /// document.
        /// </summary>
        private void connectOPCElements(bool mode)
        {
            foreach (cDesignerOSM doc in project.Container)
            {
                foreach (cObjBaseOSM element in doc.Document.Container)
                {
                    if (element.NodeType == ElementTypeOSM.opc_out | element.NodeType == ElementTypeOSM.opc_in)
                    {
                        element.ConnectedToOPCServer = mode;

                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Same steps as File &gt; Save All, using the toolbar button to block a second click.
        /// </summary>
        private void tbSaveAll_Click(object sender, EventArgs e)
        {
            tbSaveAll.Enabled = false;
            SaveProjectComplete(false);
            tbSaveAll.Enabled = true;
            statusInformation.Text = statusInformationMessage[9];
        }

        private void toolStripZoomUp_Click(object sender, EventArgs e)
        {
            zoomUp();
        }

        private void toolStripZoomDown_Click(object sender, EventArgs e)
        {
            zoomDown();
        }

        /// <summary>
        /// Zooms in by 0.2 up to a cap of 4. For example, 3.9 becomes 4.1, which is clamped to 4.0.
        /// The window is then repositioned, centered and redrawn.
        /// </summary>
        private void zoomUp()
        {
            float zoom = ActiveDocument.Document.Zoom;
            zoom += 0.2f;
            if (zoom > 4)
            {
                zoom = 4.0f;
            }
            ActiveDocument.Document.Zoom = zoom;
            ActiveDocument.UpdatePositionWindow();
            ActiveDocument.CenterWindow();
            ActiveDocument.Redraw();
        }

        /// <summary>
        /// Zooms out by 0.2 with a floor of 0.2. For example, 0.3 becomes about 0.1, which is
        /// raised to 0.2. The &lt;= comparison also catches float results just below 0.2.
        /// </summary>
        private void zoomDown()
        {
            float zoom = ActiveDocument.Document.Zoom;
            zoom -= 0.2f;
            if (zoom <= 0.2f)
            {
                zoom = 0.2f;
            }
            ActiveDocument.Document.Zoom = zoom;
            ActiveDocument.UpdatePositionWindow();
            ActiveDocument.CenterWindow();
            ActiveDocument.Redraw();
        }

        /// <summary>
        /// Toggles the hand-tool lock. While it is on, the button shows the cursor icon and the
        /// "Cursor mode" tooltip, naming the mode the next click returns to.
        /// </summary>
        private void toolStripHandTool_Click(object sender, EventArgs e)
        {
            ActiveDocument.Document.ControlKeyPressedLock = !ActiveDocument.Document.ControlKeyPressedLock;
            if (ActiveDocument.Document.ControlKeyPressedLock == true)
            {
                toolStripHandTool.Image = global::OPCSM.Properties.Resources.cursor_arrow_icon_16;
                toolStripHandTool.ToolTipText = "Cursor mode";

            }
            else
            {
                toolStripHandTool.Image = global::OPCSM.Properties.Resources.hand_2_icon_16;
                toolStripHandTool.ToolTipText = "Hand tool mode";
            }
        }

        /// <summary>
        /// With isProjectProperty set, showpropertymenu leaves isDocumentProperty false when
        /// nothing is selected, so the grid shows the project.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MainProject.opclistwasfilled = false;  // To get the new OPC list.
            GlobalVariables.isDocumentProperty = false;
            GlobalVariables.isProjectProperty = true;
            showpropertymenu();
        }

        private void scriptEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showcommandline();
        }

        /// <summary>
        /// Adds an OPC out node and remembers its type for the Objects split button. The other add
        /// handlers below follow the same pattern.
        /// </summary>
        private void oPCOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.opc_out, true);
            lastobjectinserted = ElementTypeOSM.opc_out;
        }

        private void oPCInToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.opc_in, true);
            lastobjectinserted = ElementTypeOSM.opc_in;
        }

        private void st_AddObjectLabel_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.text, true);
            lastobjectinserted = ElementTypeOSM.text;
        }

        private void st_AddObjectState_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.state, true);
            lastobjectinserted = ElementTypeOSM.state;
        }

        private void indicatorToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.indicator, true);
            lastobjectinserted = ElementTypeOSM.indicator;
        }

        private void buttonToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.button, true);
            lastobjectinserted = ElementTypeOSM.button;
        }

        private void st_AddObjectEquation_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.var_equation, true);
            lastobjectinserted = ElementTypeOSM.var_equation;
        }

        private void st_AddObjectBitStatus_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.bitstatus, true);
            lastobjectinserted = ElementTypeOSM.bitstatus;
        }

        private void st_AddObjectCounter_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.counter, true);
            lastobjectinserted = ElementTypeOSM.counter;
        }

        private void st_AddObjectTimer_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.timer, true);
            lastobjectinserted = ElementTypeOSM.timer;
        }

        private void conditionalToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.condition, true);
            lastobjectinserted = ElementTypeOSM.condition;
        }

        private void st_AddObjectStop_Click(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.stop, true);
            lastobjectinserted = ElementTypeOSM.stop;
        }

        private void variableToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.variable, true);
            lastobjectinserted = ElementTypeOSM.variable;
        }

        /// <summary>
        /// Adds the type last picked from the Objects drop-down again. Nothing happens before a
        /// type has been picked.
        /// </summary>
        private void st_ObjectMenu_ButtonClick(object sender, EventArgs e)
        {
            switch (lastobjectinserted)
            {
                case ElementTypeOSM.generic_element:
                    break;
                default:
                    AddElement(lastobjectinserted, true);
                    break;
            }
        }  

        private void assignToolStripMenuItem_Click(object sender, EventArgs e)
        { 
        }

        private void convertFromToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The backup is written under the old file name before the dialog renames the document.
        /// After Save As, the whole project is saved so its file list contains the new name.
        /// </summary>
        private void saveFileAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFileAsToolStripMenuItem.Enabled = false;
            BackupFile(ActiveDocument);
            SaveDocument(true, ActiveDocument);
            SaveProjectComplete(false);
            saveFileAsToolStripMenuItem.Enabled = true;
            statusInformation.Text = statusInformationMessage[8];
        }

        private void tbFileMenu_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds an End node and remembers the type for the split button.
        /// </summary>
        private void endToolStripMenuItem_Click(object sender, EventArgs e)
        {          
            AddElement(ElementTypeOSM.End, true);        
            lastobjectinserted = ElementTypeOSM.End;
        }

        private void graphicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.graphic, true);
            lastobjectinserted = ElementTypeOSM.graphic;
        }

        /// <summary>
        /// Import reads a document file from disk into the open project.
        /// </summary>
        private void importDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoadDialog(true);
        }

        /// <summary>
        /// Hides the active document, as closeToolStripMenuItem_Click does. It stays part of the
        /// project, and errors are swallowed.
        /// </summary>
        private void closeDocumentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ActiveDocument.Hide();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the project, then refreshes the menus so editing is disabled.
        /// </summary>
        private void closeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CloseProjectAction();
            checkMenuStatus();
        }

        /// <summary>
        /// Shows the same name and version text as the window title.
        /// </summary>
        private void tbAboutProgram_Click(object sender, EventArgs e)
        {
            frmAboutMe.version = cfg.nameOfProgram + " " + this.ProductVersion;
            frmAboutMe.Show();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cut_function();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            delete_function();
        }

        /// <summary>
        /// Selects every element through the document model's own method.
        /// </summary>
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActiveDocument.Document.SelectAllElements();
        }

        private void startSimulationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StartSimulationInNormalMode();
        }

        /// <summary>
        /// While a simulation runs, every resize switches the simulator's run timer on again.
        /// </summary>
        private void mainForm_Resize(object sender, EventArgs e)
        {
            if (simulator.IsActive == true)
            {
                simulator.RunTimerEnabled = true;
            }
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddElement(ElementTypeOSM.reset, true);
            lastobjectinserted = ElementTypeOSM.reset;
        }

        /// <summary>
        /// The variable list is filled only when the viewer is opened. A viewer that is already
        /// shown is left unchanged.
        /// </summary>
        private void variableViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (frmVarViewer.Visible)
            {
               
            }
            else
            {
                frmVarViewer.Show();
                frmVarViewer.UpdateVarList();
            }
        }

        /// <summary>
        /// Shows the static toolbox window, as F6 does in OnKeyDown.
        /// </summary>
        private void toolboxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmToolBox.Show();
        }
       

    }
}
