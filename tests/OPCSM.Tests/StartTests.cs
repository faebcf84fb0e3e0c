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
                Application.DoEvents();
                Assert.StartsWith("OPCSM ", main.Text);
                Assert.Same(main, Ui.Field<mainForm>(typeof(wProperty), "frmMain"));
                Assert.Same(main, Ui.Field<mainForm>(typeof(wCommandEditor), "frmMain"));
                MenuStrip menu = Ui.Field<MenuStrip>(main, "menuStrip1");
                Assert.Equal(7, menu.Items.Count);
            });
        }
    }
}
