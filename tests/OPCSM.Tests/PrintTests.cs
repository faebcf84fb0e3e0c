/*
 * Checks the print path on a one-element project set up by `SimulationTests.InProject`. It draws a
 * state element in printer mode into a white bitmap and expects ink inside its bounds, no pure
 * blue, and white well outside. A second test expects an error box from the print menu when no
 * printer is configured.
 */
using System.Drawing;
using System.Drawing.Printing;
using OPCSM_Main;
using Selrerex.OPCStateMatic;
using Selrerex.OPCStateMatic.Elements;
using Xunit;

namespace OPCSM.Tests
{
    public class PrintTests
    {
        [Fact]
        public void PrintDocumentDrawsTheElementsWithoutSelectionColour()
        {
            SimulationTests.InProject(100, () =>
            {
                mainForm.Instance.AddElement(ElementTypeOSM.state, true);
                cDocumentOSM doc = mainForm.Instance.ActiveDocument.Document;
                Rectangle r = doc.LastElementAdded.Bounds;
                // Printer mode at zoom 1 makes element bounds line up with bitmap pixels.
                doc.PrinterMode = true;
                doc.Zoom = 1;
                int ink = 0, blue = 0;
                using (Bitmap page = new Bitmap(doc.DocumentSize.Width, doc.DocumentSize.Height))
                {
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        doc.PrintDocument(g);
                    }
                    // Both edges of the bounds are included in the scan.
                    for (int x = r.Left; x <= r.Right; x++)
                        for (int y = r.Top; y <= r.Bottom; y++)
                        {
                            int c = page.GetPixel(x, y).ToArgb();
                            // More than 50 non-white pixels count as the element having been
                            // drawn; any exact blue pixel fails the test.
                            ink += c != Color.White.ToArgb() ? 1 : 0;
                            blue += c == Color.Blue.ToArgb() ? 1 : 0;
                        }
                    Assert.Equal(Color.White.ToArgb(), page.GetPixel(r.Right + 100, r.Bottom + 100).ToArgb());
                }
                Assert.True(ink > 50);
                Assert.Equal(0, blue);
            });
        }

        [Fact]
        public void PrintWithoutPrinterSaysSo()
        {
            // Only the no-printer path is tested, so a machine with a valid printer skips it.
            if (new PrinterSettings().IsValid)
                return;
            SimulationTests.InProject(100, () =>
            {
                // AnswerBoxes clicks OK on the box and returns its text.
                string boxes = Ui.AnswerBoxes(() => Ui.Click(mainForm.Instance, "printToolStripMenuItem_Click"));
                Assert.StartsWith("Printer error: There isn't any configured printer.", boxes);
            });
        }
    }
}
