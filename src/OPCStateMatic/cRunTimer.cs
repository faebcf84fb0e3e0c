using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using OPCSM_Main;
using Selrerex.OPCStateMatic.Elements;

namespace Selrerex.OPCStateMatic
{
    /// <summary>
    /// The simulator. Marked nodes hold a token; at each tick every node holding one acts on its
    /// variable, then each token moves on: along an arrow straight to a node, or through the first
    /// condition after the node whose script's value is not 0 to the nodes after that condition.
    /// A token with no way open stays. Stop puts back the marks and values of the start.
    /// </summary>
    public class cRunTimer
    {
        private Timer timer = new Timer();
        private Stopwatch clock = new Stopwatch();
        private Dictionary<cObjBaseOSM, bool> marksBefore = new Dictionary<cObjBaseOSM, bool>();
        private List<cMemory.tMemory> valuesBefore = new List<cMemory.tMemory>();
        private bool ended = false;
        private double lastTick = 0;

        public cRunTimer()
        {
            timer.Tick += (s, e) => ExecuteStep();
        }

        public cProjectOSM Project { get; set; }

        public ToolStripStatusLabel TimeIndicator_ToolStripLabel { get; set; }

        /// <summary>
        /// Project time follows the clock instead of TimeInterval per tick.
        /// </summary>
        public bool RealTimeMode { get; set; }

        /// <summary>
        /// Tick, in ms.
        /// </summary>
        public double TimeInterval { get; set; } = 100;

        /// <summary>
        /// Sends a line through cMessages for each node that acts.
        /// </summary>
        public bool DebugMode { get; set; }

        /// <summary>
        /// True from Execute until Stop.
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// Project time since the start, in ms.
        /// </summary>
        public double TimeRemaining { get; private set; }

        public bool RunTimerEnabled
        {
            get { return timer.Enabled; }
            set { timer.Enabled = value & !ended; }
        }

        private IEnumerable<cDocumentOSM> Documents
        {
            get { return Project == null ? Enumerable.Empty<cDocumentOSM>() : Project.Container.Select(d => d.Document); }
        }

        /// <summary>
        /// Keeps the marks and variable values that Stop puts back.
        /// </summary>
        public void GetStatusBeforeSimulation()
        {
            marksBefore.Clear();
            foreach (cDocumentOSM doc in Documents)
                foreach (cObjBaseOSM o in doc.Container)
                    marksBefore[o] = o.Marked;
            valuesBefore = Project.Mem.Container.Select(m => new cMemory.tMemory { ID = m.ID, Value = m.Value }).ToList();
        }

        /// <summary>
        /// Readies every node and takes, in each document, the marked nodes that may start a run
        /// and the nodes that show values.
        /// </summary>
        public void FirstNodesToBeginSimulation()
        {
            TimeRemaining = 0;
            TimeInterval = Project.MasterTimerInterval;
            ended = false;
            clock.Reset();
            foreach (cDesignerOSM designer in Project.Container)
            {
                cDocumentOSM doc = designer.Document;
                doc.InitialNodesForSimulation.Clear();
                foreach (cObjBaseOSM o in doc.Container)
                {
                    o.ParentDocument = designer;
                    o.MainProject = Project;
                    o.MarkedAsError = false;
                    o.InitializeSimulation();
                    if ((o.Marked & o.FirstlyMarkeable) | o.Indicable)
                        doc.InitialNodesForSimulation.Add(o);
                    else if (o.Marked & o.Markeable)
                        o.Marked = false;
                }
                doc.SimulationIsActive = true;
                designer.Redraw();
            }
        }

        public void Execute()
        {
            IsActive = true;
            timer.Interval = Math.Max(1, (int)TimeInterval);
            clock.Start();
            timer.Start();
        }

        /// <summary>
        /// Pauses a running simulation, or goes on with a paused one.
        /// </summary>
        public void Pause()
        {
            if (timer.Enabled)
            {
                timer.Stop();
                clock.Stop();
            }
            else if (IsActive & !ended)
            {
                clock.Start();
                timer.Start();
            }
        }

        /// <summary>
        /// Ends the run and puts back the marks and values it started with.
        /// </summary>
        public void Stop()
        {
            timer.Stop();
            clock.Reset();
            IsActive = false;
            ended = false;
            TimeRemaining = 0;
            if (Project == null)
                return;
            foreach (cDesignerOSM designer in Project.Container)
            {
                foreach (cObjBaseOSM o in designer.Document.Container)
                {
                    bool mark;
                    if (marksBefore.TryGetValue(o, out mark))
                        o.Marked = mark;
                    o.InitializeSimulation();
                }
                designer.Document.SimulationIsActive = false;
                designer.Redraw();
            }
            foreach (cMemory.tMemory m in valuesBefore)
                Project.Mem.Write(m.ID, m.Value);
        }

        /// <summary>
        /// One tick: the nodes holding a token act, then the tokens move on.
        /// </summary>
        public void ExecuteStep()
        {
            if (Project == null)
                return;
            lastTick = TimeRemaining;
            TimeRemaining = RealTimeMode ? clock.Elapsed.TotalMilliseconds : TimeRemaining + TimeInterval;
            foreach (cDesignerOSM designer in Project.Container)
            {
                cDocumentOSM doc = designer.Document;
                if (!doc.SimulationIsActive)
                    continue;
                foreach (cObjBaseOSM o in doc.Container.Where(x => x.Indicable))
                    o.History.Add(Project.Mem.ReadNumber(o.MyVariable));

                List<cObjBaseOSM> tokens = doc.Container.Where(x => x.Marked & x.Markeable).ToList();
                List<cObjBaseOSM> marks = new List<cObjBaseOSM>();
                foreach (cObjBaseOSM node in tokens)
                {
                    if (!Act(node))
                    {
                        marks.Add(node);
                        continue;
                    }
                    List<cObjBaseOSM> next = Way(node, doc);
                    if (next == null)
                    {
                        marks.Add(node);
                        continue;
                    }
                    node.PreparedToBeExecuted = false;
                    if (node.NodeType == ElementTypeOSM.bitstatus && !next.Contains(node))
                        Project.Mem.Write(node.MyVariable, "0");
                    marks.AddRange(next);
                }
                foreach (cObjBaseOSM o in doc.Container.Where(x => x.Markeable))
                    o.Marked = marks.Contains(o);
                designer.Redraw();
            }
            if (TimeIndicator_ToolStripLabel != null)
                TimeIndicator_ToolStripLabel.Text = "Time execution: " + TimeSpan.FromMilliseconds(TimeRemaining).ToString(@"hh\:mm\:ss\.fff");
        }

        /// <summary>
        /// What a node holding a token does to its variable. False while it keeps its token (a
        /// timer whose time has not passed).
        /// </summary>
        private bool Act(cObjBaseOSM node)
        {
            cMemory mem = Project.Mem;
            string id = node.MyVariable;
            bool firstTick = !node.PreparedToBeExecuted;
            node.PreparedToBeExecuted = true;
            switch (node.NodeType)
            {
                case ElementTypeOSM.state:
                case ElementTypeOSM.bitstatus:
                    mem.Write(id, "1");
                    break;
                case ElementTypeOSM.reset:
                    mem.Write(id, "0");
                    break;
                case ElementTypeOSM.counter:
                    mem.Write(id, mem.ReadNumber(id) + 1);
                    break;
                case ElementTypeOSM.variable:
                    mem.Write(id, node.Value);
                    break;
                case ElementTypeOSM.var_equation:
                    mem.Write(id, Evaluate(node));
                    break;
                case ElementTypeOSM.array:
                    string[] values = node.ArrayValues.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (values.Length != 0)
                        mem.Write(id, values[node.ArrayPosition++ % values.Length].Trim());
                    break;
                case ElementTypeOSM.timer:
                    // The token came at the tick before the first one the timer acts in.
                    if (firstTick)
                        node.TimeTokenArrived = lastTick;
                    double elapsed = TimeRemaining - node.TimeTokenArrived;
                    mem.Write(id, (decimal)elapsed);
                    if (elapsed < node.TimeDelay)
                        return false;
                    break;
                case ElementTypeOSM.stop:
                    timer.Stop();
                    clock.Stop();
                    break;
                case ElementTypeOSM.End:
                    timer.Stop();
                    clock.Stop();
                    ended = true;
                    break;
                case ElementTypeOSM.opc_out:
                    if (node.OPCWrapper != null && node.Enable)
                        node.OPCWrapper.Write(node.OPCSignalToWrite, mem.Read(id));
                    break;
                case ElementTypeOSM.opc_in:
                    if (node.OPCWrapper != null && node.Enable)
                        mem.Write(id, node.OPCWrapper.Read(node.OPCSignalToRead));
                    break;
            }
            Debug(node.Name + " [" + id + " = " + mem.Read(id) + "] fired");
            return true;
        }

        /// <summary>
        /// Where the token of a node goes: the node an arrow leads straight to, or the nodes after
        /// the first condition whose value is not 0; null when no way is open.
        /// </summary>
        private List<cObjBaseOSM> Way(cObjBaseOSM node, cDocumentOSM doc)
        {
            List<cArrowOSM> arrows = doc.Container.OfType<cArrowOSM>().ToList();
            foreach (cArrowOSM a in arrows.Where(x => x.NodeStart == node.Index))
            {
                cObjBaseOSM target = doc.Find(a.NodeEnd);
                if (target == null)
                    continue;
                if (target.NodeType != ElementTypeOSM.condition)
                {
                    if (target.Markeable)
                        return new List<cObjBaseOSM> { target };
                    continue;
                }
                decimal value = Evaluate(target);
                Project.Mem.Write(target.MyVariable, value);
                if (value != 0)
                {
                    Debug("Condition " + target.Name + " [" + target.MathExpression + "] passed");
                    return arrows.Where(x => x.NodeStart == target.Index).Select(x => doc.Find(x.NodeEnd)).Where(x => x != null && x.Markeable).ToList();
                }
            }
            return null;
        }

        /// <summary>
        /// The value of a node's script with its declared variables read from the project memory;
        /// a script that fails marks the node as error and gives 0.
        /// </summary>
        private decimal Evaluate(cObjBaseOSM node)
        {
            try
            {
                var parser = node.Parser;
                foreach (string v in node.MathVariables.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    parser.LocalVariables[v] = Project.Mem.ReadNumber(v);
                foreach (string c in node.MathConstants.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = c.Split('=');
                    if (pair.Length == 2)
                        parser.LocalVariables[pair[0]] = decimal.Parse(pair[1], CultureInfo.InvariantCulture);
                }
                return parser.Parse(node.MathExpression);
            }
            catch (Exception ex)
            {
                node.MarkedAsError = true;
                node.ErrorText = node.MathExpression == string.Empty ? "The script has no function." : ex.Message;
                Debug("Error in " + node.Name + ": " + node.ErrorText);
                return 0;
            }
        }

        private void Debug(string line)
        {
            if (DebugMode)
                cMessages.Instance.SendMessage(TimeSpan.FromMilliseconds(TimeRemaining).ToString(@"hh\:mm\:ss\.fff") + " " + line);
        }
    }
}
