/*
 * Checks that the main window opens with its title and seven top-level menus. Other windows refer
 * to this same main-window instance, and the About box shows the main window's title as its
 * version.
 */
using System;
using System.Windows.Forms;
using OPCSM_Main;
using Xunit;

namespace OPCSM.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadsWithItsMenusAndOneInstanceForAllWindows()
        {
            Ui.Run(() =>
            {
                mainForm main = mainForm.Instance;
                main.Show();
                // DoEvents lets the window's load run before its title and menus are read.
                Application.DoEvents();
                Assert.StartsWith("OPCSM ", main.Text);
                Assert.Same(main, Ui.Field<mainForm>(typeof(wProperty), "frmMain"));
                Assert.Same(main, Ui.Field<mainForm>(typeof(wCommandEditor), "frmMain"));
                MenuStrip menu = Ui.Field<MenuStrip>(main, "menuStrip1");
                Assert.Equal(7, menu.Items.Count);

                Ui.Click(main, "tbAboutProgram_Click");
                Aboutme about = Ui.Field<Aboutme>(typeof(mainForm), "frmAboutMe");
                Assert.True(about.Visible);
                Assert.Equal(main.Text, Ui.Field<Label>(about, "lblVersion").Text);
                about.Hide();
            });
        }
    }
}
