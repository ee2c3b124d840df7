/*
 * Checks the main window itself: its title, top menus and grid columns at start; the version
 * dialog's labels; and that a window moved and resized in one run reopens with the same location
 * and size in the next. The last test needs two runs in a row, because the bounds are restored
 * only at the next start.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace garrerio.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsTitleMenusAndTheNineColumns()
        {
            string mbx = Ui.MailBox("");
            Ui.Run(mbx, ui => {
                Assert.Equal("GarreRio - " + Path.Combine(mbx, "_admin", "users.csv"), ui.Main.Text);
                Assert.Equal(new[] { "ファイル(&F)", "設定(&S)", "ヘルプ(&H)" },
                    ui.Main.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal(9, ui.Grid.Columns.Count);
                Assert.Equal("アカウント設定", ui.Grid.Columns[8].HeaderText);
            });
        }

        [Fact]
        public void VersionInfoShowsProductAndVersion()
        {
            string shown = null;
            // An empty folder path is enough here, since no users are needed.
            Ui.Run("", ui => {
                ui.Answer(f => {
                    shown = string.Join("|", f.Controls.OfType<Label>().Select(l => l.Text));
                    Ui.Press("OK")(f);
                });
                ui.Click("ヘルプ", "バージョン情報");
            });
            // The labels are joined in control order; the expected version is the main program
            // assembly's.
            Assert.Equal("GarreRio|バージョン " + typeof(Form1).Assembly.GetName().Version, shown);
        }

        [Fact]
        public void NextStartRestoresPlaceSizeAndState()
        {
            Ui.Run("", ui => {
                ui.Main.Location = new Point(40, 30);
                ui.Main.Size = new Size(700, 400);
                // Closing here is what the next run's asserts depend on; Run then skips its own
                // Close, since the form is disposed.
                ui.Main.Close();
            });
            Ui.Run("", ui => {
                Assert.Equal(new Point(40, 30), ui.Main.Location);
                Assert.Equal(new Size(700, 400), ui.Main.Size);
                Assert.Equal(FormWindowState.Normal, ui.Main.WindowState);
            });
        }
    }
}
