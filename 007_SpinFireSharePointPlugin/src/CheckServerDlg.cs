/*
 * Runs a connectivity check against a SharePoint server and reports the outcome in a small dialog.
 * The caller passes settings through PrepareForCheckServer and then shows the form. The Shown
 * handler starts a worker thread that asks Communicate to load the server item. It also starts a
 * one-second UI timer that closes the form once the worker ends. FormClosing intercepts that
 * close, swaps the progress view for a success or failure view, and cancels the first close so the
 * result stays on screen. The worker and the UI share chkServIsFail and bNeedBreak without
 * locking.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace SpinFireSharePointPlugin
{
    public class CheckServerDlg : Form
    {
        /// <summary>
        /// Starts true, so a dialog closed before any check finishes reports failure; only the
        /// worker ever sets it false.
        /// </summary>
        private bool chkServIsFail;
        private SharePointServerSettings servSettings;
        /// <summary>
        /// Replaced by each StartCheckServThread, so every IsAlive test refers to the latest
        /// attempt.
        /// </summary>
        private Thread checkServThread;
        /// <summary>
        /// A new timer is created per attempt; it is disposed when the worker ends or when the
        /// abort path in FormClosing runs.
        /// </summary>
        private System.Windows.Forms.Timer checkServTimer;
        /// <summary>
        /// Set only by the abort path in FormClosing; the worker reads it once at entry, so it
        /// stops only a thread that has not yet begun the request.
        /// </summary>
        private bool bNeedBreak;
        /// <summary>
        /// True while a result still has to be displayed; FormClosing shows the result and cancels
        /// the close while it is true, then clears it so the next close goes through.
        /// </summary>
        private bool showResult;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBarCurrent;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelConnect;
        private System.Windows.Forms.Button buttonTryAgain;
        private System.Windows.Forms.TextBox serverTextBox;

        public CheckServerDlg()
        {
            InitializeComponent();

            progressBarCurrent.Minimum = 0;
            progressBarCurrent.Maximum = 100;
            progressBarCurrent.Value = 0;

            chkServIsFail = true;
            showResult = true;
        }

        #region PublicModel
        public bool ChkServIsFail
        {
            get { return chkServIsFail; }
        }
        #endregion


        #region Form Controls Events Processing
        //Main Form Shown event processor
        private void CheckServerDlg_Shown(object sender, EventArgs e)
        {
            // Without a URL no worker or timer starts; closing then lands in the failure branch,
            // because chkServIsFail is still true.
            if (servSettings.serverURL == null)
            {
                return;
            }
            StartCheckServThread();
        }

        private void StartCheckServThread()
        {
            checkServThread = new Thread(checkServThreadBody);
            checkServThread.Name = "Check Server thread";
            checkServThread.Start();

            checkServTimer = new System.Windows.Forms.Timer();
            checkServTimer.Interval = 1000;
            checkServTimer.Tick += new EventHandler(UpdateCheckServerTimerEventProcessor);
            checkServTimer.Start();
        }

        /// <summary>
        /// Must be called before the form is shown, since the Shown handler and both result views
        /// read servSettings.
        /// </summary>
        public void PrepareForCheckServer(SharePointServerSettings CheckServSettings)
        {
            servSettings = CheckServSettings;                     
        }

        private void UpdateCheckServerTimerEventProcessor(object myObject,
                                                   EventArgs myEventArgs)
        {
            UpdateGUI();

            // This Close is routed through FormClosing, which shows the result and cancels it,
            // leaving the dialog open with an OK button.
            if (checkServThread != null && !checkServThread.IsAlive)
            {
                checkServTimer.Stop();
                checkServTimer.Dispose();

                this.Close();
            }
        }
        #endregion

        #region ServerInaccessible Thread Body
        private void checkServThreadBody()
        {
            if (bNeedBreak == true)
            {
                return;
            }
            try
            {
                CommonDefine.LoadContentParameters loadParam = new CommonDefine.LoadContentParameters();
                loadParam.serverSettings = servSettings;

                int loadRes = -1;
                // A loadRes above zero counts as failure, and zero or below as success; for
                // example, 1 leaves chkServIsFail true. An exception also counts as failure.
                Communicate.LoadNewItemContent(TreeItemId.ServerId, out loadRes, loadParam);
                if (loadRes > 0)
                {
                    chkServIsFail = true;
                    return;
                }
                chkServIsFail = false;
            }
            catch (System.Exception)
            {
                chkServIsFail = true;                
            }
        }
        #endregion

 

        #region user functions
        private void UpdateGUI()
        {
            
        }

        /// <summary>
        /// Normal run: the worker succeeds, the timer calls Close, and the thread is no longer
        /// alive. The success branch then shows the result, clears showResult and cancels. Pressing
        /// OK closes the form, because neither result branch matches.
        /// </summary>
        private void CheckServerDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (checkServThread != null && checkServThread.IsAlive == true)
            { // if the thread is active
                //Check Server Thread is working
                if (showResult == false)
                { //If don't need to show result - break thread and Close dialog
                    checkServTimer.Stop();
                    checkServTimer.Dispose();
                    bNeedBreak = true;
                    chkServIsFail = true;
                    try
                    {
                        // Abort throws on a suspended thread, which Cancel can leave behind, so
                        // the catch resumes the thread and aborts it again.
                        checkServThread.Abort();
                    }
                    catch (System.Exception)
                    {
                        checkServThread.Resume();
                        checkServThread.Abort();
                    }
                    
                    return; //Close Form
                }
                else
                { //Else - if Showing result to User
                    // While a check runs the button reads "Cancel". Once buttonCancel_Click has
                    // switched it to "OK", the close falls through to the result branches below.
                    if (showResult == true && this.buttonCancel.Text != "OK")
                    { //If the result has not been shown yet - cancel the close
                        showResult = true;
                        e.Cancel = true;
                        return;
                    }
                    //else continue processing
                }
            }
            
            //Check Server Thread had finished
            if (chkServIsFail == true && showResult == true)
            { //If thread finished with false results (Server IS UNACCESSIBLE) and Result not shown yet - show Message
                // Keeps a still-running worker paused while the failure view is up; Try Again
                // resumes it.
                if (checkServThread != null && checkServThread.IsAlive == true)
                    checkServThread.Suspend();
                UnsuccessCheck();
                e.Cancel = true;
                showResult = false;
            }

            if (chkServIsFail == false && showResult == true)
            { //If thread finished with true results (Server is Accessible) and Result not shown yet - show Message
                SuccessCheck();
                showResult = false;
                e.Cancel = true;
            }
            
        }

        /// <summary>
        /// Try Again also carries DialogResult.Cancel, so a close attempt follows this handler.
        /// processingCheck resets the button text to "Cancel", so a running worker makes
        /// FormClosing cancel that close.
        /// </summary>
        private void buttonTryAgain_Click(object sender, EventArgs e)
        {
            showResult = true;
            if (checkServThread == null || checkServThread.IsAlive == false)
            {
                StartCheckServThread(); //Create new thread for Check Server connection and start it                
            }
            else
                if ((checkServThread.ThreadState & (System.Threading.ThreadState.SuspendRequested | System.Threading.ThreadState.Suspended)) != 0)
                checkServThread.Resume();

            processingCheck();
        }

        private void processingCheck()
        {///Initialize GUI Processing mode and disable "Try again" button        
            showResult = true;        
            this.Text = "Checking Server Connection";
            buttonCancel.Text = "Cancel";
            progressBarCurrent.Style = ProgressBarStyle.Marquee;

            // Icons load from embedded resources resolved relative to this type's namespace.
            this.Icon = new Icon(this.GetType(), "resource.toolbar.refresh.ico");
            labelConnect.Visible = true;

            serverTextBox.Visible = false;
            buttonTryAgain.Visible = false;
        }

        private void UnsuccessCheck()
        {  ///Set GUI for save Server Inaccessible           
            this.Text = "Server is unaccessible";
            buttonCancel.Text = "OK";
            this.Icon = new Icon(this.GetType(), "resource.toolbar.cancel.ico");
            progressBarCurrent.Style = ProgressBarStyle.Blocks;
            progressBarCurrent.Value = progressBarCurrent.Maximum;

            labelConnect.Visible = false;

            serverTextBox.Text = servSettings.serverURL;
            serverTextBox.Show();
            buttonTryAgain.Visible = true;            
        }

        private void SuccessCheck()
        {   ///Set GUI for Server Accessible           
            this.Text = "Server is accessible";
            buttonCancel.Text = "OK";

            this.Icon = new Icon(this.GetType(), "resource.toolbar.refresh.ico");
            progressBarCurrent.Style = ProgressBarStyle.Blocks;
            progressBarCurrent.Value = progressBarCurrent.Maximum;

            labelConnect.Visible = false;

            serverTextBox.Text = servSettings.serverURL;
            serverTextBox.Show();
            buttonTryAgain.Visible = false;            
        }

        /// <summary>
        /// Runs before the close that DialogResult triggers. Showing the failure view here turns
        /// the button into "OK", so FormClosing passes the text check and lands in the failure
        /// branch.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {   //if "Cancel" pressed - disable check server
            
            if (checkServThread != null && checkServThread.IsAlive == true)
                checkServThread.Suspend();

            if (showResult == true)
            { // If result shown on the screen yet (no press "Cancel" or "Try Again" before)           
                UnsuccessCheck();                
            }
            
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons carry DialogResult.Cancel, and buttonCancel is both AcceptButton and
        /// CancelButton, so Enter, Escape and either click all end in a close attempt handled by
        /// FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckServerDlg));
            this.progressBarCurrent = new System.Windows.Forms.ProgressBar();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelConnect = new System.Windows.Forms.Label();
            this.buttonTryAgain = new System.Windows.Forms.Button();
            this.serverTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // progressBarCurrent
            // 
            this.progressBarCurrent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarCurrent.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.progressBarCurrent.Location = new System.Drawing.Point(12, 36);
            this.progressBarCurrent.MarqueeAnimationSpeed = 300;
            this.progressBarCurrent.Name = "progressBarCurrent";
            this.progressBarCurrent.Size = new System.Drawing.Size(268, 14);
            this.progressBarCurrent.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarCurrent.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(205, 56);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelConnect
            // 
            this.labelConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConnect.AutoEllipsis = true;
            this.labelConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelConnect.Location = new System.Drawing.Point(12, 9);
            this.labelConnect.Name = "labelConnect";
            this.labelConnect.Size = new System.Drawing.Size(268, 20);
            this.labelConnect.TabIndex = 3;
            this.labelConnect.Text = "Connecting to Server...";
            this.labelConnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonTryAgain
            // 
            this.buttonTryAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTryAgain.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonTryAgain.Location = new System.Drawing.Point(124, 56);
            this.buttonTryAgain.Name = "buttonTryAgain";
            this.buttonTryAgain.Size = new System.Drawing.Size(75, 23);
            this.buttonTryAgain.TabIndex = 7;
            this.buttonTryAgain.Text = "Try Again";
            this.buttonTryAgain.UseVisualStyleBackColor = true;
            this.buttonTryAgain.Visible = false;
            this.buttonTryAgain.Click += new System.EventHandler(this.buttonTryAgain_Click);
            // 
            // serverTextBox
            // 
            this.serverTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.serverTextBox.BackColor = System.Drawing.SystemColors.Control;
            this.serverTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.serverTextBox.Location = new System.Drawing.Point(12, 13);
            this.serverTextBox.Name = "serverTextBox";
            this.serverTextBox.ReadOnly = true;
            this.serverTextBox.Size = new System.Drawing.Size(268, 13);
            this.serverTextBox.TabIndex = 8;
            this.serverTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.serverTextBox.Visible = false;
            // 
            // CheckServerDlg
            // 
            this.AcceptButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(292, 87);
            this.Controls.Add(this.serverTextBox);
            this.Controls.Add(this.buttonTryAgain);
            this.Controls.Add(this.labelConnect);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.progressBarCurrent);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CheckServerDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Checking Server Connection";
            this.Shown += new System.EventHandler(this.CheckServerDlg_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckServerDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
