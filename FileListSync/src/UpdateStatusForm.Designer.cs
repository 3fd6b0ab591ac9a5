namespace FileListSync
{
    partial class UpdateStatusForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.labelDestFolderNot = new System.Windows.Forms.Label();
            this.textBoxDestFolderNot = new System.Windows.Forms.TextBox();
            this.labelDestFolderFailure = new System.Windows.Forms.Label();
            this.textBoxDestFolderFailure = new System.Windows.Forms.TextBox();
            this.labelFileListNot = new System.Windows.Forms.Label();
            this.textBoxFileListNot = new System.Windows.Forms.TextBox();
            this.labelFileListFailure = new System.Windows.Forms.Label();
            this.textBoxFileListFailure = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // labelDestFolderNot
            // 
            this.labelDestFolderNot.AutoSize = true;
            this.labelDestFolderNot.Location = new System.Drawing.Point(12, 9);
            this.labelDestFolderNot.Name = "labelDestFolderNot";
            this.labelDestFolderNot.TabIndex = 0;
            this.labelDestFolderNot.Text = "更新先フォルダの未更新ファイル:";
            // 
            // textBoxDestFolderNot
            // 
            this.textBoxDestFolderNot.Location = new System.Drawing.Point(12, 24);
            this.textBoxDestFolderNot.Multiline = true;
            this.textBoxDestFolderNot.Name = "textBoxDestFolderNot";
            this.textBoxDestFolderNot.ReadOnly = true;
            this.textBoxDestFolderNot.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxDestFolderNot.Size = new System.Drawing.Size(372, 170);
            this.textBoxDestFolderNot.TabIndex = 1;
            this.textBoxDestFolderNot.WordWrap = false;
            // 
            // labelDestFolderFailure
            // 
            this.labelDestFolderFailure.AutoSize = true;
            this.labelDestFolderFailure.Location = new System.Drawing.Point(396, 9);
            this.labelDestFolderFailure.Name = "labelDestFolderFailure";
            this.labelDestFolderFailure.TabIndex = 2;
            this.labelDestFolderFailure.Text = "更新先フォルダの更新失敗ファイル:";
            // 
            // textBoxDestFolderFailure
            // 
            this.textBoxDestFolderFailure.Location = new System.Drawing.Point(396, 24);
            this.textBoxDestFolderFailure.Multiline = true;
            this.textBoxDestFolderFailure.Name = "textBoxDestFolderFailure";
            this.textBoxDestFolderFailure.ReadOnly = true;
            this.textBoxDestFolderFailure.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxDestFolderFailure.Size = new System.Drawing.Size(372, 170);
            this.textBoxDestFolderFailure.TabIndex = 3;
            this.textBoxDestFolderFailure.WordWrap = false;
            // 
            // labelFileListNot
            // 
            this.labelFileListNot.AutoSize = true;
            this.labelFileListNot.Location = new System.Drawing.Point(12, 209);
            this.labelFileListNot.Name = "labelFileListNot";
            this.labelFileListNot.TabIndex = 4;
            this.labelFileListNot.Text = "ファイルリストの見つからなかったファイル:";
            // 
            // textBoxFileListNot
            // 
            this.textBoxFileListNot.Location = new System.Drawing.Point(12, 224);
            this.textBoxFileListNot.Multiline = true;
            this.textBoxFileListNot.Name = "textBoxFileListNot";
            this.textBoxFileListNot.ReadOnly = true;
            this.textBoxFileListNot.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxFileListNot.Size = new System.Drawing.Size(372, 170);
            this.textBoxFileListNot.TabIndex = 5;
            this.textBoxFileListNot.WordWrap = false;
            // 
            // labelFileListFailure
            // 
            this.labelFileListFailure.AutoSize = true;
            this.labelFileListFailure.Location = new System.Drawing.Point(396, 209);
            this.labelFileListFailure.Name = "labelFileListFailure";
            this.labelFileListFailure.TabIndex = 6;
            this.labelFileListFailure.Text = "ファイルリストの更新失敗ファイル:";
            // 
            // textBoxFileListFailure
            // 
            this.textBoxFileListFailure.Location = new System.Drawing.Point(396, 224);
            this.textBoxFileListFailure.Multiline = true;
            this.textBoxFileListFailure.Name = "textBoxFileListFailure";
            this.textBoxFileListFailure.ReadOnly = true;
            this.textBoxFileListFailure.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxFileListFailure.Size = new System.Drawing.Size(372, 170);
            this.textBoxFileListFailure.TabIndex = 7;
            this.textBoxFileListFailure.WordWrap = false;
            // 
            // UpdateStatusForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(780, 406);
            this.Controls.Add(this.labelDestFolderNot);
            this.Controls.Add(this.textBoxDestFolderNot);
            this.Controls.Add(this.labelDestFolderFailure);
            this.Controls.Add(this.textBoxDestFolderFailure);
            this.Controls.Add(this.labelFileListNot);
            this.Controls.Add(this.textBoxFileListNot);
            this.Controls.Add(this.labelFileListFailure);
            this.Controls.Add(this.textBoxFileListFailure);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "UpdateStatusForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UpdateStatusForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDestFolderNot;
        private System.Windows.Forms.TextBox textBoxDestFolderNot;
        private System.Windows.Forms.Label labelDestFolderFailure;
        private System.Windows.Forms.TextBox textBoxDestFolderFailure;
        private System.Windows.Forms.Label labelFileListNot;
        private System.Windows.Forms.TextBox textBoxFileListNot;
        private System.Windows.Forms.Label labelFileListFailure;
        private System.Windows.Forms.TextBox textBoxFileListFailure;
    }
}
