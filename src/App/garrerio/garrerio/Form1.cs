/*
 * Provides the main window for editing a user table held in a CSV file in an admin folder, and for
 * editing XML common and account setting files with a property grid. On load, the window restores
 * its last position from application settings, then builds a DataTable from the CSV and binds it
 * to the grid. Cell edits set a shared modified flag, and that flag decides whether closing,
 * importing or switching the mailbox folder first asks to write the table back. The settings
 * dialog changes the folder and file titles, can save pending edits to the old folder, reloads the
 * table from the new one, and records the folder in a path list. Setting files are read with
 * XmlSerializer, fall back to initialised defaults on failure, and are written with up to 20
 * retries.
 */
namespace garrerio
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    public class Form1 : Form
    {
        // 利用者プロファイル情報ファイルのファイル名
        public static string m_userProfileFileName = "users.csv";
        // 共通設定、アカウント設定を格納するフォルダ名
        public static string m_adminFolderName = "_admin";
        // 新しいメールアドレスが登録された時点でコピーされるデフォルトの共通設定ファイルの(ファイル名から拡張子を除いた)ファイル名タイトル
        public static string m_defaultCsetFileTitle = "c1";
        // 新しいメールアドレスが登録された時点でコピーされるデフォルトのアカウント設定ファイルの(ファイル名から拡張子を除いた)ファイル名タイトル
        public static string m_defaultAsetFileTitle = "a1";
        // 共通設定とアカウント設定の両方のファイル名の拡張子
        public static string m_csetAsetExt = ".xml";
        // users.csv の列位置
        public static int m_clmposCset = 7;
        public static int m_clmposAset = 8;
        // license.inf のファイル名
        public static string m_licenseInfoFileName = "license.inf";
        // mbxpaths.inf のファイル名
        public static string m_mbxPathsFileName = "mbxpaths.inf";
        // mbxpaths.inf に保持する最大パス数
        public static int c_maxMbxPathsCount = 100;

        /// <summary>
        /// Container for designer components, disposed in Dispose when disposing is true.
        /// </summary>
        private IContainer components = null;
        private StatusStrip statusStrip1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem 設定SToolStripMenuItem;
        private ToolStripMenuItem アカウント設定AToolStripMenuItem;
        private ToolStripMenuItem 共通設定CToolStripMenuItem;
        private DataGridView dataGridView1;
        private ToolStripMenuItem メールボックスの場所BToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 共通設定2EToolStripMenuItem;
        private ToolStripMenuItem 共通設定3FToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem アカウント設定2TToolStripMenuItem;
        private ToolStripMenuItem アカウント設定3UToolStripMenuItem;
        private ToolStripMenuItem FileToolStripMenuItem;
        private ToolStripMenuItem ImportToolStripMenuItem;
        private ToolStripMenuItem ExportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem SaveToolStripMenuItem;
        private ToolStripMenuItem ヘルプHToolStripMenuItem;
        private ToolStripMenuItem versionToolStripMenuItem;
        private ToolStripMenuItem onlineHelpToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;

        /// <summary>
        /// Replaced with a new Uset whenever the table is reloaded from a different CSV, so it
        /// always pairs with the current dt.
        /// </summary>
        private Uset m_uset;                // 利用者プロファイルオブジェクト
        /// <summary>
        /// Recreated by every MakeUserDataGrid call and bound as the grid's DataSource; all save
        /// paths write this table, not the grid's cells.
        /// </summary>
        private DataTable dt;               // 利用者情報 DataTable

        /// <summary>
        /// Becomes true on any committed cell change, and false after Save, Import, or a folder
        /// change that reloads or offers to save; OnFormClosing, Import and the settings dialog
        /// check it before discarding data.
        /// </summary>
        public bool m_bUsetModified;

        // シングルトンインスタンス用
        private static Form1 _form1Instance;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here; base.Dispose still runs in both cases.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ImportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.メールボックスの場所BToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.共通設定CToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.共通設定2EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.共通設定3FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.アカウント設定AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.アカウント設定2TToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.アカウント設定3UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 462);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(856, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.設定SToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(856, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveToolStripMenuItem,
            this.toolStripSeparator3,
            this.ImportToolStripMenuItem,
            this.ExportToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.FileToolStripMenuItem.Text = "ファイル(&F)";
            this.FileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.OnDropDownOpening);
            // 
            // SaveToolStripMenuItem
            // 
            this.SaveToolStripMenuItem.Name = "SaveToolStripMenuItem";
            this.SaveToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+S";
            this.SaveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.SaveToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.SaveToolStripMenuItem.Text = "上書き保存(&S)";
            this.SaveToolStripMenuItem.Click += new System.EventHandler(this.SaveToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(176, 6);
            // 
            // ImportToolStripMenuItem
            // 
            this.ImportToolStripMenuItem.Name = "ImportToolStripMenuItem";
            this.ImportToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.ImportToolStripMenuItem.Text = "インポート(&I)...";
            this.ImportToolStripMenuItem.Click += new System.EventHandler(this.ImportToolStripMenuItem_Click);
            // 
            // ExportToolStripMenuItem
            // 
            this.ExportToolStripMenuItem.Name = "ExportToolStripMenuItem";
            this.ExportToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.ExportToolStripMenuItem.Text = "バックアップ作成(&E)...";
            this.ExportToolStripMenuItem.Click += new System.EventHandler(this.ExportToolStripMenuItem_Click);
            // 
            // 設定SToolStripMenuItem
            // 
            this.設定SToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.メールボックスの場所BToolStripMenuItem,
            this.toolStripSeparator1,
            this.共通設定CToolStripMenuItem,
            this.共通設定2EToolStripMenuItem,
            this.共通設定3FToolStripMenuItem,
            this.toolStripSeparator2,
            this.アカウント設定AToolStripMenuItem,
            this.アカウント設定2TToolStripMenuItem,
            this.アカウント設定3UToolStripMenuItem});
            this.設定SToolStripMenuItem.Name = "設定SToolStripMenuItem";
            this.設定SToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.設定SToolStripMenuItem.Text = "設定(&S)";
            // 
            // メールボックスの場所BToolStripMenuItem
            // 
            this.メールボックスの場所BToolStripMenuItem.Name = "メールボックスの場所BToolStripMenuItem";
            this.メールボックスの場所BToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.メールボックスの場所BToolStripMenuItem.Text = "基本情報の設定(&B)...";
            this.メールボックスの場所BToolStripMenuItem.Click += new System.EventHandler(this.OnClick_MailBoxFolderPath);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(171, 6);
            // 
            // 共通設定CToolStripMenuItem
            // 
            this.共通設定CToolStripMenuItem.Name = "共通設定CToolStripMenuItem";
            this.共通設定CToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.共通設定CToolStripMenuItem.Text = "共通設定1(&C)...";
            this.共通設定CToolStripMenuItem.Click += new System.EventHandler(this.OnClick_SetCommon);
            // 
            // 共通設定2EToolStripMenuItem
            // 
            this.共通設定2EToolStripMenuItem.Name = "共通設定2EToolStripMenuItem";
            this.共通設定2EToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.共通設定2EToolStripMenuItem.Text = "共通設定2(&E)...";
            this.共通設定2EToolStripMenuItem.Click += new System.EventHandler(this.OnClick_SetCommon2);
            // 
            // 共通設定3FToolStripMenuItem
            // 
            this.共通設定3FToolStripMenuItem.Name = "共通設定3FToolStripMenuItem";
            this.共通設定3FToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.共通設定3FToolStripMenuItem.Text = "共通設定3(&F)...";
            this.共通設定3FToolStripMenuItem.Click += new System.EventHandler(this.OnClick_SetCommon3);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(171, 6);
            // 
            // アカウント設定AToolStripMenuItem
            // 
            this.アカウント設定AToolStripMenuItem.Name = "アカウント設定AToolStripMenuItem";
            this.アカウント設定AToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.アカウント設定AToolStripMenuItem.Text = "アカウント設定1(&S)...";
            this.アカウント設定AToolStripMenuItem.Click += new System.EventHandler(this.OnClick_SetAccount);
            // 
            // アカウント設定2TToolStripMenuItem
            // 
            this.アカウント設定2TToolStripMenuItem.Name = "アカウント設定2TToolStripMenuItem";
            this.アカウント設定2TToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.アカウント設定2TToolStripMenuItem.Text = "アカウント設定2(&T)...";
            this.アカウント設定2TToolStripMenuItem.Click += new System.EventHandler(this.OnClick_SetAccount2);
            // 
            // アカウント設定3UToolStripMenuItem
            // 
            this.アカウント設定3UToolStripMenuItem.Name = "アカウント設定3UToolStripMenuItem";
            this.アカウント設定3UToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.アカウント設定3UToolStripMenuItem.Text = "アカウント設定3(&U)...";
            this.アカウント設定3UToolStripMenuItem.Click += new System.EventHandler(this.OnClick_SetAccount3);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineHelpToolStripMenuItem,
            this.toolStripSeparator4,
            this.versionToolStripMenuItem});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // versionToolStripMenuItem
            // 
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.versionToolStripMenuItem.Text = "バージョン情報(&A)...";
            this.versionToolStripMenuItem.Click += new System.EventHandler(this.OnClick_versionInfo);
            // 
            // onlineHelpToolStripMenuItem
            // 
            this.onlineHelpToolStripMenuItem.Name = "onlineHelpToolStripMenuItem";
            this.onlineHelpToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.onlineHelpToolStripMenuItem.Text = "オンラインヘルプ(&O)...";
            this.onlineHelpToolStripMenuItem.Click += new System.EventHandler(this.OnClick_OnlineHelp);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 24);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(856, 438);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged);
            this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnCellPainting);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(162, 6);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 484);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "Form1";
            this.Text = "GarreRio";
            this.Load += new System.EventHandler(this.OnLoad);
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // コンストラクタ
        public Form1()
        {
            // メインフォームインスタンス参照をセットする
            Form1Instance = this;

            // The static instance is set before the controls exist, so anything reading
            // Form1Instance during InitializeComponent already sees this form.
            InitializeComponent();
        }

        /// <summary>
        /// フォームインスタンスプロパティ
        /// </summary>
        public static Form1 Form1Instance
        {
            // プロパティ
            get { return _form1Instance; }

            // A plain static slot: each construction overwrites it, so it refers to the most
            // recently created Form1.
            set { _form1Instance = value; }
        }

        // ロード
        private void OnLoad(object sender, EventArgs e)
        {
            // メールフォルダパスの前後の空白をとる
            Properties.Settings.Default.m_mailBoxFolderPath = Properties.Settings.Default.m_mailBoxFolderPath.Trim();

            // The flag is cleared before the grid is built, so any change events raised while
            // binding come after this reset.
            m_bUsetModified = false;

            // 最後の位置通りに戻す
            this.Location = Properties.Settings.Default.m_location;
            this.Size = Properties.Settings.Default.m_clientSize;
            // Window state is applied after location and size, so a maximised window still keeps
            // its restored bounds for the next normal state.
            this.WindowState = Properties.Settings.Default.m_windowState;

            // 利用者プロファイルオブジェクトを生成する
            m_uset = new Uset();
            // The Uset must exist before MakeUserDataGrid, which fills dt through it.
            MakeUserDataGrid();

            // タイトルバーのテキストを作成する
            this.Text = NorviTra.MakeTitlebarText();
        }

        // 利用者(ユーザ)情報データグリッド作成
        private void MakeUserDataGrid()
        {
            // Column order here fixes the meaning of m_clmposCset (7) and m_clmposAset (8).
            dt = new DataTable();
            dt.Columns.Add("ログオンユーザーID", Type.GetType("System.String"));
            dt.Columns.Add("受信ユーザーID", Type.GetType("System.String"));
            dt.Columns.Add("ユーザー名", Type.GetType("System.String"));
            dt.Columns.Add("メールアドレス", Type.GetType("System.String"));
            dt.Columns.Add("受信パスワード", Type.GetType("System.String"));
            dt.Columns.Add("SMTPユーザーID", Type.GetType("System.String"));
            dt.Columns.Add("SMTPパスワード", Type.GetType("System.String"));
            dt.Columns.Add("共通設定", Type.GetType("System.String"));
            dt.Columns.Add("アカウント設定", Type.GetType("System.String"));

            // users.csvから読み込む
            string usersFilePath = NorviTra.GetUserProfileFilePath();
            // The path comes from the current mailbox folder setting; whether the file exists is
            // not checked here, so ReadFromCsv handles that case.
            m_uset.ReadFromCsv(usersFilePath, dt);

            // DataTableでグリッドを作成する。
            this.dataGridView1.DataSource = dt;
        }

        // フォームクローズ
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // 最後の位置、ウインドウの状態、サイズを保持する
            Properties.Settings.Default.m_location = this.Location;
            Properties.Settings.Default.m_clientSize = this.Size;
            Properties.Settings.Default.m_windowState = this.WindowState;
            // Window placement and every setting changed during the session, including the folder
            // and file titles set by the settings dialog, are saved here before the unsaved-data
            // prompt.
            Properties.Settings.Default.Save();
            // ユーザデータを保存する
            string usersFilePath = NorviTra.GetUserProfileFilePath();

            // 編集中のセルの値を確定させる
            dataGridView1.CurrentCell = null;

            // Clearing CurrentCell just above commits a pending edit, which raises
            // CellValueChanged and sets this flag; the check has to come after that commit.
            if (m_bUsetModified) {
                if (string.IsNullOrEmpty(usersFilePath)) {
                    MessageBox.Show("「基本情報の設定」で必要な情報が設定されていないか、または" +
                            " _admin フォルダがないため、変更は保存できません。");
                    // Returning does not set e.Cancel, so the form still closes and the edits are
                    // dropped after this message.
                    return;
                }

                DialogResult result = MessageBox.Show(string.Format(
                    "{0} への変更を保存しますか？", Form1.m_userProfileFileName),
                        "確認", MessageBoxButtons.YesNo);

                if (result != DialogResult.Yes) {
                    // Answering No also lets the form close without writing.
                    return;
                }

                m_uset.IsValidUsetData(dt);                 // もう一回、有効なデータか確認しておく
                // The table is written to the admin-folder CSV with retries; a write failure is
                // reported inside WriteToCsv_Retry, and closing continues.
                m_uset.WriteToCsv_Retry(usersFilePath, dt);
            }
        }

        // アカウント設定をする
        private void DoSetAccount(string asetfiletitle)
        {
            string asetFilePath = NorviTra.GetCsetAsetFilePath(asetfiletitle);
            // An empty path means the folder or file title is not configured, so no dialog is
            // shown.
            if (asetFilePath.Length == 0) {
                MessageBox.Show("「基本情報の設定」で、必要な情報を設定してください。");
                return;
            }

            string aSetCaption = asetfiletitle.Trim();
            // アカウント設定フォーム作成
            Form2 form2 = new Form2();
            form2.Text = "アカウント設定 : " + aSetCaption;
            Aset aset = new Aset();
            // ファイルから読み込む
            if (File.Exists(asetFilePath))
                ReadAset(asetFilePath, out aset);
            else
                aset.InitProp(); // ないプロパティ値を初期化する
            form2.pGCset.SelectedObject = aset; // プロパティグリッドセット
            // The property grid edits this aset object in place; because only an OK result writes
            // it, Cancel leaves the file as it was.
            DialogResult dResult = form2.ShowDialog();
            form2.Dispose();

            // アカウント設定ファイルに保存
            if (dResult == DialogResult.OK) {
                // The whole object is serialised, so the file is recreated even if nothing
                // changed.
                WriteAset_Retry(asetFilePath, aset);
            }
        }

        // アカウント設定1をする
        private void OnClick_SetAccount(object sender, EventArgs e)
        {
            // The file title is read from settings at click time, so a change made in the settings
            // dialog takes effect immediately.
            DoSetAccount(Properties.Settings.Default.m_aSet1FileTitle);
        }

        // 共通設定をする
        private void DoSetCommon(string csetfiletitle)
        {
            string csetFilePath = NorviTra.GetCsetAsetFilePath(csetfiletitle);
            // Same configuration check and dialog flow as DoSetAccount, applied to a Cset.
            if (csetFilePath.Length == 0) {
                MessageBox.Show("「基本情報の設定」で、必要な情報を設定してください。");
                return;
            }

            string cSetCaption = csetfiletitle.Trim();
            // 共通設定フォーム作成
            Form2 form2 = new Form2();
            form2.Text = "共通設定 : " + cSetCaption;
            Cset cset = new Cset();
            // ファイルから読み込む
            if (File.Exists(csetFilePath))
                ReadCset(csetFilePath, out cset);
            else
                cset.InitProp(); // ないプロパティ値を初期化する
            // Cancel discards edits because only an OK result reaches WriteCset_Retry.
            form2.pGCset.SelectedObject = cset; // プロパティグリッドセット
            DialogResult dResult = form2.ShowDialog();
            form2.Dispose();

            // 共通設定ファイルに保存
            if (dResult == DialogResult.OK) {
                WriteCset_Retry(csetFilePath, cset);
            }
        }

        // 共通設定1をする
        private void OnClick_SetCommon(object sender, EventArgs e)
        {
            // Menu slots 1 to 3 differ only in which settings file title they pass.
            DoSetCommon(Properties.Settings.Default.m_cSet1FileTitle);
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
        }

        // Csetファイルを読み取る
        protected void ReadCset(string path, out Cset cset)
        {
            // The stream is closed on both paths so the file is not left locked for a later write.
            FileStream fs = null;
            try {
                XmlSerializer xs = new XmlSerializer(typeof(Cset));
                fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                cset = (Cset)xs.Deserialize(fs);
                fs.Close();
            } catch ( Exception ) {
                if (fs != null)
                    fs.Close();
                // Any read or deserialisation error silently yields a fresh Cset with initialised
                // defaults, so the dialog still opens; saving it then replaces the unreadable
                // file.
                cset = new Cset();
                cset.InitProp(); // プロパティ値を初期化する
            }
            return;
        }

        // Csetファイルを書き込む(リトライ付き)
        protected void WriteCset_Retry(string path, Cset cset)
        {
            int i;
            // At most 20 attempts with a 300 ms wait after each failure, about 6 seconds in the
            // worst case, blocking the UI thread during that time.
            for (i = 0; i < 20; i++) {
                if (WriteCset(path, cset))
                    break;
                // 書き込みに失敗した場合、300ms スリープしてリトライ
                System.Threading.Thread.Sleep(300);
            }
            // A successful write breaks with i below 20; i equals 20 only when every attempt
            // failed.
            if (i >= 20) {
                string s = string.Format(
                    "{0} で書き込みエラーが発生しました。" +
                        "しばらく待ってからリトライしてみてください。\n" +
                        "回復しない場合、アクセス許可が正しく設定されているか確認してみてください。",
                        path);
                MessageBox.Show(s);
            }
        }

        // Csetファイルを書き込む
        protected bool WriteCset(string path, Cset cset)
        {
            FileStream fs = null;
            try {
                XmlSerializer xs = new XmlSerializer(typeof(Cset));
                // FileMode.Create truncates an existing file, and FileShare.None makes the open
                // fail while another process holds the file, which triggers a retry.
                fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
                xs.Serialize(fs, cset);
                fs.Close();
            } catch ( Exception ) {
                if (fs != null)
                    fs.Close();
                // Any exception becomes false; the caller only learns that the write failed, not
                // why.
                return false;
            }
            return true;
        }

        // Asetファイルを読み取る
        protected void ReadAset(string path, out Aset aset)
        {
            FileStream fs = null;
            try {
                XmlSerializer xs = new XmlSerializer(typeof(Aset));
                fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                aset = (Aset)xs.Deserialize(fs);
                fs.Close();
            } catch ( Exception ) {
                if (fs != null)
                    fs.Close();
                // Unlike ReadCset, an Aset read failure is reported to the user before defaults
                // are used.
                string s = string.Format(
                    "{0} で読み込みエラーが発生しました。無視します。", path);
                MessageBox.Show(s);
                aset = new Aset();
                aset.InitProp(); // プロパティ値を初期化する
            }
            return;
        }

        // Asetファイルを書き込む(リトライ付き)
        protected void WriteAset_Retry(string path, Aset aset)
        {
            int i;
            // Same retry scheme as WriteCset_Retry: up to 20 tries, 300 ms apart.
            for (i = 0; i < 20; i++) {
                if (WriteAset(path, aset))
                    break;
                // 書き込みに失敗した場合、300ms スリープしてリトライ
                System.Threading.Thread.Sleep(300);
            }
            if (i >= 20) {
                string s = string.Format(
                    "{0} で書き込みエラーが発生しました。" +
                        "しばらく待ってからリトライしてみてください。\n" +
                        "回復しない場合、アクセス許可が正しく設定されているか確認してみてください。",
                        path);
                MessageBox.Show(s);
            }
        }

        // Asetファイルを書き込む
        protected bool WriteAset(string path, Aset aset)
        {
            FileStream fs = null;
            try {
                XmlSerializer xs = new XmlSerializer(typeof(Aset));
                // The file is truncated on open, so an exception during Serialize can leave it
                // partly written until a later attempt succeeds.
                fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None);
                xs.Serialize(fs, aset);
                fs.Close();
            } catch ( Exception ) {
                if (fs != null)
                    fs.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// [基本情報の設定] ->  Cset, Aset, メールボックスフォルダファイル
        /// </summary>
        private void OnClick_MailBoxFolderPath(object sender, EventArgs e)
        {
            // The dialog starts with the current settings; nothing is stored unless it returns OK.
            FolderPathDialog dlg = new FolderPathDialog();
            dlg.m_folderPath = Properties.Settings.Default.m_mailBoxFolderPath;
            dlg.m_cSet1FileTitle = Properties.Settings.Default.m_cSet1FileTitle;
            dlg.m_cSet2FileTitle = Properties.Settings.Default.m_cSet2FileTitle;
            dlg.m_cSet3FileTitle = Properties.Settings.Default.m_cSet3FileTitle;
            dlg.m_aSet1FileTitle = Properties.Settings.Default.m_aSet1FileTitle;
            dlg.m_aSet2FileTitle = Properties.Settings.Default.m_aSet2FileTitle;
            dlg.m_aSet3FileTitle = Properties.Settings.Default.m_aSet3FileTitle;

            string[] strAryList = NorviTra.ReadLicenseInfo();
            // ReadLicenseInfo's result is used positionally: element 0 fills the company name
            // field and element 1 the licence id.
            dlg.m_comname = strAryList[0];
            dlg.m_licenseid = strAryList[1];

            DialogResult dResult = dlg.ShowDialog();
            if (dResult != DialogResult.OK)
                return;

            // 編集中のセルの値を確定させる
            dataGridView1.CurrentCell = null;

            // 同じメールフォルダのままなら、編集中の利用者情報は読み込み直さない
            bool bKeepUset = m_bUsetModified && Properties.Settings.Default.m_mailBoxFolderPath == dlg.m_folderPath;

            // 前にセットされたメールフォルダから変更がある場合はその利用プロファイル
            // 情報ファイル保存する
            if (m_bUsetModified &&
                    !string.IsNullOrEmpty(Properties.Settings.Default.m_mailBoxFolderPath) &&
                    Properties.Settings.Default.m_mailBoxFolderPath != dlg.m_folderPath) {
                // This is computed before the settings change below, so it still points at the old
                // folder's CSV.
                string userProfileFilePath = NorviTra.GetUserProfileFilePath();

                DialogResult result = MessageBox.Show(string.Format(
                    "{0} への変更を保存しますか？", userProfileFilePath), "確認", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes) {
                    // もう一回、有効なデータか確認してセーブしておく
                    m_uset.IsValidUsetData(dt);
                    m_uset.WriteToCsv_Retry(userProfileFilePath, dt);
                }
                // The flag is cleared whether or not the user chose to save, so unsaved edits from
                // the old folder are not offered again.
                m_bUsetModified = false;
            }

            // メールフォルダパスとCset and Aset ファイルタイトルをコンフィグメモリ情報にセットする
            Properties.Settings.Default.m_mailBoxFolderPath = dlg.m_folderPath;
            // These values change only the in-memory settings; they are persisted by Settings.Save
            // in OnFormClosing.
            Properties.Settings.Default.m_cSet1FileTitle = dlg.m_cSet1FileTitle;
            Properties.Settings.Default.m_cSet2FileTitle = dlg.m_cSet2FileTitle;
            Properties.Settings.Default.m_cSet3FileTitle = dlg.m_cSet3FileTitle;
            Properties.Settings.Default.m_aSet1FileTitle = dlg.m_aSet1FileTitle;
            Properties.Settings.Default.m_aSet2FileTitle = dlg.m_aSet2FileTitle;
            Properties.Settings.Default.m_aSet3FileTitle = dlg.m_aSet3FileTitle;

            // タイトルバーのテキストを作成する
            this.Text = NorviTra.MakeTitlebarText();

            // ダイアログで入力されたライセンス情報を保存する
            NorviTra.WriteLicenseInfo(dlg.m_comname, dlg.m_licenseid);

            // 新フォルダに利用者プロファイル用のCSVファイルが存在していたら読み込んで表示する
            string usersFilePath = NorviTra.GetUserProfileFilePath();
            // The grid is reloaded only when it holds no kept edits and the new folder has a CSV;
            // if the new folder has none, the previous table stays displayed.
            if (!bKeepUset && !string.IsNullOrEmpty(usersFilePath) && File.Exists(usersFilePath)) {
                m_bUsetModified = false;
                m_uset = new Uset();
                MakeUserDataGrid();

                // タイトルバーのテキストを作成する
                this.Text = NorviTra.MakeTitlebarText();
            }

            // 選択されたメールボックスフォルダを mbxpaths.inf に追加する
            string folderPath = dlg.m_folderPath.TrimEnd('\\');

            // Entries are read up to the first null; for example [A, B, null] gives maxCount 2.
            string[] mbxPathsInfoList = NorviTra.ReadMbxPathsInfo();       // i番（0～）メールデータベースフォルダ配列
            int j;
            for (j = 0; j < mbxPathsInfoList.Length; ++j) {
                if (mbxPathsInfoList[j] == null)
                    break;
            }
            int maxCount = j;

            // 選択されたメールデータベースフォルダが含まれているかチェック
            string strList = "";
            // With no stored paths, the membership text stays empty and the folder is simply
            // added.
            if (mbxPathsInfoList == null || maxCount == 0) {
                strList = "";               // 無いので、追加だけする
            } else {
                for (j = 0; j < mbxPathsInfoList.Length; ++j) {
                    if (mbxPathsInfoList[j] == null)
                        break;
                    strList += mbxPathsInfoList[j] + "\r\n";
                }
            }
            // Each path is wrapped in CRLF on both sides, so only whole entries match, ignoring
            // case: for the list "C:\A", "C:\B", the folder "c:\b" matches, but "C:\" does not
            // match "C:\A".
            if (("\r\n" + strList + "\r\n").IndexOf("\r\n" + folderPath + "\r\n", StringComparison.CurrentCultureIgnoreCase) != -1) {
                return;     // 既に含まれているのでリターン
            }

            // One extra slot is allocated, so even a full array has room; for [A, B, null] the new
            // folder goes into index 2, the first null.
            string[] newMbxPaths = new string[mbxPathsInfoList.Length + 1];
            if (maxCount > 0) {
                mbxPathsInfoList.CopyTo(newMbxPaths, 0);
            }
            newMbxPaths[maxCount] = folderPath;
            bool brc = NorviTra.WriteMbxPathsInfo(newMbxPaths);    // メールデータベースフォルダ配列を書き込む
            // A failed write is reported but does not undo the folder change made above.
            if (!brc) {
                string strp = NorviTra.GetMbxPathsFilePath();
                string msg = string.Format(
                    "{0} へ保存できません。このままだと、EdMaxで、/f {1} 指定での起動はできません。",
                    strp, folderPath);
                MessageBox.Show(msg);
            }
        }

        // 共通設定2をする
        private void OnClick_SetCommon2(object sender, EventArgs e)
        {
            DoSetCommon(Properties.Settings.Default.m_cSet2FileTitle);
        }

        // 共通設定3をする
        private void OnClick_SetCommon3(object sender, EventArgs e)
        {
            DoSetCommon(Properties.Settings.Default.m_cSet3FileTitle);
        }

        // アカウント設定2をする
        private void OnClick_SetAccount2(object sender, EventArgs e)
        {
            DoSetAccount(Properties.Settings.Default.m_aSet2FileTitle);
        }

        // アカウント設定3をする
        private void OnClick_SetAccount3(object sender, EventArgs e)
        {
            DoSetAccount(Properties.Settings.Default.m_aSet3FileTitle);
        }

        // インポート
        private void ImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 前のユーザ情報csvファイルプロファイルから変更がある場合はその利用プロファイル
            // 情報ファイル保存するチェック
            DialogResult result;
            // Import overwrites the configured users CSV, so a folder must be configured first.
            string usersFilePath = NorviTra.GetUserProfileFilePath();

            if (string.IsNullOrEmpty(usersFilePath)) {
                MessageBox.Show("「基本情報の設定」で、必要な情報が設定してから実行してください。");
                return;
            }

            // 編集中のセルの値を確定させる
            dataGridView1.CurrentCell = null;

            if (m_bUsetModified) {
                // 利用プロファイル情報ファイル保存処理
                result = MessageBox.Show(string.Format(
                    "{0} への変更を保存しますか？", m_userProfileFileName), "確認", MessageBoxButtons.YesNoCancel);

                // Cancel stops the import; No continues and discards the pending edits.
                if (result == DialogResult.Cancel) {
                    return;
                }

                if (result == DialogResult.Yes) {
                    // もう一回、有効なデータか確認してセーブしておく
                    m_uset.IsValidUsetData(dt);
                    // Unsaved edits are written before the import overwrites the same file.
                    m_uset.WriteToCsv_Retry(usersFilePath, dt);
                }
            }

            // インポートするファイルを選択
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = "";
            dlg.InitialDirectory = "";
            dlg.Filter = "csvファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = "インポートするファイルを選択してください";
            dlg.RestoreDirectory = true;

            // ダイアログを表示する
            if (dlg.ShowDialog() != DialogResult.OK) {
                return;
            }

            // 選択されたファイルを users.csv にコピーする
            File.Copy(dlg.FileName, usersFilePath, true);

            // 変更フラグをリセットする
            m_bUsetModified = false;

            // 利用者(ユーザ)情報データグリッド作成
            this.MakeUserDataGrid();

            // タイトルバーのテキストを再作成する
            this.Text = NorviTra.MakeTitlebarText();
        }

        // エクスポート
        private void ExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // データがなければ何もしない
            if (dt.Rows.Count == 0) {
                // Nothing is exported from an empty table.
                Console.Beep();
                return;
            }

            // 保存先フォルダ
            string adminFolderPath = NorviTra.GetAdminFolderPath();
            if (adminFolderPath.Length == 0) {
                MessageBox.Show("「基本情報の設定」で、必要な情報が設定してから実行してください。");
                return;
            }

            // 保存先のファイルを選択
            SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.FileName = "bk_users.csv";
            // The save dialog starts in the admin folder, next to users.csv.
            dlg.InitialDirectory = adminFolderPath;
            dlg.Filter = "csvファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.Title = "保存先のファイルを指定、または選択してください";
            dlg.RestoreDirectory = true;
            dlg.OverwritePrompt = true;							// 既存ファイル選択で上書きするか
            dlg.CheckPathExists = true;							// 存在しないフォルダで[開く]ボタン押されたらエラーにする

            // ダイアログを表示する
            if (dlg.ShowDialog() != DialogResult.OK) {
                return;
            }

            // 保存先ファイルパス
            string newUsersCsvFilePath = dlg.FileName;

            // 編集中のセルの値を確定させる
            dataGridView1.EndEdit();
            // The current cell is remembered, cleared to commit pending edits, and restored after
            // writing, so the user keeps their place.
            DataGridViewCell cell = dataGridView1.CurrentCell;
            dataGridView1.CurrentCell = null;

            // csv書き出し
            m_uset.IsValidUsetData(dt);
            // An export writes only the chosen file, so the modified flag is left as it was.
            m_uset.WriteToCsv_Retry(newUsersCsvFilePath, dt);
            dataGridView1.CurrentCell = cell;
        }

        // メニューアイテムSaveのクリックハンドラ
        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 保存先のフォルダパス
            string usersFilePath = NorviTra.GetUserProfileFilePath();
            // An empty path means the folder is not configured or the admin folder is missing, as
            // the message says.
            if (string.IsNullOrEmpty(usersFilePath)) {
                MessageBox.Show("「基本情報の設定」で必要な情報が設定されていないか、または" +
                        " _admin フォルダがないため、保存できません。");
                return;
            }

            // 編集中のセルの値を確定させる
            dataGridView1.EndEdit();
            DataGridViewCell cell = dataGridView1.CurrentCell;
            dataGridView1.CurrentCell = null;

            // csv書き出し
            m_uset.IsValidUsetData(dt);
            // Save always writes, even when nothing was modified, then clears the flag.
            m_uset.WriteToCsv_Retry(usersFilePath, dt);
            dataGridView1.CurrentCell = cell;

            // モディファイフラグ解除
            m_bUsetModified = false;

            // タイトルバーのテキストを作成する
            this.Text = NorviTra.MakeTitlebarText();
        }

        // メニューアイテムFile開くハンドラ
        private void OnDropDownOpening(object sender, EventArgs e)
        {
            // The Save item is enabled every time the File menu opens.
            SaveToolStripMenuItem.Enabled = true;
        }

        // フォームビュー内で編集の値変更時に m_bUsetModified を　true にする
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // This fires for every committed cell change, including the one triggered by clearing
            // CurrentCell before a save.
            m_bUsetModified = true;
            this.Text = NorviTra.MakeTitlebarText();
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only row header cells qualify: ColumnIndex is negative, and RowIndex is at least 0,
            // which excludes the column header row.
            if (e.ColumnIndex < 0 && e.RowIndex >= 0) {
                // The default header look is drawn first, then the number is drawn over it.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                Rectangle indexRect = e.CellBounds;
                // Shrinking the bounds by 2 pixels on each side keeps the number off the header
                // border.
                indexRect.Inflate(-2, -2);
                // Row numbers are shown one-based, so RowIndex 0 is labelled 1, right-aligned and
                // vertically centred.
                TextRenderer.DrawText(e.Graphics,
                    (e.RowIndex + 1).ToString(),
                    e.CellStyle.Font,
                    indexRect,
                    e.CellStyle.ForeColor,
                    TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                // Handled stops the grid from painting the header again over the number.
                e.Handled = true;
            }
        }

        // バージョン情報
        private void OnClick_versionInfo(object sender, EventArgs e)
        {
            // The version dialog is shown modally.
            VersionDialog form = new VersionDialog();
            form.ShowDialog();
        }

        // オンラインヘルプ
        private void OnClick_OnlineHelp(object sender, EventArgs e)
        {
            // The help page is opened through the shell's default handler for the address.
            Process.Start("http://www.help-site.example/edmaxm/emmhlp.html");
        }
    }
}
