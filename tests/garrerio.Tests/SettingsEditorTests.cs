/*
 * Tests the dialog that edits the three common and three account setting sets through a property
 * grid. The theory changes one property, presses OK, reopens the same menu item and checks both
 * the file in _admin and the reloaded value. The other tests check the grid's property metadata,
 * that cancel writes nothing, the fallback to defaults after a broken file, and the prompt shown
 * before a mailbox folder is set.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace garrerio.Tests
{
    public class SettingsEditorTests
    {
        /// <summary>
        /// Only valid while the dialog being answered is a Form2.
        /// </summary>
        private static PropertyGrid Grid(Form f)
        {
            return ((Form2)f).pGCset;
        }

        [Theory]
        [InlineData("共通設定1", "共通設定 : c1", "c1.xml")]
        [InlineData("共通設定2", "共通設定 : c2", "c2.xml")]
        [InlineData("共通設定3", "共通設定 : c3", "c3.xml")]
        [InlineData("アカウント設定1", "アカウント設定 : a1", "a1.xml")]
        [InlineData("アカウント設定2", "アカウント設定 : a2", "a2.xml")]
        [InlineData("アカウント設定3", "アカウント設定 : a3", "a3.xml")]
        public void OkWritesTheFileAndReopeningShowsTheSavedValues(string item, string title, string file)
        {
            string mbx = Ui.MailBox("");
            string shownTitle = null;
            object reopened = null;
            Ui.Run(mbx, ui => {
                ui.Answer(f => {
                    shownTitle = f.Text;
                    // The selected object is either a Cset or an Aset, and one property of
                    // whichever it is gets changed.
                    object settings = Grid(f).SelectedObject;
                    Cset cset = settings as Cset;
                    if (cset != null)
                        cset.TimerReceivingInterval = 25;
                    else
                        ((Aset)settings).AccountName = "営業部";
                    Ui.Press("OK")(f);
                });
                ui.Click("設定", item);
                // Answers the second click: it reads the object loaded from the saved file, then
                // cancels so nothing more is written.
                ui.Answer(f => {
                    reopened = Grid(f).SelectedObject;
                    Ui.Press("キャンセル")(f);
                });
                ui.Click("設定", item);
            });
            Assert.Equal(title, shownTitle);
            Assert.True(File.Exists(Path.Combine(mbx, "_admin", file)));
            // The reopened object's type decides which of the two changed values to check.
            if (reopened is Cset)
                Assert.Equal(25, ((Cset)reopened).TimerReceivingInterval);
            else
                Assert.Equal("営業部", ((Aset)reopened).AccountName);
        }

        [Fact]
        public void TheGridShowsDisplayNamesAndCategoriesInDeclaredOrder()
        {
            Aset aset = new Aset();
            // Properties are taken through the type converter, as a property grid does, so the
            // first three names follow the expected declared order rather than alphabetical.
            PropertyDescriptorCollection props = TypeDescriptor.GetConverter(aset).GetProperties(aset);
            Assert.Equal(new[] { "AccountType", "AccountName", "SmtpServerName" }, props.Cast<PropertyDescriptor>().Take(3).Select(p => p.Name));
            Assert.Equal("アカウント名", props["AccountName"].DisplayName);
            Assert.Equal("アカウント設定：基本", props["AccountName"].Category);
            // For Cset only the category attribute is checked, through plain TypeDescriptor.
            PropertyDescriptor interval = TypeDescriptor.GetProperties(new Cset())["TimerReceivingInterval"];
            Assert.Equal("共通設定：受信", interval.Category);
        }

        [Fact]
        public void CancelWritesNothing()
        {
            string mbx = Ui.MailBox("");
            Ui.Run(mbx, ui => {
                ui.Answer(Ui.Press("キャンセル"));
                ui.Click("設定", "共通設定1");
            });
            Assert.False(File.Exists(Path.Combine(mbx, "_admin", "c1.xml")));
        }

        [Fact]
        public void ABrokenFileSaysSoAndOpensWithTheDefaults()
        {
            string mbx = Ui.MailBox("");
            string a1 = Path.Combine(mbx, "_admin", "a1.xml");
            // Truncated XML, so loading a1.xml fails.
            File.WriteAllText(a1, "<Aset><壊れた");
            Aset shown = null;
            Ui.Run(mbx, ui => {
                // Chained answers in order: OK for the load-error message box, then cancel for the
                // editor that opens next.
                ui.Answer(Ui.Result(DialogResult.OK)).Answer(f => {
                    shown = (Aset)Grid(f).SelectedObject;
                    Ui.Press("キャンセル")(f);
                });
                ui.Click("設定", "アカウント設定1");
                // Single also proves exactly one message box appeared.
                Assert.Equal(a1 + " で読み込みエラーが発生しました。無視します。", ui.Messages.Single());
            });
            // The expected default ReceivePortNumber shows the broken file's content was ignored.
            Assert.Equal(110, shown.ReceivePortNumber);
        }

        [Fact]
        public void BeforeBasicInfoIsSetTheItemsSayToSetIt()
        {
            // With an empty folder path, each item is expected to show the same prompt instead of
            // the editor; each prompt is answered OK.
            Ui.Run("", ui => {
                ui.Answer(Ui.Result(DialogResult.OK)).Answer(Ui.Result(DialogResult.OK));
                ui.Click("設定", "共通設定2");
                ui.Click("設定", "アカウント設定3");
                Assert.Equal(2, ui.Messages.Count(m => m == "「基本情報の設定」で、必要な情報を設定してください。"));
            });
        }
    }
}
