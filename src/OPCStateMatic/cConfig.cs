using System;

namespace Selrerex.OPCStateMatic
{
    /// <summary>
    /// Program settings shared with the main window: the handler given to each entry of the recent
    /// projects menu.
    /// </summary>
    public class cConfig
    {
        public EventHandler EventRecentMenu { get; set; }
    }
}
