using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Selrerex.OPCStateMatic.Elements
{
    /// <summary>
    /// The simulation side of an element: what it may hold, what the user sets for a run, and its
    /// state during one.
    /// </summary>
    public partial class cObjBaseOSM
    {
        [Category("Simulation"), Description("Value a Variable node gives its variable.")]
        public decimal Value { get; set; }

        [Category("Simulation"), Description("Time in ms a Timer node keeps its token.")]
        public int TimeDelay { get; set; } = 1000;

        [Category("Simulation"), Description("Values an Array node gives its variable in turn, separated by ';'.")]
        public string ArrayValues { get; set; } = string.Empty;

        [XmlIgnore, Browsable(false)]
        public bool MarkedAsError { get; set; }

        /// <summary>
        /// Why the node was marked as error.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public string ErrorText { get; set; } = string.Empty;

        [XmlIgnore, Browsable(false)]
        public bool PreparedToBeExecuted { get; set; }

        /// <summary>
        /// Project time (ms) when a timer took its token.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public double TimeTokenArrived { get; set; }

        /// <summary>
        /// Position of the next value of an Array node.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public int ArrayPosition { get; set; }

        /// <summary>
        /// Values a Graphic node has shown during the run.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public List<decimal> History { get; } = new List<decimal>();

        /// <summary>
        /// Nodes that can hold a token (conditions are transitions and hold none).
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool Markeable { get { return !IsSquareFigure & HasVariable; } }

        /// <summary>
        /// Nodes that may hold a token when a run starts.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool FirstlyMarkeable { get { return Markeable & NodeType != ElementTypeOSM.End & NodeType != ElementTypeOSM.stop; } }

        /// <summary>
        /// Nodes that show their variable at every tick of a run.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool Indicable
        {
            get { return NodeType == ElementTypeOSM.button | NodeType == ElementTypeOSM.indicator | NodeType == ElementTypeOSM.graphic; }
        }

        /// <summary>
        /// Clears what a previous run left on the node.
        /// </summary>
        public void InitializeSimulation()
        {
            PreparedToBeExecuted = false;
            TimeTokenArrived = 0;
            ArrayPosition = 0;
            History.Clear();
            if (!MarkedAsError)
                ErrorText = string.Empty;
        }
    }
}
