namespace SpinFireSharePointPlugin
{
    partial class DownloadFileDialog  {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)  {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()  {
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBarCurrent = new System.Windows.Forms.ProgressBar();
            this.progressBarFull = new System.Windows.Forms.ProgressBar();
            this.processingFileNameLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(328, 82);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // progressBarCurrent
            // 
            this.progressBarCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarCurrent.Location = new System.Drawing.Point(12, 32);
            this.progressBarCurrent.Name = "progressBarCurrent";
            this.progressBarCurrent.Size = new System.Drawing.Size(390, 18);
            this.progressBarCurrent.TabIndex = 1;
            // 
            // progressBarFull
            // 
            this.progressBarFull.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarFull.Location = new System.Drawing.Point(12, 56);
            this.progressBarFull.Name = "progressBarFull";
            this.progressBarFull.Size = new System.Drawing.Size(390, 18);
            this.progressBarFull.TabIndex = 2;
            // 
            // processingFileNameLabel
            // 
            this.processingFileNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.processingFileNameLabel.Location = new System.Drawing.Point(12, 9);
            this.processingFileNameLabel.Name = "processingFileNameLabel";
            this.processingFileNameLabel.Size = new System.Drawing.Size(390, 14);
            this.processingFileNameLabel.TabIndex = 3;
            this.processingFileNameLabel.Text = "label1";
            // 
            // DownloadFileDialog
            // 
            this.AcceptButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(414, 112);
            this.Controls.Add(this.processingFileNameLabel);
            this.Controls.Add(this.progressBarFull);
            this.Controls.Add(this.progressBarCurrent);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(830, 148);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(430, 148);
            this.Name = "DownloadFileDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Files";
            this.Shown += new System.EventHandler(this.DownloadFileDlg_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadFileDlg_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar progressBarCurrent;
        private System.Windows.Forms.ProgressBar progressBarFull;
        private System.Windows.Forms.Label processingFileNameLabel;
    }
}
