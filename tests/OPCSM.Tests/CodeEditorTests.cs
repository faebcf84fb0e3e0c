/*
 * These tests cover the script editor window of mainForm. They open it three ways (menu, F8, the
 * element's context menu) and check its syntax colours, Ctrl+K completion, verification on Send
 * and on closing, and that a script survives Save All and a reload. Each test runs its body inside
 * WithProject. WithProject builds a throwaway project in a new temporary folder, then hides the
 * editor, closes the project and deletes the folder afterwards. The editor, its text box and its
 * status label are looked up again from mainForm each time they are used, so every assertion reads
 * the window's current state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using OPCSM_Main;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;
using Xunit;

namespace OPCSM.Tests
{
    public class CodeEditorTests
    {
        private const string Good = "define{X1} function{X1 > 2}";

        private static wCommandEditor Editor => Ui.Field<wCommandEditor>(typeof(mainForm), "frmCommandLine");
        private static FastColoredTextBox Box => Ui.Field<FastColoredTextBox>(Editor, "txtBox");
        private static string Status => Ui.Field<ToolStripStatusLabel>(Editor, "txtErrorInfo").Text;

        // A fresh project whose document holds a variable (X1) and then the selected element of the given type.
        private static void WithProject(Action<mainForm, cObjBaseOSM, string> body, ElementTypeOSM type = ElementTypeOSM.condition)
        {
            // A GUID-named folder gives each test its own empty project directory.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            Ui.Run(() =>
            {
                mainForm m = mainForm.Instance;
                // The form's earlier visibility is remembered so that the finally block hides it
                // again only if it was hidden before the test.
                bool shown = m.Visible;
                m.Show();
                try
                {
                    m.MainProject = new cProjectOSM { Path = dir, File = "p.prj", Name = "p" };
                    m.AddDocumentToProject();
                    m.AddElement(ElementTypeOSM.variable, true);
                    m.AddElement(type, true);
                    body(m, m.ActiveDocument.Document.SelectedElement, dir);
                }
                finally
                {
                    // The editor is hidden before the project closes, so the next test starts with
                    // the editor closed.
                    Editor.Hide();
                    Ui.Call(m, "CloseProjectAction");
                    if (!shown)
                        m.Hide();
                }
            });
            Directory.Delete(dir, true);
        }

        private static void Send(string code)
        {
            Box.Text = code;
            Ui.Click(Editor, "sendToolStripMenuItem_Click");
        }

        private static void Open(mainForm m, string how)
        {
            // "F8" goes through mainForm's key handler. Any other value is taken as the name of a
            // click handler on mainForm.
            if (how == "F8")
                Ui.Call(m, "OnKeyDown", new KeyEventArgs(Keys.F8));
            else
                Ui.Click(m, how);
        }

        [Theory]
        [InlineData("scriptEditorToolStripMenuItem_Click", ElementTypeOSM.condition)]
        [InlineData("F8", ElementTypeOSM.var_equation)]
        [InlineData("contextmenu_element_command_event", ElementTypeOSM.condition)]
        public void MenuKeyAndNodeMenuShowTheSelectedScriptColoured(string how, ElementTypeOSM type)
        {
            WithProject((m, el, dir) =>
            {
                el.Command = "// check\r\ndefine{X1} function{max(X1, 1) > 2}";
                Open(m, how);
                Assert.True(Editor.Visible);
                // Line endings are made the same on both sides, because the box may hold CRLF or
                // LF for the same script.
                Assert.Equal(el.Command.Replace("\r\n", "\n"), Box.Text.Replace("\r\n", "\n"));
                // IndexOf finds the first occurrence, so "X1" checks the copy inside define{} and
                // ">" checks the comparison. Only the first character of each word is selected and
                // its colour read.
                Func<string, int> colourOf = word =>
                {
                    Box.SelectionStart = Box.Text.IndexOf(word);
                    Box.SelectionLength = 1;
                    return Box.SelectionColor.ToArgb();
                };
                Assert.Equal(Color.Blue.ToArgb(), colourOf("define"));
                Assert.Equal(Color.Blue.ToArgb(), colourOf("function"));
                Assert.Equal(Color.Blue.ToArgb(), colourOf("max"));
                Assert.Equal(Color.Green.ToArgb(), colourOf("// check"));
                Assert.Equal(Color.Red.ToArgb(), colourOf(">"));
                Assert.Equal(Color.Black.ToArgb(), colourOf("X1"));
            }, type);
        }

        [Fact]
        public void CtrlKListsTheProjectVariablesAndTheParserFunctions()
        {
            WithProject((m, el, dir) =>
            {
                Open(m, "scriptEditorToolStripMenuItem_Click");
                KeyEventArgs k = new KeyEventArgs(Keys.Control | Keys.K);
                // Handled being true shows the editor consumed Ctrl+K itself. The menu's items are
                // copied first and the menu is then hidden, so it does not stay open after the
                // test.
                Ui.Call(Editor, "TxtBox_KeyDown", Box, k);
                AutocompleteMenu menu = Ui.Field<AutocompleteMenu>(Editor, "txtBoxAutoComplete");
                string[] items = menu.Items.Items.Cast<AutocompleteItem>().Select(i => i.Text).ToArray();
                Ui.Call(menu, "Hide");
                Assert.True(k.Handled);
                foreach (string expected in new[] { "X1", "X2", "sqrt", "max", "define", "function" })
                    Assert.Contains(expected, items);
            });
        }

        [Theory]
        [InlineData(Good, "All code is ok.")]
        [InlineData("function{X1 > 2}", "Error: This variable has not been declarated. Please add it to DEFINE section.")]
        [InlineData("define{X1} function{3 > 2}", "Error: This variable is never used. Remove this or use it.")]
        [InlineData("define{X1} function{X1 +}", "Error: Expression code is not correct.")]
        [InlineData("define{X1,X10} function{X10 > 2}", "Error: This variable is never used. Remove this or use it.")]
        [InlineData("define{X10} function{X10 > 2}", "Error: Expression code is not correct.")]
        public void SendStoresOnlyCodeThatVerifies(string code, string status)
        {
            WithProject((m, el, dir) =>
            {
                // X10 is given the text "high" in project memory. In the last case, X10 is
                // declared and used but still fails as incorrect code. In the case before it, the
                // unused X1 is reported first.
                m.MainProject.Mem.Write("X10", "high");
                Open(m, "scriptEditorToolStripMenuItem_Click");
                Send(code);
                Assert.Equal(status, Status);
                // Only Good is stored. Every failing Send leaves Command, MathVariables and
                // MathExpression empty. The stored expression loses its spaces, so "X1 > 2"
                // becomes "X1>2".
                bool ok = code == Good;
                Assert.Equal(ok ? code : "", el.Command);
                Assert.Equal(ok ? "X1" : "", el.MathVariables);
                Assert.Equal(ok ? "X1>2" : "", el.MathExpression);
                // The editor stays open after Send whether or not the code verified.
                Assert.True(Editor.Visible);
            });
        }

        [Fact]
        public void ClosingStoresVerifiedCodeAndStaysOpenOnError()
        {
            WithProject((m, el, dir) =>
            {
                Open(m, "scriptEditorToolStripMenuItem_Click");
                // The bad code is tried first and Good second, in the same window. Cancel is true
                // both times: on error the window stays visible and nothing is stored, while Good
                // is stored and the window hidden.
                foreach (string code in new[] { "define{X1} function{X1 +}", Good })
                {
                    Box.Text = code;
                    FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    Ui.Call(Editor, "wCommandEditor_FormClosing", Editor, e);
                    Assert.True(e.Cancel);
                    Assert.Equal(code != Good, Editor.Visible);
                    Assert.Equal(code == Good ? "X1>2" : "", el.MathExpression);
                }
            });
        }

        [Fact]
        public void CloseWithoutDebugStoresTheCodeAsItIs()
        {
            WithProject((m, el, dir) =>
            {
                Open(m, "scriptEditorToolStripMenuItem_Click");
                // The commented line's const{1} is ignored and const{2} is stored as "2". The
                // invalid expression "X1+" is stored without any check.
                Box.Text = "// const{1}\nconst{2} define{X1} function{X1 +}";
                Ui.Click(Editor, "closeToolStripMenuItem_Click");
                Assert.False(Editor.Visible);
                Assert.Equal(Box.Text, el.Command);
                Assert.Equal("X1+", el.MathExpression);
                Assert.Equal("2", el.MathConstants);
            });
        }

        [Fact]
        public void F8OpensTheEditorOnlyForAScriptableSelection()
        {
            WithProject((m, el, dir) =>
            {
                ToolStripStatusLabel status = Ui.Field<ToolStripStatusLabel>(m, "statusInformation");
                // With a variable selected, F8 leaves the editor shut. With nothing selected, it
                // puts a prompt in the status bar instead.
                Open(m, "F8");
                Assert.False(Editor.Visible);
                m.ActiveDocument.Document.SelectedElement = null;
                Open(m, "F8");
                Assert.Equal("Please, select one element", status.Text);
                Assert.False(Editor.Visible);
            }, ElementTypeOSM.variable);
        }

        [Fact]
        public void ScriptedConditionKeepsItsScriptAfterSaveAllAndReopen()
        {
            string cwd = Environment.CurrentDirectory;
            WithProject((m, el, dir) =>
            {
                // The working directory is switched for the save and the load, and restored in
                // finally so a failure does not leave later tests in the temporary folder.
                Environment.CurrentDirectory = dir;
                try
                {
                    Open(m, "scriptEditorToolStripMenuItem_Click");
                    Send(Good);
                    Ui.Click(m, "saveAllToolStripMenuItem_Click");
                    Ui.Call(m, "LoadSelectedProject", Path.Combine(dir, "p.prj"));
                }
                finally
                {
                    Environment.CurrentDirectory = cwd;
                }
                // Single also asserts that the reloaded document holds exactly one condition.
                // NotSame proves it is a newly loaded object rather than the one edited above.
                cObjBaseOSM loaded = m.ActiveDocument.Document.Container.Single(o => o.NodeType == ElementTypeOSM.condition);
                Assert.NotSame(el, loaded);
                Assert.Equal("X1", loaded.MathVariables);
                Assert.Equal("X1>2", loaded.MathExpression);
            });
        }
    }
}
