/*
 * Tests of the simulator run through the main window's own handlers. Each one builds a small net
 * of nodes in a fresh project from InProject, then steps, starts, pauses or ends the run. It then
 * checks values in project memory, the variable viewer, debug console, error list, incidence
 * matrix or status bar. The helpers share state only through the `mainForm` singleton, and Add
 * must follow InProject so a document exists. Add links every given node into the new one, and
 * Cond puts a condition node between two nodes. Step clicks manual firing, and Pump runs the
 * message loop until a check holds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using OPCSM_Main;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;
using Xunit;
using T = Selrerex.OPCStateMatic.Elements.ElementTypeOSM;

namespace OPCSM.Tests
{
    public class SimulationTests
    {
        /// <summary>
        /// These properties read the singleton each time, so they follow the document set up by the
        /// current test.
        /// </summary>
        static mainForm M { get { return mainForm.Instance; } }
        static cDocumentOSM Doc { get { return M.ActiveDocument.Document; } }
        static cRunTimer Sim { get { return M.simulator; } }

        /// <summary>
        /// `tick` becomes the project's master timer interval; the status bar test shows each step
        /// adding one interval.
        /// </summary>
        internal static void InProject(int tick, Action body)
        {
            Ui.Run(() =>
            {
                string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(dir);
                M.MainProject = new cProjectOSM { Path = dir, File = "p.prj", Name = "p", MasterTimerInterval = tick };
                M.AddDocumentToProject();
                try { body(); }
                finally
                {
                    // Teardown ends any run before closing the project, then deletes the folder,
                    // even when the body throws.
                    Ui.Click(M, "st_EndSimulation_Click");
                    Ui.Call(M, "CloseProjectAction");
                    Directory.Delete(dir, true);
                }
            });
        }

        static cObjBaseOSM Add(T type, params cObjBaseOSM[] from)
        {
            M.AddElement(type, true);
            cObjBaseOSM o = Doc.LastElementAdded;
            foreach (cObjBaseOSM f in from)
                Doc.Connect(f, o);
            return o;
        }

        /// <summary>
        /// `expression` is evaluated over the variables named in `variables`; an expression of "1"
        /// with none passes a token every time.
        /// </summary>
        static cObjBaseOSM Cond(string expression, string variables, cObjBaseOSM from, cObjBaseOSM to)
        {
            cObjBaseOSM c = Add(T.condition, from);
            c.MathExpression = expression;
            c.MathVariables = variables;
            Doc.Connect(c, to);
            return c;
        }

        static cObjBaseOSM Marked(T type)
        {
            cObjBaseOSM o = Add(type);
            o.Marked = true;
            return o;
        }

        /// <summary>
        /// V reads a node's variable from project memory as text.
        /// </summary>
        static string V(cObjBaseOSM o) { return M.MainProject.Mem.Read(o.MyVariable); }

        static void Step(int n = 1)
        {
            for (int i = 0; i < n; i++)
                Ui.Click(M, "st_manualFired_Click");
        }

        /// <summary>
        /// The test holds the UI thread, so timer ticks and window refreshes only run when DoEvents
        /// pumps them. The final check is returned so a success at the deadline still counts; the
        /// default wait is 5 seconds.
        /// </summary>
        static bool Pump(Func<bool> until, int ms = 5000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return until();
        }

        // Set -> counter, counter back through "counter < 3", on through "counter >= 3" to a second Set.
        static cObjBaseOSM[] CountToThree()
        {
            cObjBaseOSM set1 = Marked(T.state), counter = Add(T.counter, set1);
            // The expression names the counter's own variable, and the same name is given as its
            // variable list.
            string x = counter.MyVariable;
            Cond(x + "<3", x, counter, counter);
            cObjBaseOSM set2 = Add(T.state);
            Cond(x + ">=3", x, counter, set2);
            return new[] { set1, counter, set2 };
        }

        [Fact]
        public void StepsShowTheCounterCountToThreeBeforeTheNextStepAndStopPutsAllBack()
        {
            InProject(100, () =>
            {
                cObjBaseOSM[] n = CountToThree();
                Ui.Click(M, "variableViewerToolStripMenuItem_Click");
                wVarView view = Ui.Field<wVarView>(typeof(mainForm), "frmVarViewer");
                ListView list = Ui.Field<ListView>(view, "lstVariables");
                Func<cObjBaseOSM, string> shown = o => list.Items.Cast<ListViewItem>().Where(i => i.Text == o.MyVariable).Select(i => i.SubItems[1].Text).FirstOrDefault();
                // One step is taken before the loop; each of the next three must show the counter
                // one higher while the second Set stays at 0.
                Step();
                foreach (string count in new[] { "1", "2", "3" })
                {
                    Step();
                    Assert.True(Pump(() => shown(n[1]) == count), "counter shows " + shown(n[1]));
                    Assert.Equal("0", shown(n[2]));
                }
                // The fifth step takes the ">=3" branch, marking the second Set while the counter
                // holds at 3.
                Step();
                Assert.True(Pump(() => shown(n[2]) == "1"));
                Assert.Equal("3", shown(n[1]));
                Ui.Click(M, "st_EndSimulation_Click");
                // Ending the run restores the first marking, with only the first Set marked.
                Assert.Equal(new[] { true, false, false }, n.Select(o => o.Marked));
                Assert.True(Pump(() => shown(n[1]) == "0" && shown(n[2]) == "0"));
                view.Hide();
            });
        }

        [Fact]
        public void StartRunsOnItsTimerPauseHoldsItAndRealTimeFollowsTheClock()
        {
            // With a 20 ms interval and an always-true loop condition, the counter grows on every
            // timer tick.
            InProject(20, () =>
            {
                cObjBaseOSM counter = Add(T.counter, Marked(T.state));
                Cond("1", "", counter, counter);
                // F5 starts the run through the key handler.
                Ui.Call(M, "OnKeyDown", new KeyEventArgs(Keys.F5));
                Assert.True(Pump(() => int.Parse(V(counter)) >= 2));
                // The pause handler toggles: the first click stops the timer and the second
                // resumes it.
                Ui.Click(M, "st_PauseSimulation_Click");
                Assert.False(Sim.RunTimerEnabled);
                string paused = V(counter);
                // Pumping a check that never holds simply waits 200 ms, about ten intervals, to
                // show the value stays put.
                Pump(() => false, 200);
                Assert.Equal(paused, V(counter));
                Ui.Click(M, "st_PauseSimulation_Click");
                Assert.True(Pump(() => V(counter) != paused));
                Ui.Click(M, "st_EndSimulation_Click");
                Assert.False(Sim.IsActive);
                Assert.Equal("0", V(counter));

                Stopwatch wall = Stopwatch.StartNew();
                Ui.Click(M, "tbStartOnRealTime_Click");
                Assert.True(Pump(() => int.Parse(V(counter)) >= 3));
                // Real-time runs are timed by the clock rather than by intervals. Three 20 ms
                // ticks would give 60, which fails the modulus test; the value must also not
                // exceed the measured wall time.
                Assert.True(Sim.TimeRemaining % 20 != 0 && Sim.TimeRemaining <= wall.Elapsed.TotalMilliseconds, "time " + Sim.TimeRemaining);
            });
        }

        [Fact]
        public void DebugModeWritesALineForEachFiringToTheConsole()
        {
            InProject(100, () =>
            {
                cObjBaseOSM set = Marked(T.state), counter = Add(T.counter, set);
                Cond("1", "", counter, counter);
                wDebug console = Ui.Field<wDebug>(typeof(mainForm), "frmDebugConsole");
                TextBox text = Ui.Field<TextBox>(console, "txtConsole");
                Ui.Click(M, "debugWindowToolStripMenuItem_Click");
                Ui.Click(M, "debugModeToolStripMenuItem_Click");
                // Only console text added after this point is examined.
                int before = text.TextLength;
                Step(3);
                Ui.Click(M, "debugModeToolStripMenuItem_Click");
                string[] fired = text.Text.Substring(before).Split('\n').Where(l => l.Contains("fired")).ToArray();
                Assert.Equal(3, fired.Length);
                // Each fired line ends "Name [variable = value] fired". The first step fires the
                // Set with 1, and the third fires the counter with 2.
                Assert.EndsWith(set.Name + " [" + set.MyVariable + " = 1] fired", fired[0].Trim());
                Assert.EndsWith(counter.Name + " [" + counter.MyVariable + " = 2] fired", fired[2].Trim());
                console.Hide();
            });
        }

        [Fact]
        public void ErrorListShowsTheNodeWhoseScriptFailsAndWhy()
        {
            InProject(100, () =>
            {
                // "Q9" is not among the condition's variables, which are empty, so evaluating it
                // fails on the first step.
                cObjBaseOSM bad = Cond("Q9+1", "", Marked(T.state), Add(T.state));
                Step();
                Assert.True(bad.MarkedAsError);
                Ui.Click(M, "errorListToolStripMenuItem_Click");
                wError window = Ui.Field<wError>(typeof(mainForm), "frmErrorWindow");
                // Single requires exactly one row; column 1 names the node and column 2 gives the
                // message.
                ListViewItem row = Ui.Field<ListView>(window, "lstErrors").Items.Cast<ListViewItem>().Single();
                Assert.Equal(bad.Name, row.SubItems[1].Text);
                Assert.Contains("Q9", row.SubItems[2].Text);
                window.Hide();
            });
        }

        [Fact]
        public void IncidenceMatrixHasARowPerTokenNodeAndAColumnPerCondition()
        {
            InProject(100, () =>
            {
                cObjBaseOSM a = Add(T.state), b = Add(T.counter, a);
                Add(T.indicator, a);
                Cond("1", "", a, b);
                Cond("1", "", b, a);
                Cond("1", "", b, b);
                Ui.Click(M, "generateIncidenceMatrixToolStripMenuItem_Click");
                // Rows are the state and the counter; the indicator gets none. The columns follow
                // the conditions in creation order. a→b gives -1 for a and +1 for b, b→a gives the
                // reverse, and the b→b loop takes and gives back one token, giving 0 for both.
                Assert.Equal(new[,] { { -1, 1, 0 }, { 1, -1, 0 } }, Doc.MatrixC);
                Form window = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Incidence matrix C - " + Doc.Name);
                window.Close();
            });
        }

        [Fact]
        public void StatusBarShowsTheTicksOfTheProjectInterval()
        {
            InProject(250, () =>
            {
                CountToThree();
                Step(3);
                // Three steps at 250 ms each give 750 ms in the status bar.
                Assert.Equal("Time execution: 00:00:00.750", Ui.Field<ToolStripStatusLabel>(M, "statusInformation").Text);
            });
        }

        [Fact]
        public void EachNodeTypeActsOnItsVariableByItsRule()
        {
            InProject(100, () =>
            {
                // `gate` is an unmarked state used only as a condition variable; writing 1 to it
                // later opens the way from `bit` to `after`.
                cObjBaseOSM reset = Marked(T.reset), bit = Marked(T.bitstatus), gate = Add(T.state), after = Add(T.state);
                Cond(gate.MyVariable, gate.MyVariable, bit, after);
                cObjBaseOSM variable = Marked(T.variable), equation = Marked(T.var_equation), array = Marked(T.array);
                cObjBaseOSM timer = Marked(T.timer), timed = Add(T.state, timer), empty = Marked(T.var_equation), button = Add(T.button);
                variable.Value = 7;
                equation.MathVariables = variable.MyVariable;
                equation.MathExpression = variable.MyVariable + "*2";
                array.ArrayValues = "5;7";
                timer.TimeDelay = 300;
                // The reset node's variable is set to 5 so the first step must show it cleared to
                // 0.
                M.MainProject.Mem.Write(reset.MyVariable, "5");
                Step();
                // The array shows its first value after the first step.
                Assert.Equal(new[] { "0", "1", "7", "5" }, new[] { V(reset), V(bit), V(variable), V(array) });
                Assert.True(empty.MarkedAsError);
                Assert.Equal("The script has no function.", empty.ErrorText);
                // Clicking the button's location toggles its variable: the first click gives 1,
                // the second 0.
                Ui.Call(M.ActiveDocument, "Paper_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, button.Location.X, button.Location.Y, 0));
                Assert.Equal("1", V(button));
                Ui.Call(M.ActiveDocument, "Paper_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, button.Location.X, button.Location.Y, 0));
                Assert.Equal("0", V(button));
                Step();
                // On the second step the equation gives 7*2 = 14, and the array moves to its
                // second value.
                Assert.Equal(new[] { "14", "7" }, new[] { V(equation), V(array) });
                // After two 100 ms steps the 300 ms timer still holds its token.
                Assert.True(bit.Marked && timer.Marked && !timed.Marked);
                M.MainProject.Mem.Write(gate.MyVariable, "1");
                Step();
                // On the third step the timer reaches 300 ms and passes to `timed`. The array
                // wraps from its second value back to 5, and the open gate moves bit's token to
                // `after`, clearing bit to 0.
                Assert.Equal(new[] { "0", "5" }, new[] { V(bit), V(array) });
                Assert.True(after.Marked && !bit.Marked && timed.Marked && !timer.Marked);
            });
        }

        [Theory]
        [InlineData(T.stop, true)]
        [InlineData(T.End, false)]
        public void StopPausesTheRunAndEndEndsIt(T type, bool pauseGoesOn)
        {
            InProject(20, () =>
            {
                Add(type, Marked(T.state));
                Ui.Click(M, "st_StartSimulation_Click");
                // Reaching either node switches the run timer off while the simulation stays
                // active.
                Assert.True(Pump(() => !Sim.RunTimerEnabled));
                Assert.True(Sim.IsActive);
                Ui.Click(M, "st_PauseSimulation_Click");
                // After a stop node, pause resumes the timer; after an End node it stays off.
                Assert.Equal(pauseGoesOn, Sim.RunTimerEnabled);
            });
        }
    }
}
