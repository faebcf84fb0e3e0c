/*
 * Builds a top-down column of buttons, one for each ElementTypeOSM value except generic_element
 * and generic_arrow. Each button keeps its type in Tag. A click passes that type, with true, to
 * frmMain.AddElement, but only while a document is active. A close by the user only hides the
 * window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selrerex.OPCStateMatic.Elements;

namespace OPCSM_Main
{
    /// <summary>
    /// Toolbox: one button for each element type; a click adds that type to the active document
    /// the way the main window's menus do.
    /// </summary>
    public class wToolBox : Form
    {
        private static mainForm frmMain = mainForm.Instance;
        private FlowLayoutPanel panel = new FlowLayoutPanel();

        public wToolBox()
        {
            Text = "Toolbox";
            Size = new Size(150, 520);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            TopMost = true;
            panel.Dock = DockStyle.Fill;
            panel.FlowDirection = FlowDirection.TopDown;
            foreach (ElementTypeOSM t in Enum.GetValues(typeof(ElementTypeOSM)))
            {
                // The two generic types get no button.
                if (t == ElementTypeOSM.generic_element | t == ElementTypeOSM.generic_arrow)
                    continue;
                Button b = new Button();
                // The label is the part of the menu name before the first underscore, so "A_B"
                // shows as "A".
                b.Text = t.MenuName().Split('_')[0];
                // The shared click handler reads the type back from the sender's Tag.
                b.Tag = t;
                b.Width = 120;
                b.Click += (s, e) =>
                {
                    // A click with no active document does nothing.
                    if (frmMain.ActiveDocument != null)
                        frmMain.AddElement((ElementTypeOSM)((Button)s).Tag, true);
                };
                panel.Controls.Add(b);
            }
            Controls.Add(panel);
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }
    }
}
