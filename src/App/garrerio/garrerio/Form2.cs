/*
 * Form that edits an object in the PropertyGrid pGCset, which fills the window above a bottom
 * panel holding OK and Cancel. pGCset is public so code outside the form can reach it. The grid
 * writes edits straight into the object it shows, so Cancel only sets the dialog result and does
 * not undo those edits.
 */
namespace garrerio
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    // 共通設定、アカウント設定の編集フォーム
    public class Form2 : Form
    {
        private IContainer components = null;
        public PropertyGrid pGCset;
        private Panel panel1;
        private Button ok;
        private Button cancel;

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
            this.pGCset = new System.Windows.Forms.PropertyGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pGCset
            // 
            this.pGCset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pGCset.Location = new System.Drawing.Point(0, 0);
            this.pGCset.Name = "pGCset";
            this.pGCset.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pGCset.Size = new System.Drawing.Size(520, 381);
            this.pGCset.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ok);
            this.panel1.Controls.Add(this.cancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 381);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(520, 39);
            this.panel1.TabIndex = 1;
            // 
            // ok
            // 
            this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ok.Location = new System.Drawing.Point(352, 8);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(75, 23);
            this.ok.TabIndex = 0;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.OnClick_OK);
            // 
            // cancel
            // 
            this.cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancel.Location = new System.Drawing.Point(433, 8);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(75, 23);
            this.cancel.TabIndex = 1;
            this.cancel.Text = "キャンセル";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.OnClick_Cancel);
            // 
            // Form2
            // 
            this.AcceptButton = this.ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancel;
            this.ClientSize = new System.Drawing.Size(520, 420);
            this.Controls.Add(this.pGCset);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form2";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        // コンストラクタ
        public Form2()
        {
            InitializeComponent();
        }

        // OK
        private void OnClick_OK(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form and returns OK from ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        // キャンセル
        private void OnClick_Cancel(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
