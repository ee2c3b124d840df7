/*
 * Tests the user list: loading users.csv into the grid, the modified mark in the title, save,
 * backup, import and the save prompt on close. It also calls Uset's CSV reader, writer and
 * validity check directly. The shared c_users data holds a quoted password with a comma and a
 * doubled quote, plus a second row whose last two fields are empty. That covers CSV quoting and
 * the c1 and a1 defaults filled on save. Window tests go through Ui.Run and queue one answer per
 * expected dialog before the click that opens it.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace garrerio.Tests
{
    public class UsersTests
    {
        /// <summary>
        /// The first row's fifth field reads as p,"w; the second row leaves the eighth and ninth
        /// fields empty.
        /// </summary>
        private const string c_users =
            "u1,r1,山田,yamada@example.jp,\"p,\"\"w\",s1,sp1,c2,a2\r\n" +
            "u2,r2,佐藤,sato@example.jp,pw2,s2,sp2,,\r\n";

        private static string UsersCsv(string mbx)
        {
            return Path.Combine(mbx, "_admin", "users.csv");
        }

        private static string[] Row(DataGridView grid, int row)
        {
            // Each cell's value as text; a null value would throw here.
            return grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray();
        }

        [Fact]
        public void StartListsTheUsersOfUsersCsv()
        {
            Ui.Run(Ui.MailBox(c_users), ui => {
                // The grid is bound to a DataTable with one row per CSV line.
                Assert.Equal(2, ((DataTable)ui.Grid.DataSource).Rows.Count);
                Assert.Equal(new[] { "u1", "r1", "山田", "yamada@example.jp", "p,\"w", "s1", "sp1", "c2", "a2" }, Row(ui.Grid, 0));
                // Empty fields load as empty strings, with no defaults filled on load.
                Assert.Equal("", Row(ui.Grid, 1)[7]);
            });
        }

        [Fact]
        public void EditingACellMarksTheTitle()
        {
            Ui.Run(Ui.MailBox(c_users), ui => {
                Assert.DoesNotContain("*", ui.Main.Text);
                // Assigning Value commits at once, and is expected to set the modified flag and
                // append " *".
                ui.Grid.Rows[1].Cells[2].Value = "佐藤花子";
                Assert.True(ui.Main.m_bUsetModified);
                Assert.EndsWith(" *", ui.Main.Text);
            });
        }

        [Fact]
        public void SaveWritesUsersCsvWithTheDefaultsAndClearsTheMark()
        {
            string mbx = Ui.MailBox(c_users);
            Ui.Run(mbx, ui => {
                ui.Grid.Rows[1].Cells[2].Value = "佐藤花子";
                ui.Click("ファイル", "上書き保存");
                Assert.False(ui.Main.m_bUsetModified);
                Assert.DoesNotContain("*", ui.Main.Text);
            });
            // The quoted field is written back quoted as read. The edited row's empty eighth and
            // ninth columns are saved as c1 and a1.
            Assert.Equal(new[] {
                "u1,r1,山田,yamada@example.jp,\"p,\"\"w\",s1,sp1,c2,a2",
                "u2,r2,佐藤花子,sato@example.jp,pw2,s2,sp2,c1,a1" }, File.ReadAllLines(UsersCsv(mbx)));
        }

        [Fact]
        public void SaveWithoutAdminFolderSaysItCannotSave()
        {
            // null gives a folder without _admin, so saving is expected to show a message instead
            // of writing.
            Ui.Run(Ui.MailBox(null), ui => {
                ui.Answer(Ui.Result(DialogResult.OK));
                ui.Click("ファイル", "上書き保存");
                Assert.Contains("_admin フォルダがないため、保存できません", ui.Messages.Single());
            });
        }

        [Fact]
        public void BackupWritesTheChosenCsv()
        {
            string mbx = Ui.MailBox(c_users);
            string backup = Path.Combine(mbx, "bk.csv");
            Ui.Run(mbx, ui => {
                // The answer fills the save-file dialog with the backup path.
                ui.Answer(Ui.FileName(backup));
                ui.Click("ファイル", "バックアップ作成");
            });
            // The first line equals users.csv's. The second line gets c1 and a1, because that
            // row's last two fields were empty.
            Assert.Equal(File.ReadAllLines(UsersCsv(mbx))[0], File.ReadAllLines(backup)[0]);
            Assert.EndsWith(",c1,a1", File.ReadAllLines(backup)[1]);
        }

        [Fact]
        public void BackupOfAnEmptyGridOpensNoDialog()
        {
            string mbx = Ui.MailBox("");
            // With no answer queued, any dialog would fail the run; _admin must still hold only
            // users.csv afterwards.
            Ui.Run(mbx, ui => ui.Click("ファイル", "バックアップ作成"));
            Assert.Equal(new[] { "users.csv" }, Directory.GetFiles(Path.Combine(mbx, "_admin")).Select(Path.GetFileName));
        }

        [Fact]
        public void BackupWithoutAdminFolderSaysToSetBasicInfo()
        {
            string mbx = Ui.MailBox(c_users);
            Ui.Run(mbx, ui => {
                // Removing _admin after the window opened makes the backup hit the missing-folder
                // case.
                Directory.Delete(Path.Combine(mbx, "_admin"), true);
                ui.Answer(Ui.Result(DialogResult.OK));
                ui.Click("ファイル", "バックアップ作成");
                Assert.StartsWith("「基本情報の設定」", ui.Messages.Single());
            });
        }

        [Fact]
        public void ImportReplacesTheListWithTheChosenCsv()
        {
            string mbx = Ui.MailBox(c_users);
            string other = Path.Combine(mbx, "other.csv");
            File.WriteAllText(other, "x1,x2,鈴木,suzuki@example.jp,pw,s,sp,c3,a3\r\n");
            Ui.Run(mbx, ui => {
                // The answer fills the open-file dialog with the prepared CSV.
                ui.Answer(Ui.FileName(other));
                ui.Click("ファイル", "インポート");
                Assert.Equal("鈴木", Row(ui.Grid, 0)[2]);
                Assert.Equal(1, ((DataTable)ui.Grid.DataSource).Rows.Count);
                Assert.False(ui.Main.m_bUsetModified);
            });
            // The chosen file's text is expected to be copied into users.csv unchanged.
            Assert.Equal(File.ReadAllText(other), File.ReadAllText(UsersCsv(mbx)));
        }

        [Fact]
        public void ImportAsksToSaveACellBeingEdited()
        {
            Ui.Run(Ui.MailBox(c_users), ui => {
                // The uncommitted edit still counts as a change, so import first asks to save;
                // Cancel is expected to stop the import.
                ui.TypeIntoCell(1, 2, "佐藤花子");
                ui.Answer(Ui.Result(DialogResult.Cancel));
                ui.Click("ファイル", "インポート");
                Assert.Equal("users.csv への変更を保存しますか？", ui.Messages.Single());
            });
        }

        [Fact]
        public void ImportWithoutAdminFolderSaysToSetBasicInfo()
        {
            // null leaves out _admin, so import is expected to point to basic info instead of
            // opening a dialog.
            Ui.Run(Ui.MailBox(null), ui => {
                ui.Answer(Ui.Result(DialogResult.OK));
                ui.Click("ファイル", "インポート");
                Assert.StartsWith("「基本情報の設定」", ui.Messages.Single());
            });
        }

        [Theory]
        [InlineData(DialogResult.Yes, "佐藤花子")]
        [InlineData(DialogResult.No, "佐藤")]
        public void ClosingWithUnsavedEditsAsksAndSavesOnYes(DialogResult answer, string saved)
        {
            // With Yes the edited name is saved; with No the file keeps the old name.
            string mbx = Ui.MailBox(c_users);
            Ui.Run(mbx, ui => {
                ui.Grid.Rows[1].Cells[2].Value = "佐藤花子";
                ui.Answer(Ui.Result(answer));
                // Closed inside act, so Run skips its own Close because the form is disposed.
                ui.Main.Close();
                Assert.Equal("users.csv への変更を保存しますか？", ui.Messages.Single());
            });
            Assert.StartsWith("u2,r2," + saved + ",", File.ReadAllLines(UsersCsv(mbx))[1]);
        }

        [Fact]
        public void ClosingWhileACellIsBeingEditedAsksToo()
        {
            string mbx = Ui.MailBox(c_users);
            Ui.Run(mbx, ui => {
                // The edit is still in the editing control when the window closes, yet Yes must
                // save it.
                ui.TypeIntoCell(1, 2, "佐藤花子");
                ui.Answer(Ui.Result(DialogResult.Yes));
                ui.Main.Close();
            });
            Assert.StartsWith("u2,r2,佐藤花子,", File.ReadAllLines(UsersCsv(mbx))[1]);
        }

        /// <summary>
        /// Nine string columns, matching the grid's column count.
        /// </summary>
        private static DataTable NineColumns()
        {
            DataTable dt = new DataTable();
            for (int i = 0; i < 9; i++) {
                dt.Columns.Add("c" + i, typeof(string));
            }
            return dt;
        }

        [Fact]
        public void CsvKeepsQuotesAndLineBreaksAndSkipsEmptyRows()
        {
            DataTable dt = NineColumns();
            // One row has a line break and quotes inside fields; the all-empty row after it is
            // expected to be skipped.
            dt.Rows.Add("a", "b\r\nc", "\"q\"", "", "", "", "", "", "");
            dt.Rows.Add("", "", "", "", "", "", "", "", "");
            string path = Path.GetTempFileName();
            Uset uset = new Uset();
            Assert.True(uset.WriteToCsv(path, dt));
            // Adds a blank line and a two-field row after the written data.
            File.AppendAllText(path, "\r\nshort,row\r\n");

            // Clone copies the columns but no rows.
            DataTable read = dt.Clone();
            uset.ReadFromCsv(path, read);
            File.Delete(path);
            // Two rows: the empty row and the blank line are dropped, and the short row is kept.
            Assert.Equal(2, read.Rows.Count);
            Assert.Equal(dt.Rows[0].ItemArray, read.Rows[0].ItemArray);
            // Missing trailing fields read as empty strings.
            Assert.Equal(new object[] { "short", "row", "", "", "", "", "", "", "" }, read.Rows[1].ItemArray);
        }

        [Fact]
        public void ValidDataFillsOnlyRowsWithAMailAddress()
        {
            DataTable dt = NineColumns();
            dt.Rows.Add("u", "", "", "", "", "", "", "", "");
            // Only the second row has a mail address.
            dt.Rows.Add("v", "", "", "v@example.jp", "", "", "", "c2", "a2");
            // Valid while the row with a mail address has both setting names.
            Assert.True(new Uset().IsValidUsetData(dt));
            dt.Rows[1][8] = "";
            // An empty ninth column makes the data invalid. The check still fills that column with
            // a1 and leaves the row without a mail address unchanged.
            Assert.False(new Uset().IsValidUsetData(dt));
            Assert.Equal("a1", dt.Rows[1][8]);
            Assert.Equal("", dt.Rows[0][8]);
        }
    }
}
