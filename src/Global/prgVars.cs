using Selrerex.OPCStateMatic;

namespace OPCSM.Global
{
    /// <summary>
    /// Values the main window shares with its tool windows: the program name and what the property
    /// window shows.
    /// </summary>
    public class prgVars
    {
        public string nameOfProgram = "OPCSM";
        public bool isDocumentProperty = false;
        public bool isProjectProperty = false;
        public cDesignerOSM ActiveWindow = null;
    }
}
