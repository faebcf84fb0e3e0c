using System;

namespace Selrerex.OPCStateMatic
{
    /// <summary>
    /// Signature of the events a designer raises towards the main window (cDesignerOSM.ExternalEvent).
    /// </summary>
    public delegate void cProcessEvents(object sender, cEventArgs e);

    /// <summary>
    /// What a designer asks the main window to do: show a context menu, refresh the windows that
    /// follow the active document, or track the focus.
    /// </summary>
    public enum commandType
    {
        Assign,
        Connect,
        Display,
        Update_after_delete_element,
        Needs_focus_document,
        Update_after_focus_change,
        clear_active_document,
        Update_explorer_window,
        Lost_focus,
        Get_focus,
        Prepare_lost_focus
    }

    public class cEventArgs : EventArgs
    {
        public cEventArgs(commandType command)
        {
            Command = command;
        }

        public commandType Command { get; set; }
    }
}
