using System.ComponentModel;
using System.Xml.Serialization;
using Selrerex.OPCStateMatic.OPC_Protocol.OPCDrivers;

namespace Selrerex.OPCStateMatic.Elements
{
    /// <summary>
    /// The OPC side of an element: OPC Out writes its variable to a signal, OPC In reads a signal
    /// into its variable, through the project's OPC wrapper.
    /// </summary>
    public partial class cObjBaseOSM
    {
        private string opcSignalToWrite = string.Empty;
        private string opcSignalToRead = string.Empty;

        [XmlIgnore, Browsable(false)]
        public bool IsOPCNode { get { return NodeType == ElementTypeOSM.opc_out | NodeType == ElementTypeOSM.opc_in; } }

        [XmlIgnore, Browsable(false)]
        public cOPCWrapper OPCWrapper { get; set; }

        [XmlIgnore, Browsable(false)]
        public bool ConnectedToOPCServer { get; set; }

        /// <summary>
        /// False until the signal list of the property grid has been read from the server.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool opclistwasfilled { get; set; }

        [XmlIgnore, Category("OPC"), Description("A disabled OPC node does not exchange values.")]
        public bool Enable { get; set; } = true;

        /// <summary>
        /// Signal an OPC Out node writes; setting it registers the signal with the wrapper.
        /// </summary>
        [Category("OPC"), TypeConverter(typeof(cOPCSignalConverter))]
        public string OPCSignalToWrite
        {
            get { return opcSignalToWrite; }
            set
            {
                opcSignalToWrite = value ?? string.Empty;
                if (OPCWrapper != null && opcSignalToWrite != string.Empty)
                    OPCWrapper.AddSignal(opcSignalToWrite);
            }
        }

        /// <summary>
        /// Signal an OPC In node reads; setting it registers the signal with the wrapper.
        /// </summary>
        [Category("OPC"), TypeConverter(typeof(cOPCSignalConverter))]
        public string OPCSignalToRead
        {
            get { return opcSignalToRead; }
            set
            {
                opcSignalToRead = value ?? string.Empty;
                if (OPCWrapper != null && opcSignalToRead != string.Empty)
                    OPCWrapper.AddSignal(opcSignalToRead);
            }
        }
    }
}
