/*
 * Opens the about box modally and, in its Shown handler, reads the version label and clicks OK.
 * The test checks the label's first and third lines and that the OK click starts closing the form.
 */
namespace SkyDB.Tests {
    using System.Windows.Forms;
    using Xunit;

    public class AboutTests {
        [Fact]
        public void AboutBoxShowsTheVersionAndOkCloses() {
            AboutUs about = new AboutUs();
            string[] lines = null;
            bool closing = false;
            bool closedByOk = false;

            about.FormClosing += (s, e) => closing = true;
            about.Shown += (s, e) => {
                // Splitting on '\n' alone leaves the trailing '\r' on each line, as the expected
                // strings show.
                lines = about.Controls["label2"].Text.Split('\n');
                ((Button)about.Controls["button1"]).PerformClick();
                closedByOk = closing;
                // Ends the dialog even when OK did not, so that a fault fails and doesn't hang.
                about.DialogResult = DialogResult.Abort;
            };
            about.ShowDialog();

            Assert.Equal("SkyDB Ver.2.00β\r", lines[0]);
            Assert.Equal("through TheSky6\r", lines[2]);
            Assert.True(closedByOk);
        }
    }
}
