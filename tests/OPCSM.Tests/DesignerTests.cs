/*
 * Drives the state-machine designer through the main form's own key, mouse, menu and toolbar
 * handlers, reached by name through the Ui helper, and then checks the active document's elements,
 * selection, marks, zoom and windows. Each UI test runs inside Fresh, which builds a throwaway
 * project with one document and closes it afterwards, so the tests share the single main form but
 * not its contents. The static shortcuts re-read the active document on every access, so they
 * follow whichever document the form makes current. The last two tests work on a bare document
 * without the form to check connecting, deleting, pasting and the file round trip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OPCSM_Main;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;
using Xunit;
using T = Selrerex.OPCStateMatic.Elements.ElementTypeOSM;

namespace OPCSM.Tests;

public class DesignerTests
{
    static mainForm M => mainForm.Instance;
    static cDocumentOSM Doc => M.ActiveDocument.Document;
    /// <summary>
    /// The drawing surface is the active designer's first child control; mouse events are sent to
    /// it, and its size follows the zoom and the document size.
    /// </summary>
    static Control Paper => M.ActiveDocument.Controls[0];

    /// <summary>
    /// Runs the test on the window thread against a new project in a random temp folder, with one
    /// document added so that ActiveDocument is set. The finally closes the project even when an
    /// assertion fails, so the next test does not inherit its elements or selection.
    /// </summary>
    static void Fresh(Action test)
    {
        Ui.Run(() =>
        {
            M.Show();
            M.MainProject = new cProjectOSM { Path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), File = "p.prj", Name = "p" };
            M.AddDocumentToProject();
            try { test(); }
            finally { Ui.Call(M, "CloseProjectAction"); }
        });
    }

    /// <summary>
    /// Key presses go to the main form's OnKeyDown; the modifier loop in the selection test sends
    /// Shift and Ctrl down to the document instead.
    /// </summary>
    static void Key(Keys k) => Ui.Call(M, "OnKeyDown", new KeyEventArgs(k));
    /// <summary>
    /// Delivers a paper event with the paper as sender and a click count of one; x and y are paper
    /// coordinates.
    /// </summary>
    static void Mouse(string what, MouseButtons b, int x, int y) => Ui.Call(M.ActiveDocument, "Paper_Mouse" + what, Paper, new MouseEventArgs(b, 1, x, y, 0));
    static void Click(int x, int y, MouseButtons b = MouseButtons.Left) { Mouse("Down", b, x, y); Mouse("Up", b, x, y); }
    /// <summary>
    /// A drag is a single Move between Down and Up, so the handlers see only the end point and no
    /// intermediate positions.
    /// </summary>
    static void Drag(MouseButtons b, int x, int y, int x2, int y2) { Mouse("Down", b, x, y); Mouse("Move", b, x2, y2); Mouse("Up", b, x2, y2); }
    /// <summary>
    /// The new element is read back from LastElementAdded rather than taken from the end of the
    /// container.
    /// </summary>
    static cObjBaseOSM Add(T t) { M.AddElement(t, true); return Doc.LastElementAdded; }
    /// <summary>
    /// Node types in container order, comma-joined, so one string compare checks both which
    /// elements exist and their order.
    /// </summary>
    static string Types() => string.Join(",", Doc.Container.Select(o => o.NodeType));
    /// <summary>
    /// Matches by prefix, so a label such as "Add objects..." is found by its start; First throws
    /// when nothing matches, which fails the test.
    /// </summary>
    static MenuItem Item(Menu m, string text) => m.MenuItems.Cast<MenuItem>().First(i => i.Text.StartsWith(text));
    static ContextMenu Popup(string name) => Ui.Field<ContextMenu>(M, "popupmenu" + name);
    static string Texts(Menu m) => string.Join(",", m.MenuItems.Cast<MenuItem>().Select(i => i.Text));

    // Right click; returns the menu it opened, emptied while it pops up so that Show returns at once.
    static Menu RightClick(int x, int y)
    {
        Menu shown = null;
        MenuItem[] items = null;
        EventHandler popup = (s, e) => { shown = (Menu)s; items = shown.MenuItems.Cast<MenuItem>().ToArray(); shown.MenuItems.Clear(); };
        // All three context menus get the same handler, so whichever one the right click opens is
        // recorded in shown; the finally detaches it, so later PerformClick calls and clicks open
        // the menus normally.
        ContextMenu[] menus = { Popup("NODE"), Popup("GROUP"), Popup("DOC") };
        foreach (ContextMenu m in menus) m.Popup += popup;
        try { Click(x, y, MouseButtons.Right); }
        finally { foreach (ContextMenu m in menus) m.Popup -= popup; }
        // The items are put back after the click so the caller can inspect and click them; shown
        // stays null when no menu popped up.
        shown?.MenuItems.AddRange(items);
        return shown;
    }

    /// <summary>
    /// Creates n states in a row at x = 50, 150, 250 and so on, all with y = 50, directly in a
    /// document without the form.
    /// </summary>
    static cObjBaseOSM[] States(cDocumentOSM d, int n) => Enumerable.Range(0, n).Select(i => d.CreateElement(T.state, new Point(50 + 100 * i, 50))).ToArray();

    /// <summary>
    /// Every non-text element must hold a variable registered in project memory, and no two may
    /// share one: Intersect yields distinct values, so two elements both holding X3 would leave the
    /// count one short. Text elements must have an empty variable.
    /// </summary>
    static void AssertOwnVariables()
    {
        List<string> vars = Doc.Container.Where(o => o.NodeType != T.text).Select(o => o.MyVariable).ToList();
        Assert.Equal(vars.Count, vars.Intersect(M.MainProject.Mem.Container.Select(m => m.ID)).Count());
        Assert.All(Doc.Container.Where(o => o.NodeType == T.text), o => Assert.Equal("", o.MyVariable));
    }

    [Fact]
    public void ObjectsMenuSplitButtonAndLabelButtonAddElements() => Fresh(() =>
    {
        // Clicks every entry of every group in the objects split button, then the timer,
        // split-button face and text handlers. The expected string shows the groups add sixteen
        // types in order, and that both the timer entry and a click on the button's face add a
        // timer.
        foreach (ToolStripMenuItem group in Ui.Field<ToolStripSplitButton>(M, "st_ObjectMenu").DropDownItems)
            foreach (ToolStripItem i in group.DropDownItems)
                i.PerformClick();
        Ui.Click(M, "st_AddObjectTimer_Click_1");
        Ui.Click(M, "st_ObjectMenu_ButtonClick");
        Ui.Click(M, "st_AddText_Click");
        Assert.Equal("state,reset,bitstatus,counter,timer,condition,stop,End,variable,var_equation,button,indicator,graphic,opc_out,opc_in,text,timer,timer,text", Types());
        AssertOwnVariables();
    });

    [Fact]
    public void KeysAddTheirElementAndCtrlCOnlyCopies() => Fresh(() =>
    {
        // Twelve keys but eleven elements: each letter or Shift combination adds one type, read in
        // order from the expected string (S state, B bitstatus, Shift+C condition and so on),
        // while Ctrl+C adds nothing.
        foreach (Keys k in new[] { Keys.S, Keys.B, Keys.C, Keys.I, Keys.E, Keys.R, Keys.O, Keys.Shift | Keys.C, Keys.Shift | Keys.E, Keys.Shift | Keys.V, Keys.Shift | Keys.O, Keys.Control | Keys.C })
            Key(k);
        Assert.Equal("state,bitstatus,counter,condition,var_equation,reset,opc_in,condition,var_equation,variable,opc_out", Types());
        // Ctrl+C leaves exactly one clipboard entry, the opc_out added just before it.
        Assert.Equal(T.opc_out, Assert.Single(Ui.Field<List<cDocumentOSM.tClipboard>>(M, "clipboard")).Element.NodeType);
    });

    [Fact]
    public void DocumentMenuAddObjectsListsEveryTypeInItsGroupAndAddsIt() => Fresh(() =>
    {
        // The document menu is built by createpopupmenu before its items are looked up.
        Ui.Call(M, "createpopupmenu");
        Menu add = Item(Popup("DOC"), "Add objects...");
        // Interactive is the only group with submenus, so its two children, Actuators and
        // Monitors, are taken as groups in its place.
        Menu[] groups = { add.MenuItems[0], add.MenuItems[1].MenuItems[0], add.MenuItems[1].MenuItems[1], add.MenuItems[2], add.MenuItems[3] };
        Assert.Equal("Flow control,Interactive,OPC,Notation|Actuators,Monitors|State,RESET,BitStatus,Counter,Timer,Condition,Stop,End,Variable,Expression,Array|Button|Indicator,Graphic|OPCout,OPCin|Text",
            string.Join("|", new[] { add, add.MenuItems[1] }.Concat(groups).Select(Texts)));
        foreach (Menu g in groups)
            foreach (MenuItem i in g.MenuItems)
                i.PerformClick();
        // Each item adds one element in menu order, Expression adding var_equation; unlike the
        // objects split button, this menu also adds array.
        Assert.Equal("state,reset,bitstatus,counter,timer,condition,stop,End,variable,var_equation,array,button,indicator,graphic,opc_out,opc_in,text", Types());
    });

    [Fact]
    public void ToolboxButtonsAddTheirTypeToTheActiveDocument() => Fresh(() =>
    {
        // F6 brings up the toolbox, a static field of mainForm that outlives the test, so it is
        // hidden in finally.
        Key(Keys.F6);
        Form box = Ui.Field<Form>(typeof(mainForm), "frmToolBox");
        try
        {
            List<Button> buttons = box.Controls[0].Controls.Cast<Button>().ToList();
            buttons.ForEach(b => b.PerformClick());
            Assert.Equal(17, buttons.Count);
            // Each button's Tag names the node type it adds, so the joined tags must equal the
            // document's types in click order.
            Assert.Equal(string.Join(",", buttons.Select(b => b.Tag)), Types());
        }
        finally { box.Hide(); }
    });

    [Fact]
    public void ClickSelectsShiftOrCtrlAddsAndDragMovesOnTheGrid() => Fresh(() =>
    {
        cObjBaseOSM a = Add(T.state), b = Add(T.state), c = Add(T.timer);
        // The click at (80, 80) hits a; the later clicks at x = 140 and x = 200 hit b and c.
        Click(80, 80);
        Assert.Same(a, Doc.SelectedElement);
        // Shift is held for b and Ctrl for c. Each pass presses the modifier on the document,
        // clicks, and releases it on the main form with k & Keys.KeyCode, which drops the modifier
        // flag and leaves ShiftKey or ControlKey.
        foreach (var (k, x) in new[] { (Keys.ShiftKey | Keys.Shift, 140), (Keys.ControlKey | Keys.Control, 200) })
        {
            Ui.Call(M.ActiveDocument, "OnKeyDown", new KeyEventArgs(k));
            Click(x, 80);
            Ui.Call(M, "OnKeyUp", new KeyEventArgs(k & Keys.KeyCode));
        }
        Assert.Equal(new[] { a, b, c }, Doc.GroupSelected);
        // Dragging b moves the whole group by (13, 6); every expected point is a multiple of ten,
        // so the test depends on the grid absorbing those odd offsets.
        Drag(MouseButtons.Left, 140, 80, 153, 86);
        Assert.Equal(new[] { new Point(90, 90), new Point(150, 90), new Point(210, 90) }, new[] { a.Location, b.Location, c.Location });
        // A click on empty paper clears the selection.
        Click(500, 500);
        Assert.Empty(Doc.Selection);
    });

    [Fact]
    public void RightDragFromNodeToNodeDrawsAnArrow() => Fresh(() =>
    {
        cObjBaseOSM a = Add(T.state), b = Add(T.condition);
        // The right button goes down on a and comes up over b; exactly one arrow must result, and
        // its ends are the two nodes' indexes, not references.
        Drag(MouseButtons.Right, 80, 80, 140, 82);
        cArrowOSM arrow = Assert.Single(Doc.Container.OfType<cArrowOSM>());
        Assert.Equal((a.Index, b.Index), (arrow.NodeStart, arrow.NodeEnd));
    });

    [Fact]
    public void DeleteKeyAndEditMenuRemoveTheSelectionAndItsArrows() => Fresh(() =>
    {
        cObjBaseOSM a = Add(T.state), b = Add(T.state), c = Add(T.state);
        Doc.Connect(a, b);
        Doc.Connect(b, c);
        // Arrows a-b and b-c both touch b, so deleting b must remove both arrows as well, leaving
        // only a and c.
        Click(140, 80);
        Key(Keys.Delete);
        Assert.Equal(new[] { a, c }, Doc.Container);
        Click(80, 80);
        // The Edit menu delete does the same for the newly selected a.
        Ui.Click(M, "deleteToolStripMenuItem_Click");
        Assert.Equal(new[] { c }, Doc.Container);
    });

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CopyCutAndPasteByKeysOrEditMenu(bool keys) => Fresh(() =>
    {
        // Runs each step either as a Ctrl shortcut or through the Edit menu handler whose name is
        // built from the h prefix, so both paths must give the same results.
        Action<Keys, string> run = (k, h) => { if (keys) Key(Keys.Control | k); else Ui.Click(M, h + "ToolStripMenuItem_Click"); };
        cObjBaseOSM a = Add(T.state);
        run(Keys.C, "copy");
        run(Keys.V, "paste");
        Assert.Equal((T.state, new Point(100, 100)), (Doc.Container[1].NodeType, Doc.Container[1].Location));
        // Cut removes the pasted copy and leaves a.
        run(Keys.X, "cut");
        Assert.Equal(new[] { a }, Doc.Container);
        run(Keys.V, "paste");
        Assert.Equal(2, Doc.Container.Count);
        // The element pasted after the cut must still get a variable of its own, not a's.
        AssertOwnVariables();
    });

    [Fact]
    public void UndoAndRedoStepThroughChangesAndStopAtTheEnds() => Fresh(() =>
    {
        Add(T.state);
        Add(T.timer);
        // Each undo removes one added element, and the menu item and Ctrl+Z step through the same
        // history.
        Key(Keys.Control | Keys.Z);
        Assert.Equal("state", Types());
        Ui.Field<ToolStripMenuItem>(M, "undoToolStripMenuItem").PerformClick();
        Assert.Empty(Doc.Container);
        // Undo with nothing left changes nothing.
        Key(Keys.Control | Keys.Z);
        Assert.Empty(Doc.Container);
        // Three redos after two undos: the third has nothing left to redo.
        for (int i = 0; i < 3; i++) Key(Keys.Control | Keys.Y);
        Assert.Equal("state,timer", Types());
        Key(Keys.Control | Keys.Z);
        // Adding after an undo drops the undone timer, so the following redo brings nothing back.
        Add(T.counter);
        Key(Keys.Control | Keys.Y);
        Assert.Equal("state,counter", Types());
    });

    [Fact]
    public void SelectAllSelectsEveryElement() => Fresh(() =>
    {
        // The connecting arrow is in the container too, so select all must include it.
        Doc.Connect(Add(T.state), Add(T.condition));
        Ui.Click(M, "selectAllToolStripMenuItem_Click");
        Assert.Equal(Doc.Container, Doc.GroupSelected);
        Assert.All(Doc.Container, o => Assert.True(o.Selected));
    });

    [Fact]
    public void MarkTogglesRoundNodesOfTheSelectionAndResetClearsMarks() => Fresh(() =>
    {
        cObjBaseOSM a = Add(T.state), b = Add(T.condition), c = Add(T.counter);
        Doc.SelectAllElements();
        // Ctrl+M toggles marks on the whole selection, yet only the state and the counter become
        // marked, not the condition.
        Key(Keys.Control | Keys.M);
        Assert.Equal((true, false, true), (a.Marked, b.Marked, c.Marked));
        Click(500, 500);
        Click(80, 80);
        // With only a selected, the mark handler toggles a off and leaves c marked.
        Ui.Click(M, "contextmenu_mark_event");
        Assert.Equal((false, true), (a.Marked, c.Marked));
        Ui.Click(M, "st_Reset_Click");
        Assert.DoesNotContain(Doc.Container, o => o.Marked);
    });

    [Fact]
    public void ZoomStepsStopAtTheLimitsAndZoomAllGoesBackToOne() => Fresh(() =>
    {
        // Twenty zoom-in steps overshoot; the zoom must stop at 4, and the paper width must be the
        // A3 width times 4.
        for (int i = 0; i < 20; i++) Key(Keys.Add);
        Assert.Equal((4f, cDesignerOSM.A3.Width * 4), (Doc.Zoom, Paper.Width));
        for (int i = 0; i < 20; i++) Ui.Click(M, "toolStripZoomDown_Click");
        // Twenty zoom-out clicks plus one more key press must stop at 0.2; one zoom-in step then
        // gives 0.4. Both are compared to three decimals because the zoom is a float.
        Key(Keys.Subtract);
        Assert.Equal(0.2f, Doc.Zoom, 3);
        Ui.Click(M, "toolStripZoomUp_Click");
        Assert.Equal(0.4f, Doc.Zoom, 3);
        // Recover zoom returns to 1 and the paper to exactly A3.
        Ui.Click(M, "contextmenu_recoverzoom_event");
        Assert.Equal((1f, cDesignerOSM.A3), (Doc.Zoom, Paper.Size));
    });

    [Fact]
    public void HandToolTurnsALeftDragIntoPanning() => Fresh(() =>
    {
        cObjBaseOSM a = Add(T.state);
        // Clearing the selection first lets the test see that the drag does not select a.
        Doc.SelectElement(null, false);
        Ui.Click(M, "toolStripHandTool_Click");
        // With the hand tool on, a left drag starting on a neither moves nor selects it, and
        // ControlKeyPressedLock stays set until the tool is toggled off.
        Drag(MouseButtons.Left, 80, 80, 200, 200);
        Assert.Equal((true, new Point(80, 80), false), (Doc.ControlKeyPressedLock, a.Location, a.Selected));
        Ui.Click(M, "toolStripHandTool_Click");
        Assert.False(Doc.ControlKeyPressedLock);
    });

    [Fact]
    public void RightClickOpensTheNodeGroupOrDocumentMenuAndItsItemsWork() => Fresh(() =>
    {
        cObjBaseOSM a = Add(T.state), b = Add(T.condition);
        // A right click on b, the condition, opens the node menu with its full item list,
        // including Code editor.
        Menu node = RightClick(140, 80);
        Assert.Same(Popup("NODE"), node);
        Assert.All(new[] { "Copy", "Cut", "Delete", "Properties", "Code editor" }, s => Item(node, s));
        Item(node, "Copy").PerformClick();
        // A right click on the state a opens the same menu object, but without Code editor; Texts
        // returns a string, so DoesNotContain is a substring check.
        Assert.Same(node, RightClick(80, 80));
        Assert.DoesNotContain("Code editor", Texts(node));
        // Empty paper opens the document menu, whose Paste inserts the condition copied above.
        Assert.Same(Popup("DOC"), RightClick(500, 500));
        Item(Popup("DOC"), "Paste").PerformClick();
        Assert.Equal("state,condition,condition", Types());
        Item(RightClick(500, 500), "Select all").PerformClick();
        // After select all, a right click on a node opens the group menu instead.
        Assert.Same(Popup("GROUP"), RightClick(80, 80));
        Item(Popup("GROUP"), "Un/mark").PerformClick();
        Assert.True(a.Marked);
        // Clicking empty paper ends the group selection, so the next right click at (140, 80)
        // opens the node menu again, and its Delete removes one condition.
        Click(500, 500);
        Item(RightClick(140, 80), "Delete").PerformClick();
        Assert.Equal("state,condition", Types());
        Item(RightClick(500, 500), "Hand tool").PerformClick();
        Assert.True(Doc.ControlKeyPressedLock);
    });

    [Fact]
    public void PropertiesShowTheDocumentTheElementOrTheGroupAndTheListPicksOne() => Fresh(() =>
    {
        // The property window and its grid are static, so the window is hidden in finally for
        // later tests.
        Form w = Ui.Field<Form>(typeof(mainForm), "frmPropertyWindow");
        PropertyGrid grid = Ui.Field<PropertyGrid>(w, "gridElementProperties");
        try
        {
            cObjBaseOSM a = Add(T.state), b = Add(T.timer);
            Doc.SelectElement(null, false);
            // With nothing selected, F4 shows the document itself; with one element selected it
            // shows that element, and with a group it shows all of them through SelectedObjects.
            Key(Keys.F4);
            Assert.Same(Doc, grid.SelectedObject);
            Click(80, 80);
            Key(Keys.F4);
            Assert.Same(a, grid.SelectedObject);
            Doc.SelectAllElements();
            Key(Keys.F4);
            Assert.Equal(new object[] { a, b }, grid.SelectedObjects);
            // Picking index 1 in the element list shows b alone in the grid.
            Ui.Field<ComboBox>(w, "cmbListElements").SelectedIndex = 1;
            Assert.Same(b, grid.SelectedObject);
            Doc.DocumentSize = new Size(800, 500);
            // The size is set on the document, and the grid's value-changed handler is then
            // raised; the paper must end up at exactly 800 by 500.
            Ui.Call(w, "gridElementProperties_PropertyValueChanged", null, null);
            Assert.Equal(new Size(800, 500), Paper.Size);
            Doc.SelectElement(null, false);
            Key(Keys.F4);
            Ui.Call(M, "CloseProjectAction");
            // After the project closes, the element list must be empty once the window gets focus.
            Ui.Call(w, "OnGotFocus", EventArgs.Empty);
            Assert.Empty(Ui.Field<ComboBox>(w, "cmbListElements").Items);
        }
        finally { w.Hide(); }
    });

    [Fact]
    public void ToolWindowsLetACloseThatIsNotTheUsersGoThrough() => Fresh(() =>
    {
        // F4 first, so the property window has been shown before its close is tested.
        Key(Keys.F4);
        foreach (string name in new[] { "frmPropertyWindow", "frmCommandLine", "frmProjectExplorer", "frmNewProject" })
        {
            // A shutdown close, as opposed to one by the user, must not be cancelled by any of the
            // four tool windows.
            FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.WindowsShutDown, false);
            Ui.Call(Ui.Field<Form>(typeof(mainForm), name), "OnFormClosing", e);
            Assert.False(e.Cancel);
        }
        Ui.Field<Form>(typeof(mainForm), "frmPropertyWindow").Hide();
    });

    [Fact]
    public void PaperShowsTheTokenOfAMarkedNodeAndTheArrows() => Fresh(() =>
    {
        cObjBaseOSM a = Add(T.state), b = Add(T.state);
        // b is moved to (280, 80), so the arrow passes (180, 80), halfway between the two nodes.
        b.Location = new Point(280, 80);
        Doc.Connect(a, b);
        a.Marked = true;
        using (Bitmap bmp = new Bitmap(400, 200))
        {
            Paper.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 200));
            // Counts the pixels darker than brightness 0.7 in the 13 by 13 square centred on (x,
            // y), at most 169.
            Func<int, int, int> dark = (x, y) => Enumerable.Range(x - 6, 13).Sum(i => Enumerable.Range(y - 6, 13).Count(j => bmp.GetPixel(i, j).GetBrightness() < 0.7));
            // More than 100 dark pixels at a means its token is drawn; fewer than 50 at unmarked b
            // means it has none; more than 5 at the midpoint means the arrow line is there.
            Assert.True(dark(80, 80) > 100, "token");
            Assert.True(dark(280, 80) < 50, "no token");
            Assert.True(dark(180, 80) > 5, "arrow");
        }
    });

    [Fact]
    public void ConnectRefusesBadLinksAndDeleteTakesTheArrowsOfDeletedNodes()
    {
        cDocumentOSM doc = new cDocumentOSM();
        cObjBaseOSM[] n = States(doc, 3);
        cObjBaseOSM a = n[0], b = n[1], c = n[2], t = doc.CreateElement(T.text, new Point(50, 150));
        // Connect returns null for a self link and for any link to or from a text element.
        Assert.All(new[] { doc.Connect(a, a), doc.Connect(a, t), doc.Connect(t, a) }, Assert.Null);
        cArrowOSM ab = doc.Connect(a, b);
        Assert.Null(doc.Connect(a, b));
        cArrowOSM ba = doc.Connect(b, a);
        // Adding the reverse b-to-a link flags both arrows: ab gets GoAndBackArrowReverse, and the
        // new ba gets GoAndBackArrow.
        Assert.Equal((false, true, true, false), (ab.GoAndBackArrow, ab.GoAndBackArrowReverse, ba.GoAndBackArrow, ba.GoAndBackArrowReverse));
        doc.Connect(b, c);
        doc.Connect(c, a);
        doc.SelectElement(c, false);
        doc.Delete();
        // Deleting c removes it and both of its arrows, b-c and c-a, and keeps the rest in order.
        Assert.Equal(new cObjBaseOSM[] { a, b, t, ab, ba }, doc.Container);
        doc.SelectElement(ba, false);
        doc.Delete();
        Assert.Equal(new cObjBaseOSM[] { a, b, t, ab }, doc.Container);
        // Deleting ba clears the reverse flag that it had set on ab.
        Assert.False(ab.GoAndBackArrowReverse);
    }

    [Fact]
    public void PasteGivesNewIndexesAndVariablesAndRelinksArrowsAndTheFileKeepsThem()
    {
        cProjectOSM project = new cProjectOSM();
        cDocumentOSM doc = new cDocumentOSM { MainProject = project };
        cObjBaseOSM[] n = States(doc, 3);
        // Each state gets a memory variable, X1 to X3, before copying.
        doc.Container.ForEach(o => project.AssignMemoryToElement(o, false, false));
        doc.Connect(n[0], n[1]);
        doc.Connect(n[1], n[2]);
        doc.SelectElement(n[0], false);
        // n[0] is selected and n[1] is added to the selection; n[2] stays out, so only the arrow
        // between the two selected nodes is copied along.
        doc.SelectElement(n[1], true);
        doc.PasteFromMem(doc.CopyToMem(), false);
        List<cObjBaseOSM> pasted = doc.Container.Skip(5).ToList();
        // The five originals come first (three states and two arrows), so the two pasted states
        // and their arrow follow as indexes 6, 7 and 8.
        Assert.Equal(new[] { 6, 7, 8 }, pasted.Select(o => o.Index));
        // The pasted states get the new variables X4 and X5, and the arrow gets none, so memory
        // holds five entries.
        Assert.Equal(new[] { "X4", "X5", "" }, pasted.Select(o => o.MyVariable));
        Assert.Equal("X1,X2,X3,X4,X5", string.Join(",", project.Mem.Container.Select(m => m.ID)));
        // The pasted arrow is relinked to the pasted nodes 6 and 7 instead of the originals.
        Assert.Equal((6, 7), (((cArrowOSM)pasted[2]).NodeStart, ((cArrowOSM)pasted[2]).NodeEnd));
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        doc.SaveToFile(doc, file);
        // Index, type, variable and location of every element must be the same before the save and
        // after the load.
        Func<cDocumentOSM, string> dump = d => string.Join(";", d.Container.Select(o => $"{o.Index} {o.NodeType} {o.MyVariable} {o.Location}"));
        Assert.Equal(dump(doc), dump(doc.LoadFromFile(file)));
        File.Delete(file);
    }
}
