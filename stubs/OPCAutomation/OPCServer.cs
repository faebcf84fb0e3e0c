using System;

namespace OPCAutomation
{
    public class OPCServer
    {
        public string ServerName { get; private set; }
        public int ServerState { get; private set; }
        public Array GetOPCServers(object node) { return new string[0]; }
    }
}
