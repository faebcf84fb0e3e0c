// A plain stand-in for the OPC automation wrapper, written for this project from its callers
// (mainForm.OPCServerList and cOPCWrapper). The real OPC server is a Windows COM server that
// commands plant devices; this one offers the servers and items listed in servers.xml, on this
// machine only, and its items keep the last value written to them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace OPCAutomation
{
    /// <summary>
    /// A connection to one OPC server of this machine.
    /// </summary>
    public class OPCServer
    {
        private static readonly object sync = new object();
        private static Dictionary<string, List<string>> offered;
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public OPCServer()
        {
            OPCGroups = new OPCGroups(this);
        }

        /// <summary>
        /// The connected server: null while none is attached, "" after a failed Connect.
        /// </summary>
        public string ServerName { get; private set; }

        /// <summary>
        /// 1 while connected (running), 0 otherwise.
        /// </summary>
        public int ServerState { get; private set; }

        public OPCGroups OPCGroups { get; private set; }

        /// <summary>
        /// The names of the servers a node offers; throws for a node that is not this machine.
        /// </summary>
        public Array GetOPCServers(object node)
        {
            CheckNode(node);
            return Offered().Keys.ToArray();
        }

        /// <summary>
        /// Connects to a server the node offers; for any other it throws and leaves ServerName "".
        /// </summary>
        public void Connect(string progID, object node)
        {
            Disconnect();
            ServerName = string.Empty;
            CheckNode(node);
            string name = Offered().Keys.FirstOrDefault(k => string.Equals(k, progID, StringComparison.OrdinalIgnoreCase));
            if (name == null)
                throw new ArgumentException("The OPC server '" + progID + "' is not offered on this machine.");
            ServerName = name;
            ServerState = 1;
        }

        public void Disconnect()
        {
            ServerName = null;
            ServerState = 0;
        }

        /// <summary>
        /// The IDs of the connected server's items.
        /// </summary>
        public OPCBrowser CreateBrowser()
        {
            return new OPCBrowser(Items());
        }

        /// <summary>
        /// The item IDs of the connected server; throws while not connected.
        /// </summary>
        internal List<string> Items()
        {
            if (ServerState != 1)
                throw new InvalidOperationException("The OPC server is not connected.");
            return Offered()[ServerName];
        }

        internal static object ReadValue(string key)
        {
            lock (sync)
            {
                object value;
                return values.TryGetValue(key, out value) ? value : null;
            }
        }

        internal static void WriteValue(string key, object value)
        {
            lock (sync)
            {
                values[key] = value;
            }
        }

        private static void CheckNode(object node)
        {
            string name = Convert.ToString(node).Trim();
            string[] local = { "", "localhost", "127.0.0.1", "::1", Environment.MachineName };
            if (!local.Any(l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("The OPC node '" + name + "' is not this machine.");
        }

        private static Dictionary<string, List<string>> Offered()
        {
            lock (sync)
            {
                if (offered == null)
                {
                    // The list is copied next to the program (its assembly may run from a shadow copy).
                    string dir = AppDomain.CurrentDomain.BaseDirectory;
                    XDocument xml = XDocument.Load(Path.Combine(dir, "stubs", "OPCAutomation", "servers.xml"));
                    offered = xml.Root.Elements("server").ToDictionary(
                        s => (string)s.Attribute("name"),
                        s => s.Elements("item").Select(i => (string)i.Attribute("id")).ToList());
                }
                return offered;
            }
        }
    }

    public class OPCGroups
    {
        private readonly OPCServer server;

        internal OPCGroups(OPCServer server)
        {
            this.server = server;
        }

        public OPCGroup Add(string name)
        {
            server.Items();
            return new OPCGroup { Name = name, OPCItems = new OPCItems(server) };
        }
    }

    public class OPCGroup
    {
        public string Name { get; internal set; }

        public OPCItems OPCItems { get; internal set; }
    }

    public class OPCItems
    {
        private readonly OPCServer server;

        internal OPCItems(OPCServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// Adds an item of the connected server; throws for an ID the server does not offer.
        /// </summary>
        public OPCItem AddItem(string itemID, int clientHandle)
        {
            if (!server.Items().Contains(itemID))
                throw new ArgumentException("The OPC server has no item '" + itemID + "'.");
            return new OPCItem(server, itemID, clientHandle);
        }
    }

    /// <summary>
    /// One item of a server. Its value lives with the server's item, so every connection to that
    /// server sees the last value written.
    /// </summary>
    public class OPCItem
    {
        private readonly OPCServer server;
        private readonly string serverName;
        private readonly string key;

        internal OPCItem(OPCServer server, string itemID, int clientHandle)
        {
            this.server = server;
            serverName = server.ServerName;
            key = serverName + "\n" + itemID;
            ClientHandle = clientHandle;
        }

        public int ClientHandle { get; private set; }

        public object Value
        {
            get
            {
                CheckConnected();
                return OPCServer.ReadValue(key);
            }
        }

        public void Write(object value)
        {
            CheckConnected();
            OPCServer.WriteValue(key, value);
        }

        private void CheckConnected()
        {
            if (server.ServerState != 1 || server.ServerName != serverName)
                throw new InvalidOperationException("The item's OPC server is not connected.");
        }
    }

    /// <summary>
    /// The item IDs of a server.
    /// </summary>
    public class OPCBrowser : IEnumerable
    {
        private readonly List<string> itemIDs;

        internal OPCBrowser(List<string> itemIDs)
        {
            this.itemIDs = itemIDs;
        }

        public IEnumerator GetEnumerator()
        {
            return itemIDs.GetEnumerator();
        }
    }
}
