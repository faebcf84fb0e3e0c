using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using OPCAutomation;
using Selrerex.OPCStateMatic.Elements;

namespace Selrerex.OPCStateMatic.OPC_Protocol.OPCDrivers
{
    /// <summary>
    /// The program's link to one OPC server: connects to it and reads and writes the signals that
    /// OPC nodes register.
    /// </summary>
    public class cOPCWrapper
    {
        private readonly List<string> signals = new List<string>();
        private readonly Dictionary<string, OPCItem> items = new Dictionary<string, OPCItem>();
        private OPCGroup group;

        public OPCServer OPCServer { get; private set; } = new OPCServer();

        /// <summary>
        /// The project memory the simulation runs on; mainForm points it at project.Mem.
        /// </summary>
        public cMemory MemShared { get; set; }

        /// <summary>
        /// Drops the current connection and connects to a server of the node at ip, registering
        /// again the signals registered before. A failure leaves ServerName "".
        /// </summary>
        public void Connect(string server, string ip)
        {
            OPCServer.Disconnect();
            items.Clear();
            group = null;
            try
            {
                OPCServer.Connect(server, ip);
                group = OPCServer.OPCGroups.Add("OPCSM");
            }
            catch (Exception)
            {
                return;
            }
            foreach (string signal in signals)
                Register(signal);
        }

        /// <summary>
        /// Registers a signal with the server; while not connected it is only remembered.
        /// </summary>
        public void AddSignal(string signal)
        {
            if (string.IsNullOrEmpty(signal))
                return;
            if (!signals.Contains(signal))
                signals.Add(signal);
            Register(signal);
        }

        /// <summary>
        /// Writes a value to a registered signal: a number when the text is one.
        /// </summary>
        public void Write(string signal, string value)
        {
            OPCItem item;
            if (signal == null || !items.TryGetValue(signal, out item))
                return;
            decimal number;
            try
            {
                if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                    item.Write(number);
                else
                    item.Write(value);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The value of a registered signal as invariant text; "" when unknown.
        /// </summary>
        public string Read(string signal)
        {
            OPCItem item;
            if (signal == null || !items.TryGetValue(signal, out item))
                return string.Empty;
            try
            {
                return Convert.ToString(item.Value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The item IDs the connected server offers; empty when not connected.
        /// </summary>
        public List<string> Signals()
        {
            if (OPCServer.ServerState != 1)
                return new List<string>();
            return OPCServer.CreateBrowser().Cast<string>().ToList();
        }

        private void Register(string signal)
        {
            if (group == null || OPCServer.ServerState != 1 || items.ContainsKey(signal))
                return;
            try
            {
                items[signal] = group.OPCItems.AddItem(signal, items.Count + 1);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// The servers the OPC node of the project's address offers, for the property grid; the user
    /// may also type a name.
    /// </summary>
    public class cOPCServerConverter : StringConverter
    {
        private static readonly ConditionalWeakTable<cProjectOSM, StandardValuesCollection> lists = new ConditionalWeakTable<cProjectOSM, StandardValuesCollection>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Read once from the node, then again after the project's opclistwasfilled is cleared.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            cProjectOSM project = context == null ? null : context.Instance as cProjectOSM;
            if (project == null)
                return new StandardValuesCollection(new string[0]);
            StandardValuesCollection list;
            if (!project.opclistwasfilled || !lists.TryGetValue(project, out list))
            {
                string[] servers;
                try
                {
                    servers = new OPCServer().GetOPCServers(project.OPCServerConnectionIP).Cast<object>().Select(s => s.ToString()).ToArray();
                }
                catch (Exception)
                {
                    servers = new string[0];
                }
                list = new StandardValuesCollection(servers);
                lists.Remove(project);
                lists.Add(project, list);
                project.opclistwasfilled = true;
            }
            return list;
        }
    }

    /// <summary>
    /// The signals of the connected server, for an OPC node's properties in the property grid.
    /// </summary>
    public class cOPCSignalConverter : StringConverter
    {
        private static readonly ConditionalWeakTable<cObjBaseOSM, StandardValuesCollection> lists = new ConditionalWeakTable<cObjBaseOSM, StandardValuesCollection>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// The node's wrapper's signals (the first node's for a group), read once, then again
        /// after the node's opclistwasfilled is cleared.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            object instance = context == null ? null : context.Instance;
            object[] group = instance as object[];
            cObjBaseOSM node = (group != null && group.Length > 0 ? group[0] : instance) as cObjBaseOSM;
            if (node == null)
                return new StandardValuesCollection(new string[0]);
            StandardValuesCollection list;
            if (!node.opclistwasfilled || !lists.TryGetValue(node, out list))
            {
                list = new StandardValuesCollection(node.OPCWrapper == null ? new List<string>() : node.OPCWrapper.Signals());
                lists.Remove(node);
                lists.Add(node, list);
                node.opclistwasfilled = true;
            }
            return list;
        }
    }
}
