/*
 * Tests the basic-info dialog opened from the settings menu. Each test starts the main window with
 * Ui.Run, queues one answer per expected dialog, clicks the menu item, and then checks the
 * dialog's boxes, the stored folder setting and the two files beside the test program. Those two
 * files are shared by every test, so the constructor deletes both before each one. xUnit builds a
 * new instance per test, and Ui turns off parallel runs, so no two tests touch the files at once.
 * Answers must be queued before the click, because the click blocks in the modal dialog until a
 * queued answer closes it.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace garrerio.Tests
{
    public class BasicInfoTests
    {
        /// <summary>
        /// Both paths resolve to the test assembly's base directory; the tests seed these files and
        /// read them back.
        /// </summary>
        private static readonly string s_license = Ui.BesideProgram("license.inf");
        private static readonly string s_mbxPaths = Ui.BesideProgram("mbxpaths.inf");

        /// <summary>
        /// Runs before every test, so each test starts with neither file present; File.Delete does
        /// nothing when the file is missing.
        /// </summary>
        public BasicInfoTests()
        {
            File.Delete(s_license);
            File.Delete(s_mbxPaths);
        }

        /// <summary>
        /// If no text box matches by name or text, Find returns null and this throws inside the
        /// answer, which fails the test.
        /// </summary>
        private static void Type(Form dialog, string textBox, string text)
        {
            Ui.Find<TextBox>(dialog, textBox).Text = text;
        }

        [Fact]
        public void DialogShowsTheCurrentSettingsAndLicense()
        {
            // An empty users.csv still creates _admin, so the window opens on a usable mailbox
            // folder.
            string mbx = Ui.MailBox("");
            // The first line is expected in the comname box and the second in the licenseid box.
            File.WriteAllLines(s_license, new[] { "ノルビ商事", "L-123" });
            string[] shown = null;
            Ui.Run(mbx, ui => {
                ui.Answer(f => {
                    // The six boxes are read while the dialog is still open; cancelling afterwards
                    // lets the menu click return.
                    shown = new[] { "folderPath", "cSet1FileTitle", "cSet3FileTitle", "aSet2FileTitle", "comname", "licenseid" }
                        .Select(n => Ui.Find<TextBox>(f, n).Text).ToArray();
                    Ui.Press("キャンセル")(f);
                });
                ui.Click("設定", "基本情報の設定");
            });
            // The three title boxes are expected to show the default setting-file titles c1, c3
            // and a2.
            Assert.Equal(new[] { mbx, "c1", "c3", "a2", "ノルビ商事", "L-123" }, shown);
        }

        [Fact]
        public void OkStoresTheFolderLicenseAndRegistersTheFolderOnce()
        {
            // The other folder's users.csv has one row, so after OK the grid must show that row.
            string other = Ui.MailBox("x1,x2,鈴木,suzuki@example.jp,pw,s,sp,c3,a3\r\n");
            // 登録済みのパスに含まれるだけのフォルダも登録する
            File.WriteAllLines(s_mbxPaths, new[] { other + "-old" });
            Ui.Run(Ui.MailBox(""), ui => {
                // The same dialog is answered twice with the same folder and the license ids L-0
                // and L-1. The second pass checks that the license is overwritten and that the
                // folder is not registered again.
                for (int i = 0; i < 2; i++) {
                    ui.Answer(f => {
                        Type(f, "folderPath", other);
                        Type(f, "comname", "ノルビ商事");
                        Type(f, "licenseid", "L-" + i);
                        Ui.Press("OK")(f);
                    });
                    ui.Click("設定", "基本情報の設定");
                }
                // The asserts run inside the run, while the main window still shows the switched
                // folder.
                Assert.Equal(other, Properties.Settings.Default.m_mailBoxFolderPath);
                Assert.Equal("GarreRio - " + Path.Combine(other, "_admin", "users.csv"), ui.Main.Text);
                Assert.Equal("鈴木", ui.Grid.Rows[0].Cells[2].Value);
            });
            // Only the second pass's license id remains.
            Assert.Equal(new[] { "ノルビ商事", "L-1" }, File.ReadAllLines(s_license));
            // The seeded entry only extends the folder path, so the folder is appended once after
            // it, even after two OKs.
            Assert.Equal(new[] { other + "-old", other }, File.ReadAllLines(s_mbxPaths));
        }

        [Fact]
        public void OkWithTheSameFolderKeepsTheUnsavedUsers()
        {
            Ui.Run(Ui.MailBox("u1,r1,山田,yamada@example.jp,pw,s,sp,,\r\n"), ui => {
                // The edit stays uncommitted in the editing control. Pressing OK without changing
                // the folder must keep it, along with the modified flag and the trailing " *".
                ui.TypeIntoCell(0, 2, "山田太郎");
                ui.Answer(Ui.Press("OK"));
                ui.Click("設定", "基本情報の設定");
                Assert.Equal("山田太郎", ui.Grid.Rows[0].Cells[2].Value);
                Assert.True(ui.Main.m_bUsetModified);
                Assert.EndsWith(" *", ui.Main.Text);
            });
        }

        [Fact]
        public void ChangingTheFolderAsksToSaveTheUnsavedUsers()
        {
            string mbx = Ui.MailBox("u1,r1,山田,yamada@example.jp,pw,s,sp,,\r\n");
            string other = Ui.MailBox("");
            Ui.Run(mbx, ui => {
                // Assigning Value commits the edit at once and marks the list as modified.
                ui.Grid.Rows[0].Cells[2].Value = "山田太郎";
                // The first answer types the new folder and presses OK; the chained second answer
                // says Yes to the save prompt that follows.
                ui.Answer(f => {
                    Type(f, "folderPath", other);
                    Ui.Press("OK")(f);
                }).Answer(Ui.Result(DialogResult.Yes));
                ui.Click("設定", "基本情報の設定");
                Assert.False(ui.Main.m_bUsetModified);
            });
            // The empty eighth and ninth columns of the edited row are written back as c1 and a1.
            Assert.Equal("u1,r1,山田太郎,yamada@example.jp,pw,s,sp,c1,a1", File.ReadAllLines(Path.Combine(mbx, "_admin", "users.csv"))[0]);
        }

        [Fact]
        public void CancelChangesNothing()
        {
            string mbx = Ui.MailBox("");
            Ui.Run(mbx, ui => {
                ui.Answer(f => {
                    // A fresh folder and a company name are typed and then discarded by cancel.
                    Type(f, "folderPath", Ui.MailBox(""));
                    Type(f, "comname", "ノルビ商事");
                    Ui.Press("キャンセル")(f);
                });
                ui.Click("設定", "基本情報の設定");
                Assert.Equal(mbx, Properties.Settings.Default.m_mailBoxFolderPath);
            });
            // The constructor removed both files, so neither may exist after a cancel.
            Assert.False(File.Exists(s_license));
            Assert.False(File.Exists(s_mbxPaths));
        }

        [Fact]
        public void RegisteredPathsAreListedAndTheEditsSaved()
        {
            // Two registered paths, expected to be listed one per line.
            File.WriteAllLines(s_mbxPaths, new[] { "/mail/a", "/mail/b" });
            string listed = null;
            Ui.Run(Ui.MailBox(""), ui => {
                // Pressing the list button opens a second modal dialog, which the chained answer
                // handles. Only after that dialog closes does this answer go on to press cancel.
                ui.Answer(f => {
                    Ui.Press("登録済みメールボックス場所の確認...")(f);
                    Ui.Press("キャンセル")(f);
                }).Answer(f => {
                    listed = Ui.Find<TextBox>(f, "paths").Text;
                    // The blank line between entries is expected to be dropped when saved.
                    Type(f, "paths", "/mail/b\r\n\r\n/mail/c\r\n");
                    Ui.Press("OK")(f);
                });
                ui.Click("設定", "基本情報の設定");
            });
            // Each listed path ends in CRLF, including the last one.
            Assert.Equal("/mail/a\r\n/mail/b\r\n", listed);
            Assert.Equal(new[] { "/mail/b", "/mail/c" }, File.ReadAllLines(s_mbxPaths));
        }
    }
}
