/*
 * Drives the About and Help entries of the main window against a fresh database. About must show a
 * form whose label carries all five product texts, and Help must report a failure while Help.pdf
 * is missing from the program folder.
 */
extern alias app;
using System.IO;
using System.Text;
using Xunit;
using FrmAbout = app::RC_4H.FrmAbout;
using FrmMain = app::RC_4H.FrmMain;
using Language = app::RC_4H.Language;

namespace RC_4H.Tests
{
    /// <summary>Job 15: About and Help.</summary>
    public class AboutTests
    {
        [Fact]
        public void About_shows_the_product_texts_and_Help_pdf_stands_beside_the_program()
        {
            FrmMain main = Harness.Start(Path.Combine(Harness.NewFolder(), "RC4H.sdf"));
            try
            {
                Harness.Click(main, "aboutToolStripMenuItem_Click");
                FrmAbout about = null;
                // The click returns nothing, so the form it opened is looked up among the open
                // forms; about stays null, and the next assertion fails, if none is an FrmAbout.
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                    if (f is FrmAbout)
                        about = (FrmAbout)f;
                Assert.NotNull(about);
                foreach (string text in new[] { Language.LNG_ProductName, Language.LNG_Veision, Language.LNG_CopyRight, Language.LNG_URL, Language.LNG_Description })
                    Assert.Contains(text, about.lblText.Text);
                about.Close();

                // Without Help.pdf, Help tells that it failed.
                string file = Path.Combine(Harness.Dir, "Help.pdf");
                using (Boxes boxes = new Boxes())
                {
                    File.Move(file, file + ".away");
                    try
                    {
                        Harness.Click(main, "helpToolStripMenuItem_Click");
                    }
                    finally
                    {
                        File.Move(file + ".away", file);
                    }
                    Assert.True(boxes.Saw(Language.LNG_HelpTopic + " " + Language.LNG_Fail));
                }
            }
            finally
            {
                Harness.Stop(main);
            }
            // The file is read after the window stops and after it has been moved back. Its raw
            // bytes start with the PDF header, and parentheses inside a PDF string are escaped
            // with backslashes, so the menu text reads (Connect \(Tool > Connection\).
            string help = Encoding.ASCII.GetString(File.ReadAllBytes(Path.Combine(Harness.Dir, "Help.pdf")));
            Assert.StartsWith("%PDF", help);
            Assert.Contains("(Connect \\(Tool > Connection\\)", help);
        }
    }
}
