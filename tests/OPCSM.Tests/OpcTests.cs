/*
 * Tests that drive the shared main window on the UI thread against OPC servers on this machine.
 * They check four things: connection status after a project opens, a signal written by an out node
 * and read back by an in node, the server and signal lists in the property grid, and refusal of
 * unknown servers and other hosts. Open builds a fresh project on the singleton `mainForm`. Add
 * then places elements in its active document, and Close drops the project. Every window test
 * closes in a finally block, so the next test starts with no project even after a failure.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OPCSM_Main;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;
using Selrerex.OPCStateMatic.OPC_Protocol.OPCDrivers;
using Xunit;

namespace OPCSM.Tests
{
    public class OpcTests
    {
        /// <summary>
        /// Gives the main window a new project with one document on this machine's OPC server, as
        /// opening a project does; connect runs the reconnection that follows.
        /// </summary>
        private static mainForm Open(string server, bool connect = true)
        {
            // The main window is one instance shared by every test, so state left by one test is
            // seen by the next.
            mainForm main = mainForm.Instance;
            main.Show();
            // A new empty folder under the temp path per call keeps project files of different
            // tests apart.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Only the server name varies between callers; the IP stays localhost.
            main.MainProject = new cProjectOSM { Path = dir, File = "p.prj", Name = "p", OPCServerConnection = server, OPCServerConnectionIP = "localhost" };
            main.AddDocumentToProject();
            // Passing false skips reconnection, leaving the wrapper as earlier tests left it.
            if (connect)
                Ui.Call(main, "OPCReconnection");
            return main;
        }

        private static cObjBaseOSM Add(mainForm main, ElementTypeOSM type)
        {
            main.AddElement(type, true);
            // The new element is taken from the document rather than from AddElement, whose result
            // is not used.
            return main.ActiveDocument.Document.LastElementAdded;
        }

        private static void Close()
        {
            Ui.Call(mainForm.Instance, "CloseProjectAction");
        }

        /// <summary>
        /// The list the property window's grid offers for a property of what it shows.
        /// </summary>
        private static string[] GridList(string property)
        {
            // `frmPropertyWindow` is a static field, so Field is given the type instead of an
            // instance.
            wProperty window = Ui.Field<wProperty>(typeof(mainForm), "frmPropertyWindow");
            GridItem item = Ui.Field<PropertyGrid>(window, "gridElementProperties").SelectedGridItem;
            // Climbing to the root lets the search cover every category, not only the selected
            // item's branch.
            while (item.Parent != null)
                item = item.Parent;
            Func<GridItem, GridItem> find = null;
            // `find` is assigned null first so the lambda can call itself; it searches depth first
            // and yields the first item whose label matches, or null, in which case the next line
            // throws NullReferenceException.
            find = g => g.Label == property ? g : g.GridItems.Cast<GridItem>().Select(find).FirstOrDefault(x => x != null);
            item = find(item);
            // The grid item is passed as the descriptor context, so the converter knows which
            // object and property it lists values for.
            return item.PropertyDescriptor.Converter.GetStandardValues((ITypeDescriptorContext)item).Cast<string>().ToArray();
        }

        [Fact]
        public void OpeningAProjectConnectsToItsServer()
        {
            Ui.Run(() =>
            {
                // Both windows are static fields read before Open, so the same instances are
                // checked across both projects.
                Information info = Ui.Field<Information>(typeof(mainForm), "frmInfo");
                Label state = Ui.Field<Label>(Ui.Field<wOPCManager>(typeof(mainForm), "frmOPCManager"), "lblState");
                try
                {
                    Open("OPCSM.Simulation.1");
                    Assert.Equal("Connection stablished.", info.MessageText);
                    Assert.Equal("Connected to OPCSM.Simulation.1", state.Text);
                    // Closing between the two opens makes the second connection attempt start from
                    // no project.
                    Close();
                    Open("OPCSM.Nowhere.1");
                    Assert.Equal("Connection failed.", info.MessageText);
                    Assert.Equal("Disconnected", state.Text);
                }
                finally
                {
                    Close();
                }
            });
        }

        [Fact]
        public void OpcOutWritesASignalThatOpcInReadsBack()
        {
            Ui.Run(() =>
            {
                try
                {
                    mainForm main = Open("OPCSM.Simulation.1");
                    cDocumentOSM doc = main.ActiveDocument.Document;
                    Action<Keys> key = k => Ui.Call(main, "OnKeyDown", new KeyEventArgs(k));
                    cObjBaseOSM set = Add(main, ElementTypeOSM.state);
                    cObjBaseOSM opcOut = Add(main, ElementTypeOSM.opc_out);
                    cObjBaseOSM opcIn = Add(main, ElementTypeOSM.opc_in);
                    opcOut.OPCSignalToWrite = "Plant.Pump.Run";
                    opcIn.OPCSignalToRead = "Plant.Pump.Run";
                    // Writing "0" first means a final read of "1" can only come from this run.
                    Ui.Field<cOPCWrapper>(main, "opcwrap").Write("Plant.Pump.Run", "0");
                    set.Marked = true;
                    // The in node follows the out node, so a token leaving one reaches the other.
                    doc.Connect(opcOut, opcIn);
                    // The pair is cut and pasted, then an added element is taken back by Ctrl+Z:
                    // the nodes made anew keep their OPC link.
                    doc.SelectElement(opcOut, false);
                    doc.SelectElement(opcIn, true);
                    key(Keys.Control | Keys.X);
                    key(Keys.Control | Keys.V);
                    // After the paste the copies are the selection, out node first; the old
                    // references no longer name live nodes.
                    opcOut = doc.Selection[0];
                    opcIn = doc.Selection[1];
                    // The pasted out node takes the marked node's variable, and the link from that
                    // node gives the token a path into the pair.
                    opcOut.MyVariable = set.MyVariable;
                    doc.Connect(set, opcOut);
                    Add(main, ElementTypeOSM.state);
                    // Adding and undoing one more element checks that undo leaves the pasted pair
                    // and its signal names in place.
                    key(Keys.Control | Keys.Z);
                    for (int i = 0; i < 3; i++)
                        Ui.Click(main, "st_manualFired_Click");
                    // Three manual steps must turn the "0" written earlier into "1" in the in
                    // node's variable.
                    Assert.Equal("1", main.MainProject.Mem.Read(opcIn.MyVariable));
                    // The simulation is ended before Close runs.
                    Ui.Click(main, "st_EndSimulation_Click");
                }
                finally
                {
                    Close();
                }
            });
        }

        [Fact]
        public void PropertyGridListsTheServersAndTheirSignals()
        {
            Ui.Run(() =>
            {
                try
                {
                    mainForm main = Open("OPCSM.Plant.1");
                    Ui.Click(main, "propertiesToolStripMenuItem_Click");
                    // The list must hold exactly these two servers in this order.
                    Assert.Equal(new[] { "OPCSM.Simulation.1", "OPCSM.Plant.1" }, GridList("OPCServerConnection"));
                    Add(main, ElementTypeOSM.opc_in);
                    // The grid is refreshed so it shows the new in node instead of the project.
                    Ui.Call(main, "UpdateAfterFocusChange");
                    Assert.Contains("Plant.Heater.On", GridList("OPCSignalToRead"));
                }
                finally
                {
                    // The property window is a static field shared with later tests, so it is
                    // hidden here.
                    Ui.Field<wProperty>(typeof(mainForm), "frmPropertyWindow").Hide();
                    Close();
                }
            });
        }

        [Fact]
        public void WithoutAConnectionAnOpcNodeIsAddedDisabled()
        {
            Ui.Run(() =>
            {
                try
                {
                    mainForm main = Open("OPCSM.Plant.1", false);
                    // The wrapper belongs to the shared main window, so any connection from an
                    // earlier test is dropped explicitly.
                    Ui.Field<cOPCWrapper>(main, "opcwrap").OPCServer.Disconnect();
                    Assert.False(Add(main, ElementTypeOSM.opc_out).Enable);
                }
                finally
                {
                    Close();
                }
            });
        }

        [Fact]
        public void UnknownServerAndOtherMachinesAreRefused()
        {
            // This test runs off the UI thread and without a window, on its own wrapper.
            cOPCWrapper wrapper = new cOPCWrapper();
            wrapper.Connect("OPCSM.Nowhere.1", "localhost");
            Assert.Equal("", wrapper.OPCServer.ServerName);
            // Prefixing the machine name guarantees a host that is not this one.
            wrapper.Connect("OPCSM.Plant.1", "other-" + Environment.MachineName);
            Assert.NotEqual(1, wrapper.OPCServer.ServerState);
            Assert.Empty(wrapper.Signals());
        }
    }
}
