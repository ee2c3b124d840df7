/*
 * Starts the main form on a new STA thread and answers the modal windows it opens. Tests queue
 * answers with Answer before the click that opens a window. A WinForms timer on the same thread
 * scans the open forms every 50 ms and gives each newly visible one the next answer through
 * BeginInvoke, so the answer runs inside the modal loop that showed it. Message box text goes into
 * Messages, and a window with no answer left is recorded and closed. Run then fails if such a
 * window appeared or an answer went unused.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// ウィンドウを開くテストは一つずつ走らせる
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace garrerio.Tests
{
    // Form1 をプログラムと同じように開き、メニューをクリックし、
    // モーダルダイアログとメッセージボックスに WinForms の Timer から答える
    internal sealed class Ui
    {
        /// <summary>
        /// Answers are taken in the order they were queued, one per newly seen window.
        /// </summary>
        private readonly Queue<Action<Form>> m_answers = new Queue<Action<Form>>();
        /// <summary>
        /// Windows already handled, so a window still visible on later ticks is not answered twice.
        /// </summary>
        private readonly HashSet<Form> m_seen = new HashSet<Form>();
        /// <summary>
        /// Type name and caption of each window that appeared with no answer queued.
        /// </summary>
        private readonly List<string> m_unexpected = new List<string>();
        // テストのフォルダはここに作り、次のテスト実行の始めに消す
        private static readonly string s_root = Path.Combine(Path.GetTempPath(), "garrerio-tests");

        /// <summary>
        /// Runs once per test process, before the first use of Ui.
        /// </summary>
        static Ui()
        {
            if (Directory.Exists(s_root))
                Directory.Delete(s_root, true);
            // 前の実行が残した user.config によらず、設定の既定値から始める
            foreach (SettingsProperty property in Properties.Settings.Default.Properties)
                Properties.Settings.Default[property.Name] = new SettingsPropertyValue(property).PropertyValue;
            // Saved so that the Reload in each Run starts from these defaults.
            Properties.Settings.Default.Save();
        }

        // 表示されたメッセージボックスの本文
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Assigned inside Run before act is called.
        /// </summary>
        public Form1 Main;

        // テスト用のメールボックスフォルダ(users.csv が null でなければ _admin も作る)
        public static string MailBox(string usersCsv)
        {
            // A new GUID per call keeps each test's folder apart under the shared root.
            string folder = Path.Combine(s_root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Passing "" still creates _admin with an empty users.csv; only null leaves _admin
            // out.
            if (usersCsv != null) {
                Directory.CreateDirectory(Path.Combine(folder, "_admin"));
                File.WriteAllText(Path.Combine(folder, "_admin", "users.csv"), usersCsv);
            }
            return folder;
        }

        public static string BesideProgram(string fileName)
        {
            // The test assembly's base directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }

        // 設定をメールボックスフォルダに向け、Form1 を開いて act を実行し、閉じる
        public static void Run(string mailBoxFolder, Action<Ui> act)
        {
            // Failures on the window thread, failed asserts included, are kept here and rethrown
            // on the calling thread.
            Exception error = null;
            Thread thread = new Thread(() => {
                try {
                    // Reload drops any in-memory changes from an earlier run; then only the folder
                    // is overridden.
                    Properties.Settings.Default.Reload();
                    Properties.Settings.Default.m_mailBoxFolderPath = mailBoxFolder;
                    Ui ui = new Ui();
                    // The timer is created on this thread, so its Tick runs on this thread's
                    // message loop, including inside any modal loop.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                    timer.Interval = 50;
                    timer.Tick += (s, e) => ui.OnTick();
                    timer.Start();
                    ui.Main = new Form1();
                    ui.Main.Show();
                    // Lets the form finish showing before the test acts.
                    Application.DoEvents();
                    act(ui);
                    // act may already have closed the form. Otherwise the modified flag is cleared
                    // first, so the close does not raise a save prompt with no answer queued.
                    if (!ui.Main.IsDisposed) {
                        ui.Main.m_bUsetModified = false;
                        ui.Main.Close();
                    }
                    timer.Stop();
                    // Fails for any window that appeared without an answer, or any queued answer
                    // that was never used.
                    Assert.Empty(ui.m_unexpected);
                    Assert.Empty(ui.m_answers);
                } catch (Exception ex) {
                    error = ex;
                }
            });
            // WinForms needs a single-threaded apartment, and IsBackground keeps a hung thread
            // from holding the process open.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // A dialog left open blocks act forever, so the 60-second join limit turns that into a
            // failure.
            if (!thread.Join(60000))
                throw new TimeoutException("ダイアログが閉じられていません");
            // The caught exception stays attached as the inner exception.
            if (error != null)
                throw new Exception(error.Message, error);
        }

        // 次に開くダイアログへの答えを積む
        public Ui Answer(Action<Form> answer)
        {
            // Returns this so answers for successive windows can be chained.
            m_answers.Enqueue(answer);
            return this;
        }

        // メニュー項目をテキストの先頭でたどってクリックする
        public void Click(string menu, string item)
        {
            // Matching by prefix lets menu texts carry access keys such as (&F) after the name.
            ToolStripMenuItem top = Main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith(menu));
            top.ShowDropDown();
            top.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text.StartsWith(item)).PerformClick();
            top.HideDropDown();
            // Handles the messages queued by the click before returning.
            Application.DoEvents();
        }

        public DataGridView Grid
        {
            // The first DataGridView placed directly on the main form; nested controls are not
            // searched.
            get { return Main.Controls.OfType<DataGridView>().First(); }
        }

        // セルを編集中にして文字を入れる(値はまだ確定させない)
        public void TypeIntoCell(int row, int column, string text)
        {
            // BeginEdit(true) opens the cell's editing control, and the text set there stays
            // uncommitted until the grid ends the edit.
            Grid.CurrentCell = Grid.Rows[row].Cells[column];
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = text;
        }

        private void OnTick()
        {
            // A copy is taken, because answering can close forms and change OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) {
                // Skips the main form, hidden forms and forms already handled.
                if (form == Main || !form.Visible || m_seen.Contains(form))
                    continue;
                m_seen.Add(form);
                // Forms that declare a private instance field msgbox_text have its value recorded
                // as a message before being answered.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    Messages.Add((string)text.GetValue(form));
                if (m_answers.Count == 0) {
                    m_unexpected.Add(form.GetType().Name + " " + form.Text);
                    // Unexpected windows are closed later, so the test does not hang on them.
                    form.BeginInvoke(new Action(() => form.Close()));
                } else {
                    Action<Form> answer = m_answers.Dequeue();
                    // BeginInvoke runs the answer after this handler returns. If the answer blocks
                    // in a nested modal dialog, later ticks can still answer that dialog.
                    form.BeginInvoke(new Action(() => answer(form)));
                }
            }
        }

        // 答え: メッセージボックスの結果
        public static Action<Form> Result(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result.
            return f => f.DialogResult = result;
        }

        // 答え: ボタンを押す
        public static Action<Form> Press(string text)
        {
            // Find returns null when no button matches, so a missing button throws inside the
            // answer.
            return f => Find<Button>(f, text).PerformClick();
        }

        // 答え: ファイルダイアログにパスを入れて開く、保存する
        public static Action<Form> FileName(string path)
        {
            return f => {
                // Types the path into the first combo box with the DropDown style, then presses
                // the form's accept button.
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((IButtonControl)f.AcceptButton).PerformClick();
            };
        }

        // コントロールを名前かテキストで探す
        public static T Find<T>(Control parent, string nameOrText) where T : Control
        {
            // Depth-first: each child is checked before its own children, and the first match
            // wins; the parent itself is never checked.
            foreach (Control c in parent.Controls) {
                if (c is T && (c.Name == nameOrText || c.Text == nameOrText))
                    return (T)c;
                T found = Find<T>(c, nameOrText);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
