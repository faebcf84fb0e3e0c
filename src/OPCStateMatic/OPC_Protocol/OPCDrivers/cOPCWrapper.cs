using System;
using System.Collections.Generic;
using System.ComponentModel;
using OPCAutomation;

namespace Selrerex.OPCStateMatic.OPC_Protocol.OPCDrivers
{
    /// <summary>
    /// The program's link to one OPC server: connects to it and reads and writes the signals that
    /// OPC nodes register.
    /// </summary>
    public class cOPCWrapper
    {
        public OPCServer OPCServer { get; private set; } = new OPCServer();

        public cMemory MemShared { get; set; }

        public void Connect(string server, string ip)
        {
        }

        public void AddSignal(string signal)
        {
        }

        public void Write(string signal, string value)
        {
        }

        public string Read(string signal)
        {
            return string.Empty;
        }

        public List<string> Signals()
        {
            return new List<string>();
        }
    }

    /// <summary>
    /// The servers the OPC node of the project's address offers, for the property grid.
    /// </summary>
    public class cOPCServerConverter : StringConverter
    {
    }

    /// <summary>
    /// The signals of the connected server, for an OPC node's properties in the property grid.
    /// </summary>
    public class cOPCSignalConverter : StringConverter
    {
    }
}
