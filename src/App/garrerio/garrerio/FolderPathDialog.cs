/*
 * Dialog for editing the mailbox folder, three common-settings and three account-settings file
 * titles, a company name and a license ID. The caller fills the public m_ fields, calls
 * ShowDialog, and reads the fields back when it returns OK; the text boxes only hold a working
 * copy. The browse button puts a chosen folder into the path box. The other button edits the
 * stored mailbox path list through MbxConfirmDialog and NorviTra and writes it at once, whether or
 * not this dialog later ends with OK.
 */
namespace garrerio
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    // 基本情報の設定ダイアログ
    public class FolderPathDialog : Form
    {
        private IContainer components = null;
        private Label label1;
        private TextBox folderPath;
        private Label label2;
        private TextBox cSet1FileTitle;
        private Label label3;
        private TextBox cSet2FileTitle;
        private Label label4;
        private TextBox cSet3FileTitle;
        private Label label5;
        private TextBox aSet1FileTitle;
        private Label label6;
        private TextBox aSet2FileTitle;
        private Label label7;
        private TextBox aSet3FileTitle;
        private Label label8;
        private TextBox comname;
        private Label label9;
        private TextBox licenseid;
        private Button browse;
        private Button mbxPaths;
        private Button ok;
        private Button cancel;

        /// <summary>
        /// These fields are read by OnLoad to fill the boxes and overwritten only by OnClick_OK, so
        /// after Cancel they still hold what the caller set.
        /// </summary>
        public string m_folderPath;
        public string m_cSet1FileTitle;
        public string m_cSet2FileTitle;
        public string m_cSet3FileTitle;
        public string m_aSet1FileTitle;
        public string m_aSet2FileTitle;
        public string m_aSet3FileTitle;
        public string m_comname;
        public string m_licenseid;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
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
            this.label1 = new System.Windows.Forms.Label();
            this.folderPath = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cSet1FileTitle = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cSet2FileTitle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cSet3FileTitle = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aSet1FileTitle = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aSet2FileTitle = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.aSet3FileTitle = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comname = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.licenseid = new System.Windows.Forms.TextBox();
            this.browse = new System.Windows.Forms.Button();
            this.mbxPaths = new System.Windows.Forms.Button();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "メールボックスの場所";
            // 
            // folderPath
            // 
            this.folderPath.Location = new System.Drawing.Point(130, 15);
            this.folderPath.Name = "folderPath";
            this.folderPath.Size = new System.Drawing.Size(300, 19);
            this.folderPath.TabIndex = 1;
            // 
            // browse
            // 
            this.browse.Location = new System.Drawing.Point(436, 13);
            this.browse.Name = "browse";
            this.browse.Size = new System.Drawing.Size(75, 23);
            this.browse.TabIndex = 2;
            this.browse.Text = "参照...";
            this.browse.UseVisualStyleBackColor = true;
            this.browse.Click += new System.EventHandler(this.OnClick_Browse);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "共通設定1";
            // 
            // cSet1FileTitle
            // 
            this.cSet1FileTitle.Location = new System.Drawing.Point(130, 42);
            this.cSet1FileTitle.Name = "cSet1FileTitle";
            this.cSet1FileTitle.Size = new System.Drawing.Size(381, 19);
            this.cSet1FileTitle.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(110, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "共通設定2";
            // 
            // cSet2FileTitle
            // 
            this.cSet2FileTitle.Location = new System.Drawing.Point(130, 69);
            this.cSet2FileTitle.Name = "cSet2FileTitle";
            this.cSet2FileTitle.Size = new System.Drawing.Size(381, 19);
            this.cSet2FileTitle.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(110, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "共通設定3";
            // 
            // cSet3FileTitle
            // 
            this.cSet3FileTitle.Location = new System.Drawing.Point(130, 96);
            this.cSet3FileTitle.Name = "cSet3FileTitle";
            this.cSet3FileTitle.Size = new System.Drawing.Size(381, 19);
            this.cSet3FileTitle.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(110, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "アカウント設定1";
            // 
            // aSet1FileTitle
            // 
            this.aSet1FileTitle.Location = new System.Drawing.Point(130, 123);
            this.aSet1FileTitle.Name = "aSet1FileTitle";
            this.aSet1FileTitle.Size = new System.Drawing.Size(381, 19);
            this.aSet1FileTitle.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 153);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "アカウント設定2";
            // 
            // aSet2FileTitle
            // 
            this.aSet2FileTitle.Location = new System.Drawing.Point(130, 150);
            this.aSet2FileTitle.Name = "aSet2FileTitle";
            this.aSet2FileTitle.Size = new System.Drawing.Size(381, 19);
            this.aSet2FileTitle.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 180);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(110, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "アカウント設定3";
            // 
            // aSet3FileTitle
            // 
            this.aSet3FileTitle.Location = new System.Drawing.Point(130, 177);
            this.aSet3FileTitle.Name = "aSet3FileTitle";
            this.aSet3FileTitle.Size = new System.Drawing.Size(381, 19);
            this.aSet3FileTitle.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 207);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(110, 12);
            this.label8.TabIndex = 15;
            this.label8.Text = "会社名";
            // 
            // comname
            // 
            this.comname.Location = new System.Drawing.Point(130, 204);
            this.comname.Name = "comname";
            this.comname.Size = new System.Drawing.Size(381, 19);
            this.comname.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 234);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 12);
            this.label9.TabIndex = 17;
            this.label9.Text = "ライセンスID";
            // 
            // licenseid
            // 
            this.licenseid.Location = new System.Drawing.Point(130, 231);
            this.licenseid.Name = "licenseid";
            this.licenseid.Size = new System.Drawing.Size(381, 19);
            this.licenseid.TabIndex = 18;
            // 
            // mbxPaths
            // 
            this.mbxPaths.Location = new System.Drawing.Point(12, 266);
            this.mbxPaths.Name = "mbxPaths";
            this.mbxPaths.Size = new System.Drawing.Size(250, 23);
            this.mbxPaths.TabIndex = 19;
            this.mbxPaths.Text = "登録済みメールボックス場所の確認...";
            this.mbxPaths.UseVisualStyleBackColor = true;
            this.mbxPaths.Click += new System.EventHandler(this.OnClick_MbxPaths);
            // 
            // ok
            // 
            this.ok.Location = new System.Drawing.Point(355, 301);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 20;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.OnClick_OK);
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(436, 301);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 21;
            this.cancel.Text = "キャンセル";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.OnClick_Cancel);
            // 
            // FolderPathDialog
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(523, 336);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.folderPath);
            this.Controls.Add(this.browse);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cSet1FileTitle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cSet2FileTitle);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cSet3FileTitle);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aSet1FileTitle);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aSet2FileTitle);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aSet3FileTitle);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comname);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.licenseid);
            this.Controls.Add(this.mbxPaths);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderPathDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "基本情報の設定";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // コンストラクタ
        public FolderPathDialog()
        {
            InitializeComponent();
        }

        // ロード
        private void OnLoad(object sender, EventArgs e)
        {
            // Runs on load, so the m_ fields must be set before ShowDialog; a null field shows as
            // an empty box.
            folderPath.Text = m_folderPath;
            cSet1FileTitle.Text = m_cSet1FileTitle;
            cSet2FileTitle.Text = m_cSet2FileTitle;
            cSet3FileTitle.Text = m_cSet3FileTitle;
            aSet1FileTitle.Text = m_aSet1FileTitle;
            aSet2FileTitle.Text = m_aSet2FileTitle;
            aSet3FileTitle.Text = m_aSet3FileTitle;
            comname.Text = m_comname;
            licenseid.Text = m_licenseid;
        }

        // OK
        private void OnClick_OK(object sender, EventArgs e)
        {
            m_folderPath = folderPath.Text;
            m_cSet1FileTitle = cSet1FileTitle.Text;
            m_cSet2FileTitle = cSet2FileTitle.Text;
            m_cSet3FileTitle = cSet3FileTitle.Text;
            m_aSet1FileTitle = aSet1FileTitle.Text;
            m_aSet2FileTitle = aSet2FileTitle.Text;
            m_aSet3FileTitle = aSet3FileTitle.Text;
            m_comname = comname.Text;
            m_licenseid = licenseid.Text;
            // Setting DialogResult on a modal form closes it and makes ShowDialog return this
            // value.
            this.DialogResult = DialogResult.OK;
        }

        // キャンセル
        private void OnClick_Cancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        // メールボックスの場所を参照する
        private void OnClick_Browse(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.Description = "メールボックスの場所を選択してください";
            // The browser opens at the typed path, and the text box changes only if the user
            // confirms a folder.
            dlg.SelectedPath = folderPath.Text;
            if (dlg.ShowDialog() == DialogResult.OK) {
                folderPath.Text = dlg.SelectedPath;
            }
        }

        // 登録済みメールボックス場所を確認、編集する
        private void OnClick_MbxPaths(object sender, EventArgs e)
        {
            MbxConfirmDialog dlg = new MbxConfirmDialog();
            dlg.m_paths = "";
            // ReadMbxPathsInfo returns a fixed-size array with the paths first and null after
            // them, so the first null ends the list.
            foreach (string path in NorviTra.ReadMbxPathsInfo()) {
                if (path == null)
                    break;
                // Each path is followed by CRLF, e.g. paths a and b give "a\r\nb\r\n", the text
                // the confirmation dialog edits.
                dlg.m_paths += path + "\r\n";
            }
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            // 空行を除いて書き込む
            string[] paths = dlg.m_paths.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Splitting on both CRLF and LF accepts either line ending, but a line of only spaces
            // is not empty and is kept. A false result means the file could not be written, and
            // the message names that file.
            if (!NorviTra.WriteMbxPathsInfo(paths)) {
                MessageBox.Show(string.Format("{0} へ保存できません。", NorviTra.GetMbxPathsFilePath()));
            }
        }
    }
}
