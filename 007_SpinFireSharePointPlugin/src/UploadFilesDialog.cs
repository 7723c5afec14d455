/*
 * Uploads a batch of files on a worker thread while this modal form shows progress. Shown starts
 * the worker and a one-second WinForms timer. The worker reads each file in chunks, sends them
 * through the Communicate calls, and updates the shared byte counters and current file name; each
 * timer tick copies those into the label and both bars on the UI thread. When the worker ends, the
 * timer closes the form, and a close while the worker runs asks for confirmation and raises a
 * break flag the worker polls. PrepareForUploadFiles must run before showing, and operationIsFail
 * carries the outcome back.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace SpinFireSharePointPlugin
{
    public partial class UploadFilesDialog : Form
    {

        /// <summary>
        /// Both bars take whole percentages from UpdateGUI, hence the fixed 0–100 range.
        /// </summary>
        public UploadFilesDialog()  {
            InitializeComponent();
            currFileName = "Prepare for transfer operation... please be patient...";
            processingFileNameLabel.Text = currFileName;
            operationIsFail = false;
            progressBarFull.Minimum = 0;
            progressBarFull.Maximum = 100;
            progressBarFull.Value = 0;
            progressBarCurrent.Minimum = 0;
            progressBarCurrent.Maximum = 100;
            progressBarCurrent.Value = 0;
        }

        /// <summary>
        /// Only stores state; the upload itself starts from the Shown event.
        /// </summary>
        public void PrepareForUploadFiles(string title, UploadStruct[] uploadList, DesignSharePageContent parent)
        {
            this.Text = title;
            UploadList = uploadList;
            pParent = parent;
        }

        private void UploadFilesDlg_Shown(object sender, EventArgs e)
        {
            // With no list neither worker nor timer starts, so the form stays open until the user
            // closes it and operationIsFail stays false.
            if ((UploadList == null) || (UploadList.Length == 0))
                return;
            //
            uploadThread = new Thread(new ThreadStart(UploadFilesThreadBody));
            uploadThread.Start();
            //
            uploadTimer = new System.Windows.Forms.Timer();
            // Displayed progress can lag the worker by up to one second.
            uploadTimer.Interval = 1000;
            uploadTimer.Tick += new EventHandler(UploadFilesTimerEventProcessor);
            uploadTimer.Start();
        }

        /// <summary>
        /// Runs on the UI thread, so it may touch controls. Close here triggers FormClosing, which
        /// finds the thread finished, skips the prompt and keeps the worker's result.
        /// </summary>
        private void UploadFilesTimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            UpdateGUI();
            if ((uploadThread != null) && (!uploadThread.IsAlive))  {
                uploadTimer.Stop();
                uploadTimer.Dispose();
                this.Close();
            }
        }

        /// <summary>
        /// Reads fields the worker writes without locking and sets a control only when its text or
        /// percentage changed.
        /// </summary>
        private void UpdateGUI()
        {
            if (!String.IsNullOrEmpty(currFileName))
            {
                if (processingFileNameLabel.Text != currFileName)
                {
                    processingFileNameLabel.Text = currFileName;
                }
            }

            if (FullSize > 0)
            {
                // Multiplying before dividing keeps integer precision: 30,720 of 40,960 bytes
                // gives 3,072,000 / 40,960 = 75.
                int FullPercent = (int)((FullSizeCompleteProcessing * 100) / FullSize);
                if (FullPercent != lastFullPercent)
                {
                    lastFullPercent = FullPercent;
                    progressBarFull.Value = lastFullPercent;
                }
            }

            if (CurrSize > 0)
            {
                int CurrPercent = (int)((CurrSizeCompleteProcessing * 100) / CurrSize);
                if (CurrPercent != lastCurrPercent)
                {
                    lastCurrPercent = CurrPercent;
                    progressBarCurrent.Value = lastCurrPercent;
                }
            }
        }

        /// <summary>
        /// A missing or unreadable file makes FileInfo.Length throw, which the caller treats as
        /// failure; a break request returns a partial sum.
        /// </summary>
        private long CalculateFullListSize(UploadStruct[] uploadList)
        {
            long fullSize = 0;
            for (int i = 0; i < uploadList.Length; ++i)
            {
                if (bNeedBreak)
                    break;
                //
                string pathToFile = uploadList[i].sourceFilePath;
                FileInfo info = new FileInfo(pathToFile);
                fullSize += info.Length;
            }
            return fullSize;
        }


        /// <summary>
        /// Worker body; a failure sets operationIsFail and ends the whole batch, leaving later
        /// files unsent.
        /// </summary>
        private void UploadFilesThreadBody()
        {
            // A listed file that is missing or cannot be read fails the batch before anything is sent.
            try
            {
                FullSize = CalculateFullListSize(UploadList);
            }
            catch (Exception)  {
                operationIsFail = true;
                return;
            }
            FullSizeCompleteProcessing = 0;
            lastFullPercent = 0;
            //
            for (int i = 0; i < UploadList.Length; ++i)
            {
                if (bNeedBreak)
                    return;
                // Only a code above zero counts as an error; zero or negative is treated as
                // success.
                int numErrorCode = -1;
                SharePointServerSettings accessSettings = UploadList[i].accessSettings;
                string relativeUrlPath = UploadList[i].relativeUrlPath;
                string originalFileName = UploadList[i].originalFileName;
                currFileName = UploadList[i].sourceFilePath;
                // The returned handle ties together this file's TransferData and
                // FinishFileTransfer calls.
                string fileTransferHandle = Communicate.PellenixFile_InitializeFileTransfer(relativeUrlPath, originalFileName, accessSettings, out numErrorCode);
                if (numErrorCode > 0)
                {
                    operationIsFail = true;
                    return;
                }
                //
                try
                {
                    using (FileStream stream = new FileStream(currFileName, FileMode.Open, FileAccess.Read))
                    {
                        CurrSize = stream.Length;
                        CurrSizeCompleteProcessing = 0;
                        lastCurrPercent = 0;
                        //
                        Int64 remains = CurrSize;
                        // A 25,000-byte file goes out as 10,240, 10,240 and then 4,520 bytes, the
                        // last size cut down to what remains.
                        int transferSize = 10 * 1024;  // 10 Kb
                        byte[] localBuffer = new byte[transferSize];
                        int reallyRead = 0;
                        while (remains > 0)
                        {
                            if (bNeedBreak)  // somebody is shut down dialog
                                break;
                            //
                            if (remains < transferSize)
                                transferSize = (int)remains;
                            // Counters use the bytes actually read, not the requested size.
                            reallyRead = stream.Read(localBuffer, 0, transferSize);
                            remains -= reallyRead;
                            FullSizeCompleteProcessing += reallyRead;
                            CurrSizeCompleteProcessing += reallyRead;
                            //
                            Communicate.PellenixFile_TransferData(fileTransferHandle, reallyRead, localBuffer, accessSettings, out numErrorCode);
                            if (numErrorCode > 0)
                            {
                                operationIsFail = true;
                                return;
                            }
                        }
                        // A file cut short by cancellation is not finished; the outer loop then
                        // returns at its next break check.
                        if (!bNeedBreak)
                        {
                            Communicate.PellenixFile_FinishFileTransfer(fileTransferHandle, accessSettings, out numErrorCode);
                            if (numErrorCode > 0)
                            {
                                operationIsFail = true;
                                return;
                            }
                        }

                    }
                }
                catch (Exception)  {
                    // Any file or transfer exception stops the batch.
                    operationIsFail = true;
                    break;
                }
            }
        }

        /// <summary>
        /// The worker is paused while the question is shown and resumed afterwards whatever the
        /// answer.
        /// </summary>
        private void UploadFilesDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult confirmResult = DialogResult.Yes;
            if ((uploadThread != null) && (uploadThread.IsAlive))  {
                uploadThread.Suspend();
                string message = "Do you really want cancel upload operation ?";
                string caption = "Confirmation wanted";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                confirmResult = MessageBox.Show(this, message, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                uploadThread.Resume();
            }
            //
            if (confirmResult == DialogResult.Yes)
            {
                // Only an upload still running is cut short; one that has ended keeps its result.
                if ((uploadThread != null) && (uploadThread.IsAlive))
                    operationIsFail = true;
                // Stopping the timer keeps its tick from calling Close again on a closing form.
                if (uploadTimer != null)
                {
                    uploadTimer.Stop();
                    uploadTimer.Dispose();
                }
                // The worker sees this only between chunks or files, so the form can close before
                // the thread has exited.
                bNeedBreak = true;
            }
            //
            else  {
                // Refusing keeps the form open and lets the paused upload carry on.
                e.Cancel = true;
            }
        }

        // *********
        private UploadStruct[] UploadList;
        private DesignSharePageContent pParent;
        private Thread uploadThread;
        private System.Windows.Forms.Timer uploadTimer;
        //
        public bool operationIsFail;    // false means transfer is completed
        //
        private bool bNeedBreak;
        //
        private string currFileName;
        /// <summary>
        /// Byte totals written by the worker and read by the timer; FullSize covers the whole list,
        /// CurrSize the current file.
        /// </summary>
        private Int64 FullSize;
        private Int64 FullSizeCompleteProcessing;
        /// <summary>
        /// Last percentages shown, used to skip unchanged progress bar updates.
        /// </summary>
        private int lastFullPercent;
        private Int64 CurrSize;
        private Int64 CurrSizeCompleteProcessing;
        private int lastCurrPercent;
        //
    }
}
