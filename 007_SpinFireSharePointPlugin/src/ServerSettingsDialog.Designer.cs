namespace SpinFireSharePointPlugin
{
    partial class ServerSettingsDialog  {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)  {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()  {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerSettingsDialog));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_edURL = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.m_edDomain = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_edUserName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_edPassword = new System.Windows.Forms.TextBox();
            this.m_chkHidePassw = new System.Windows.Forms.CheckBox();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.m_edURL);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.m_edDomain);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.m_edUserName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.m_edPassword);
            this.groupBox1.Controls.Add(this.m_chkHidePassw);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(388, 139);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "SharePoint Server Preferences";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "URL";
            // 
            // m_edURL
            // 
            this.m_edURL.Location = new System.Drawing.Point(46, 21);
            this.m_edURL.Name = "m_edURL";
            this.m_edURL.Size = new System.Drawing.Size(326, 20);
            this.m_edURL.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Domain";
            // 
            // m_edDomain
            // 
            this.m_edDomain.Location = new System.Drawing.Point(76, 53);
            this.m_edDomain.Name = "m_edDomain";
            this.m_edDomain.Size = new System.Drawing.Size(296, 20);
            this.m_edDomain.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "User Name";
            // 
            // m_edUserName
            // 
            this.m_edUserName.Location = new System.Drawing.Point(76, 79);
            this.m_edUserName.Name = "m_edUserName";
            this.m_edUserName.Size = new System.Drawing.Size(296, 20);
            this.m_edUserName.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Password";
            // 
            // m_edPassword
            // 
            this.m_edPassword.Location = new System.Drawing.Point(76, 105);
            this.m_edPassword.Name = "m_edPassword";
            this.m_edPassword.Size = new System.Drawing.Size(236, 20);
            this.m_edPassword.TabIndex = 8;
            this.m_edPassword.UseSystemPasswordChar = true;
            // 
            // m_chkHidePassw
            // 
            this.m_chkHidePassw.AutoSize = true;
            this.m_chkHidePassw.Checked = true;
            this.m_chkHidePassw.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkHidePassw.Location = new System.Drawing.Point(324, 107);
            this.m_chkHidePassw.Name = "m_chkHidePassw";
            this.m_chkHidePassw.Size = new System.Drawing.Size(48, 17);
            this.m_chkHidePassw.TabIndex = 9;
            this.m_chkHidePassw.Text = "Hide";
            this.m_chkHidePassw.UseVisualStyleBackColor = true;
            this.m_chkHidePassw.CheckedChanged += new System.EventHandler(this.chkHidePassw_CheckedChanged);
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Location = new System.Drawing.Point(244, 156);
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size(75, 26);
            this.m_btnOK.TabIndex = 10;
            this.m_btnOK.Text = "OK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(325, 156);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 26);
            this.m_btnCancel.TabIndex = 11;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            // 
            // ServerSettingsDialog
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(412, 192);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServerSettingsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Server Settings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_edURL;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox m_edDomain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox m_edUserName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox m_edPassword;
        private System.Windows.Forms.CheckBox m_chkHidePassw;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button m_btnCancel;
    }
}
