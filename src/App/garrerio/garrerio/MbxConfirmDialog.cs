/*
 * Shows caller-supplied paths in an editable multiline box and returns the edited text. The caller
 * sets m_paths before showing the dialog, and OnLoad copies it into the box. OK copies the box
 * back to m_paths, while Cancel leaves it unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace garrerio
{
	public class MbxConfirmDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox paths;

		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.Button cancel;
		/// <summary>
		/// Set before showing the dialog; overwritten only when OK is clicked.
		/// </summary>
		public string m_paths;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null ) components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			paths = new System.Windows.Forms.TextBox();
			textBox1 = new System.Windows.Forms.TextBox();
			ok = new System.Windows.Forms.Button();
			cancel = new System.Windows.Forms.Button();
			SuspendLayout();
			//
			// paths
			//
			paths.Location = new System.Drawing.Point(12, 12);
			paths.Multiline = true;
			paths.Name = "paths";
			paths.Size = new System.Drawing.Size(379, 228);
			paths.TabIndex = 0;
			//
			// textBox1
			//
			textBox1.Location = new System.Drawing.Point(12, 247);
			textBox1.Multiline = true;
			textBox1.Name = "textBox1";
			textBox1.ReadOnly = true;
			textBox1.Size = new System.Drawing.Size(379, 52);
			textBox1.TabIndex = 1;
			textBox1.Text = "EdMax側で、ここで表示されているフォルダ以外をメールボックス指定しても、EdMaxは起動できません。不要なものがあれば、編集して削除してください。EdMax側の /f 指定と一致させることが必要です。１行単位で記述します。";
			//
			// ok
			//
			ok.Location = new System.Drawing.Point(235, 307);
			ok.Name = "ok";
			ok.Size = new System.Drawing.Size(75, 23);
			ok.TabIndex = 2;
			ok.Text = "OK";
			ok.UseVisualStyleBackColor = true;
			ok.Click += new EventHandler(this.OnClick_OK);
			//
			// cancel
			//
			cancel.Location = new System.Drawing.Point(316, 307);
			cancel.Name = "cancel";
			cancel.Size = new System.Drawing.Size(75, 23);
			cancel.TabIndex = 3;
			cancel.Text = "キャンセル";
			cancel.UseVisualStyleBackColor = true;
			cancel.Click += new EventHandler(this.OnClick_Cancel);
			//
			// MbxConfirmDialog
			//
			AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(403, 339);
			Controls.Add(cancel);
			Controls.Add(ok);
			Controls.Add(textBox1);
			Controls.Add(paths);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "MbxConfirmDialog";
			ShowIcon = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "登録済みメールボックス場所の確認";
			Load += new EventHandler(this.OnLoad);
			ResumeLayout(false);
			PerformLayout();
		}

		public MbxConfirmDialog()
		{
			InitializeComponent();
		}

		private void OnClick_OK(System.Object sender, System.EventArgs e)
		{
			m_paths = paths.Text;
			// On a modal form, assigning DialogResult closes the dialog.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void OnClick_Cancel(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void OnLoad(System.Object sender, System.EventArgs e)
		{
			// Runs on Load, so m_paths must be assigned before the form is shown; null leaves the
			// box empty.
			paths.Text = m_paths;

		}


	}
}
