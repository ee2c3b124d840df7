/*
 * Shows the product name and the executing assembly's version in a small fixed dialog. OK is both
 * the accept and the cancel button, and its DialogResult is set, so Enter, Esc or a click all
 * close the dialog with OK.
 */
namespace garrerio
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;

    // バージョン情報ダイアログ
    public class VersionDialog : Form
    {
        private IContainer components = null;
        private Label productName;
        private Label version;
        private Button ok;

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
            this.productName = new System.Windows.Forms.Label();
            this.version = new System.Windows.Forms.Label();
            this.ok = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productName
            // 
            this.productName.AutoSize = true;
            this.productName.Location = new System.Drawing.Point(24, 20);
            this.productName.Name = "productName";
            this.productName.Size = new System.Drawing.Size(55, 12);
            this.productName.TabIndex = 0;
            this.productName.Text = "GarreRio";
            // 
            // version
            // 
            this.version.AutoSize = true;
            this.version.Location = new System.Drawing.Point(24, 44);
            this.version.Name = "version";
            this.version.Size = new System.Drawing.Size(53, 12);
            this.version.TabIndex = 1;
            this.version.Text = "バージョン";
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(177, 72);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 2;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            // 
            // VersionDialog
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ok;
            this.ClientSize = new System.Drawing.Size(264, 107);
            this.Controls.Add(this.productName);
            this.Controls.Add(this.version);
            this.Controls.Add(this.ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VersionDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // コンストラクタ
        public VersionDialog()
        {
            InitializeComponent();
        }

        // ロード
        private void OnLoad(object sender, EventArgs e)
        {
            // Replaces the designer text when the form loads, using the four-part version of the
            // assembly that contains this form.
            this.version.Text = "バージョン " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
