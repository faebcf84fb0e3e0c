/*
 * Exercises project and document files end to end: creating a project through the new-project
 * dialog; adding, removing, closing and reopening documents; saving and backing them up; importing
 * and reloading them by path or through the recent list; and rejecting unreadable files. Most
 * tests run inside InTemp, which switches the working directory to a fresh temp folder and
 * afterwards closes the project and hides the shared static windows, because the main form and its
 * tool windows persist across tests. NewProject fills the dialog's fields and returns the path it
 * should create, which later steps reopen. Two tests build a bare document or project without the
 * form to check the file format and memory assignment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OPCSM_Main;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;
using Xunit;

namespace OPCSM.Tests
{
    public class FileTests
    {
        static mainForm Main => mainForm.Instance;
        /// <summary>
        /// Reads a named field through Ui; the tool windows are read with typeof(mainForm) as the
        /// target.
        /// </summary>
        static T F<T>(object o, string name) => Ui.Field<T>(o, name);
        static wExplorerWindow Explorer => F<wExplorerWindow>(typeof(mainForm), "frmProjectExplorer");

        // Runs body on the window thread in a fresh temp folder (also the folder of recent.cfg); closes the project after.
        static void InTemp(Action<string> body)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // The old working directory is kept so it can be restored, and the temp folder becomes
            // current so that recent.cfg and relative paths resolve there.
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try { Ui.Run(() => { Main.Show(); body(dir); }); }
            finally
            {
                // Cleanup runs on the window thread even when the body failed; isProjectProperty
                // is reset to false so that no later test starts with it set.
                Ui.Run(() => { Ui.Call(Main, "CloseProjectAction"); Explorer.Hide(); F<Form>(typeof(mainForm), "frmPropertyWindow").Hide(); Main.GlobalVariables.isProjectProperty = false; });
                Environment.CurrentDirectory = cwd;
            }
        }

        // File > New project, answered as the user would; returns the .prj path.
        static string NewProject(string dir)
        {
            // The dialog is opened through the menu handler and every field is filled as a user
            // would; chkCreateDirectory puts the project into the P subfolder.
            Ui.Click(Main, "newProjectToolStripMenuItem_Click");
            wNewProjectWindow dlg = F<wNewProjectWindow>(typeof(mainForm), "frmNewProject");
            F<TextBox>(dlg, "txtPathProject").Text = dir;
            F<TextBox>(dlg, "txtTitleProject").Text = "Plant";
            F<TextBox>(dlg, "txtFilenameProject").Text = "project_1";
            F<TextBox>(dlg, "txtProjectDirectory").Text = "P";
            F<CheckBox>(dlg, "chkCreateDirectory").Checked = true;
            Ui.Click(dlg, "btnOk_Click");
            // OK must hide the dialog.
            Assert.False(dlg.Visible);
            // With the subfolder created, the file is dir/P/project_1.prj, built from the folder
            // and file name fields.
            return Path.Combine(dir, "P", "project_1.prj");
        }

        /// <summary>
        /// Document names of the open project, in project order.
        /// </summary>
        static List<string> Names() => Main.MainProject.Container.Select(d => d.Document.Name).ToList();

        [Fact]
        public void NewProjectCreatesFolderProjectFileAndFirstDocumentShownInExplorer()
        {
            InTemp(dir =>
            {
                string prj = NewProject(dir);
                Assert.True(File.Exists(prj));
                // A new project writes its .prj file and a first document, group_0.xml, beside it,
                // and takes its title from the dialog.
                Assert.True(File.Exists(Path.Combine(dir, "P", "group_0.xml")));
                Assert.Equal("Plant", Main.MainProject.Title);
                Explorer.Show();
                // The tree is rebuilt explicitly: a root for the project, a Documents node
                // carrying the count, then one node per document ending in its file and name.
                Explorer.CreateProjectTree();
                TreeNode root = F<TreeView>(Explorer, "treeProjectExplorer").Nodes[0];
                Assert.Equal("Project - project_1", root.Text);
                Assert.Equal("Documents [1]", root.Nodes[0].Text);
                Assert.EndsWith("[ group_0.xml ] / group_0", root.Nodes[0].Nodes[0].Text);
            });
        }

        [Fact]
        public void ProjectWithTwoDocumentsSavedClosedAndOpenedAgainByOpenAndRecent()
        {
            InTemp(dir =>
            {
                string prj = NewProject(dir);
                // Adds a second document, group_1, then makes each document active in turn,
                // because AddElement works on the active document.
                Ui.Click(Main, "addDocumentToolStripMenuItem_Click");
                foreach (cDesignerOSM d in Main.MainProject.Container.ToList())
                {
                    Main.ActiveDocument = d;
                    Main.AddElement(ElementTypeOSM.state, true);
                    Main.AddElement(ElementTypeOSM.condition, true);
                }
                Func<List<cObjBaseOSM>> all = () => Main.MainProject.Container.SelectMany(d => d.Document.Container).ToList();
                // Type plus variable of every element across both documents, compared after each
                // reopen.
                string[] saved = all().Select(o => o.NodeType + o.MyVariable).ToArray();
                Ui.Click(Main, "saveAllToolStripMenuItem_Click");
                Ui.Click(Main, "closeProjectToolStripMenuItem_Click");
                Assert.Null(Main.MainProject);

                // After a reopen, both documents must come back in order with the same elements,
                // and every variable must be present in the reloaded project memory.
                Action check = () =>
                {
                    Assert.Equal(new[] { "group_0", "group_1" }, Names());
                    Assert.Equal(saved, all().Select(o => o.NodeType + o.MyVariable));
                    Assert.All(all(), o => Assert.Contains(Main.MainProject.Mem.Container, m => m.ID == o.MyVariable));
                };
                Ui.Call(Main, "LoadSelectedProject", prj);
                Ui.Call(Main, "OPCReconnection");
                check();
                ToolStripMenuItem recent = F<ToolStripMenuItem>(Main, "recentToolStripMenuItem");
                // The recent entry is found by comparing full paths, so an entry written
                // differently still matches; exactly one entry must match.
                ToolStripItem item = recent.DropDownItems.Cast<ToolStripItem>().Single(i => Path.GetFullPath(i.Text) == Path.GetFullPath(prj));
                // Clicking the recent entry reopens the same project, which must pass the same
                // check.
                Ui.Call(Main, "RecentFile_click", item, EventArgs.Empty);
                check();
            });
        }

        [Fact]
        public void DocumentFileLoadsBackItsElementsArrowsAndPropertiesOrNullWhenUnreadable()
        {
            // Runs without the form or InTemp: the document is built, saved and read back
            // directly.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            cDocumentOSM doc = new cDocumentOSM { Name = "group_3", Text = "Pump", DocumentSize = new Size(800, 600) };
            cObjBaseOSM a = doc.CreateElement(ElementTypeOSM.timer, new Point(40, 50));
            cObjBaseOSM b = doc.CreateElement(ElementTypeOSM.var_equation, new Point(140, 50));
            // A variable, a mark and a command, plus arrows in both directions, cover the fields
            // the file must carry.
            a.MyVariable = "X7"; a.Marked = true; b.Command = "X7 + 1";
            doc.Connect(a, b); doc.Connect(b, a);
            string file = Path.Combine(dir, "d.xml");
            Assert.True(doc.SaveToFile(doc, file));

            cDocumentOSM back = doc.LoadFromFile(file);
            // DocumentFile comes back as the bare file name, d.xml, not the full path.
            Assert.Equal(new object[] { "group_3", "Pump", new Size(800, 600), "d.xml" }, new object[] { back.Name, back.Text, back.DocumentSize, back.DocumentFile });
            // Joins the runtime type and every checked field; for a non-arrow the arrow fields are
            // null and join as empty, so one string per element compares nodes and arrows alike.
            Func<cObjBaseOSM, string> key = o => string.Join("|", o.GetType().Name, o.Name, o.Index, o.NodeType, o.MyVariable, o.Location, o.Marked, o.Command,
                (o as cArrowOSM)?.NodeStart, (o as cArrowOSM)?.NodeEnd, (o as cArrowOSM)?.GoAndBackArrow, (o as cArrowOSM)?.GoAndBackArrowReverse);
            Assert.Equal(doc.Container.Select(key), back.Container.Select(key));

            File.WriteAllText(file, "not a document");
            // Text that is not a document, and a file that does not exist, both give null rather
            // than an exception.
            Assert.Null(doc.LoadFromFile(file));
            Assert.Null(doc.LoadFromFile(Path.Combine(dir, "missing.xml")));
        }

        [Fact]
        public void DocumentsAddedClosedShownRemovedAndProjectClosed()
        {
            InTemp(dir =>
            {
                NewProject(dir);
                Explorer.Show();
                // Four different commands each add one document, so the project grows from group_0
                // to group_4, and the last one added becomes active.
                Ui.Click(Main, "newToolStripMenuItem_Click");
                Ui.Click(Main, "tbAddDocument_Click");
                Ui.Click(Main, "addDocumentToolStripMenuItem_Click");
                Ui.Click(Explorer, "toolStripButton_Add_Click");
                Assert.Equal(new[] { "group_0", "group_1", "group_2", "group_3", "group_4" }, Names());
                Assert.Same(Main.MainProject.Container[4], Main.ActiveDocument);

                TreeView tree = F<TreeView>(Explorer, "treeProjectExplorer");
                // Finds a document's tree node by the "/ name" ending of its text; Single fails if
                // the name is missing or repeated.
                Func<string, TreeNode> node = name => tree.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.EndsWith("/ " + name));
                // Selects the node, presses Remove, answers Yes to the prompt and returns the text
                // of the boxes shown.
                Func<string, string> remove = name => { tree.SelectedNode = node(name); return Ui.AnswerBoxes(() => Ui.Click(Explorer, "toolStripButton_Remove_Click"), "Yes"); };
                Assert.Contains("removed from project", remove("group_1"));
                Main.MainProject.Container.Single(d => d.Document.Name == "group_4").Document.Name = "Main";
                // Renaming group_4 to Main and refreshing the tree lets the document be removed
                // through its new node text.
                Explorer.UpdateProjectTree();
                remove("Main");
                tree.SelectedNode = null;
                // Remove with no node selected must remove nothing, leaving three documents.
                Ui.Click(Explorer, "toolStripButton_Remove_Click");
                Assert.Equal(new[] { "group_0", "group_2", "group_3" }, Names());

                cDesignerOSM g3 = Main.MainProject.Container.Single(d => d.Document.Name == "group_3");
                Main.ActiveDocument = g3;
                // Closing a document hides its designer but keeps it in the project.
                Ui.Click(Main, "closeDocumentToolStripMenuItem_Click");
                Assert.False(g3.Visible);
                // A double click on its tree node shows it again and makes it active.
                Ui.Call(Explorer, "treeProjectExplorer_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(node("group_3"), MouseButtons.Left, 2, 0, 0));
                Assert.True(g3.Visible);
                Assert.Same(g3, Main.ActiveDocument);

                List<cDesignerOSM> docs = Main.MainProject.Container.ToList();
                // Closing the project disposes every designer, clears MainProject and leaves no
                // active document.
                Ui.Click(Main, "closeProjectToolStripMenuItem_Click");
                Assert.Null(Main.MainProject);
                Assert.All(docs, d => Assert.True(d.IsDisposed));
                Assert.Null(Main.ActiveDocument);
            });
        }

        [Fact]
        public void SaveWritesActiveDocumentSaveAllEveryDocumentAndProjectAndBackupKeepsCopy()
        {
            InTemp(dir =>
            {
                string prj = NewProject(dir), folder = Path.GetDirectoryName(prj);
                // Counts elements by loading the saved file into a fresh cDocumentOSM, so it reads
                // what is on disk, not the open document.
                Func<string, int> count = f => new cDocumentOSM().LoadFromFile(Path.Combine(folder, f)).Container.Count;
                Main.AddElement(ElementTypeOSM.state, true);
                // Save writes only the active document, so one state is on disk.
                Ui.Click(Main, "saveToolStripMenuItem_Click");
                Assert.Equal(1, count("group_0.xml"));

                // The new document, group_1, becomes active and gets two elements.
                Ui.Click(Main, "newToolStripMenuItem_Click");
                Main.AddElement(ElementTypeOSM.counter, true);
                Main.AddElement(ElementTypeOSM.timer, true);
                Ui.Click(Main, "saveAllToolStripMenuItem_Click");
                Assert.Equal(2, count("group_1.xml"));
                // Save all also rewrites the project file, whose FileContainer lists both
                // documents in order.
                Assert.Equal(new[] { "group_0.xml", "group_1.xml" }, new cProjectOSM().LoadFromFile(prj).FileContainer);

                Main.AddElement(ElementTypeOSM.reset, true);
                // The toolbar save-all button writes the third element as well.
                Ui.Click(Main, "tbSaveAll_Click");
                Assert.Equal(3, count("group_1.xml"));

                Ui.Call(Main, "BackupFile", Main.ActiveDocument);
                // BackupFile writes a copy beside the document, with .backup appended to its name,
                // holding the same three elements.
                Assert.Equal(3, count("group_1.xml.backup"));

                // A new project with no folder yet saves its document where the dialog points.
                Ui.Call(Main, "CloseProjectAction");
                Ui.Click(Main, "newProjectToolStripMenuItem_Click");
                F<Form>(typeof(mainForm), "frmNewProject").Hide();
                Ui.Click(Main, "newToolStripMenuItem_Click");
                string chosen = Path.Combine(dir, "chosen", "mine.xml");
                Directory.CreateDirectory(Path.GetDirectoryName(chosen));
                // The Save dialog is answered with chosen, and the document must be written there.
                Ui.AnswerBoxes(() => Ui.Click(Main, "saveToolStripMenuItem_Click"), "Save", chosen);
                Assert.True(File.Exists(chosen));
            });
        }

        [Fact]
        public void ProjectPropertiesShownInGridAndEditsKeptOnSaveAllAndReopen()
        {
            InTemp(dir =>
            {
                string prj = NewProject(dir);
                Ui.Click(Main, "propertiesToolStripMenuItem_Click");
                PropertyGrid grid = F<PropertyGrid>(F<wProperty>(typeof(mainForm), "frmPropertyWindow"), "gridElementProperties");
                // The project properties command shows the project itself in the property grid.
                Assert.Same(Main.MainProject, grid.SelectedObject);
                var edits = new Dictionary<string, object> { { "Title", "Line 2" }, { "MasterTimerInterval", 250 }, { "OPCServerConnection", "Matrikon.OPC.Simulation.1" }, { "OPCServerConnectionIP", "10.0.0.5" } };
                PropertyDescriptorCollection props = TypeDescriptor.GetProperties(grid.SelectedObject);
                // Edits go through the same property descriptors the grid uses, so the setters run
                // as they would for a grid edit.
                foreach (var e in edits) props[e.Key].SetValue(grid.SelectedObject, e.Value);
                Ui.Click(Main, "saveAllToolStripMenuItem_Click");
                Ui.Call(Main, "CloseProjectAction");
                Ui.Call(Main, "LoadSelectedProject", prj);
                // After save all, close and reload, each edited value is read back from the new
                // project through those descriptors.
                foreach (var e in edits) Assert.Equal(e.Value, props[e.Key].GetValue(Main.MainProject));
            });
        }

        [Fact]
        public void UnreadableDocumentFileShowsFaultAndClosesProject()
        {
            InTemp(dir =>
            {
                string prj = NewProject(dir);
                Ui.Click(Main, "newToolStripMenuItem_Click");
                Ui.Click(Main, "saveAllToolStripMenuItem_Click");
                Ui.Call(Main, "CloseProjectAction");
                // After the project closes, its second document file is overwritten with broken
                // XML.
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(prj), "group_1.xml"), "<broken");
                // A recent-list item is built by hand, with the project path as its text, which is
                // what RecentFile_click opens.
                ToolStripMenuItem item = new ToolStripMenuItem(prj);
                string boxes = Ui.AnswerBoxes(() => Ui.Call(Main, "RecentFile_click", item, EventArgs.Empty));
                // The first box must report a load fault naming the broken file, and it is
                // answered with OK.
                Assert.StartsWith(": Fault loading project. Error in group_1.xml OK\n", boxes);
                Ui.Field<Form>(typeof(mainForm), "frmInfo").Hide();
                Assert.Null(Main.MainProject);
                // The info window is hidden for later tests; the failed load leaves no project and
                // the Save command disabled.
                Assert.False(F<ToolStripMenuItem>(Main, "saveToolStripMenuItem").Enabled);
            });
        }

        [Fact]
        public void ImportAndSingleFileOpenDocumentsAndSayWhenAFileIsUnreadable()
        {
            InTemp(dir =>
            {
                string prj = NewProject(dir), bad = Path.Combine(dir, "bad.xml");
                File.WriteAllText(bad, "this is not xml");
                // Answers the Open dialog with file and returns the box text, whose second line is
                // where these tests expect an error message; that line is empty when none appears.
                Func<string, string, string> open = (menu, file) => Ui.AnswerBoxes(() => Ui.Click(Main, menu), "Open", file);
                // Both Import and Single file must report the unreadable file, and neither adds a
                // document.
                foreach (string menu in new[] { "importDocumentToolStripMenuItem_Click", "singleFileToolStripMenuItem_Click" })
                    Assert.StartsWith(": Error: Could not read file from disk. Original error:", open(menu, bad).Split('\n')[1]);
                Assert.Equal(new[] { "group_0" }, Names());
                // Importing the project's own group_0.xml shows no error and adds it as the next
                // document, group_1.
                Assert.Equal("", open("importDocumentToolStripMenuItem_Click", Path.Combine(Path.GetDirectoryName(prj), "group_0.xml")).Split('\n')[1]);
                Assert.Equal(new[] { "group_0", "group_1" }, Names());

                // A single file stays open and active when the project closes, and the project opens again.
                open("singleFileToolStripMenuItem_Click", Path.Combine(Path.GetDirectoryName(prj), "group_0.xml"));
                cDesignerOSM single = Main.ActiveDocument;
                Ui.Click(Main, "closeProjectToolStripMenuItem_Click");
                // Reopening the project through the open command brings back only its saved
                // group_0, without the import.
                Assert.Equal("", open("projectToolStripMenuItem1_Click", prj).Split('\n')[1]);
                Assert.Equal(new[] { "group_0" }, Names());
                // The single-file designer stayed open through the project close, so the test
                // disposes it itself.
                single.Dispose();
            });
        }

        [Fact]
        public void AssignMemoryGivesOwnVariablesKeepsNamedOnesAndSkipsLabelsAndArrows()
        {
            Ui.Run(() =>
            {
                cProjectOSM p = new cProjectOSM();
                cDesignerOSM d = new cDesignerOSM();
                p.AddDocument(d);
                cDocumentOSM doc = d.Document;
                // Creates an element at the origin with the given variable; an empty string means
                // none yet.
                Func<ElementTypeOSM, string, cObjBaseOSM> add = (t, v) => { cObjBaseOSM o = doc.CreateElement(t, Point.Empty); o.MyVariable = v; return o; };
                cObjBaseOSM used = add(ElementTypeOSM.state, "X1"), a = add(ElementTypeOSM.state, ""), b = add(ElementTypeOSM.counter, ""),
                    named = add(ElementTypeOSM.variable, "Speed"), label = add(ElementTypeOSM.text, "");
                cArrowOSM arrow = doc.Connect(a, b);
                // named is passed twice, and the label and the arrow once each; used, already
                // holding X1, is never passed.
                foreach (cObjBaseOSM o in new[] { a, b, named, label, arrow, named })
                    p.AssignMemoryToElement(o, false, false);
                // New variables continue after X1 as X2 and X3; named keeps Speed even when passed
                // again, and the label and the arrow get none.
                Assert.Equal(new[] { "X1", "X2", "X3", "Speed", "", "" }, new[] { used, a, b, named, label, arrow }.Select(o => o.MyVariable));
                // Memory lists X1 and Speed ahead of X2 and X3, although used was never passed
                // here, and it holds no second Speed.
                Assert.Equal(new[] { "X1", "Speed", "X2", "X3" }, p.Mem.Container.Select(m => m.ID));
                // With the third argument true, named is given a new numbered variable, X4, in
                // place of Speed.
                p.AssignMemoryToElement(named, false, true);
                Assert.Equal("X4", named.MyVariable);
                d.Dispose();
            });
        }
    }
}
