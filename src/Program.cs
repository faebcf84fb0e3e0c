/*
 * Sets up visual styles and text rendering, then runs the message loop with the shared main form
 * instance.
 */
using System;
using System.Windows.Forms;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;
using Selrerex.OPCStateMatic.OPC_Protocol;
using Selrerex.OPCStateMatic.OPC_Protocol.OPCDrivers;
using OPCSM_Main;

namespace OPCSM_Main
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal de la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Run returns only when mainForm.Instance closes, so closing that form ends the
            // application.
            System.Windows.Forms.Application.Run(mainForm.Instance);
        }
    }
}
