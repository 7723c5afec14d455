/*
 * Downloads each entry of a list from its server URL to a local file on a worker thread. A
 * one-second form timer copies the worker's shared progress fields (current name, byte totals)
 * into the label and the two bars. PrepareForDownloadFile sets the list before the dialog is
 * shown; Shown then starts the worker, which sizes the whole list before fetching, and the timer.
 * Closing is refused while the worker lives: a confirmed cancel only raises bNeedBreak, and the
 * timer closes the dialog once the worker ends. The first failing file ends the list, and its
 * partial file is removed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Threading;

namespace SpinFireSharePointPlugin
{
    /// <summary>
    /// Downloads a list of server files to local paths on a worker thread, with the progress of
    /// the current file and of the whole list. A file that fails or is cancelled is not left behind.
    /// </summary>
    public partial class DownloadFileDialog : Form
    {

        public DownloadFileDialog()  {
            InitializeComponent();
            // This text stays until the worker sets the first source URL; meanwhile the worker is
            // sizing the whole list.
            currFileName = "Prepare for transfer operation... please be patient...";
            processingFileNameLabel.Text = currFileName;
            progressBarFull.Minimum = 0;
            progressBarFull.Maximum = 100;
            progressBarFull.Value = 0;
            progressBarCurrent.Minimum = 0;
            progressBarCurrent.Maximum = 100;
            progressBarCurrent.Value = 0;
        }

        /// <summary>
        /// Must run before the dialog is shown, since Shown reads DownloadList once to decide
        /// whether to start anything.
        /// </summary>
        public void PrepareForDownloadFile(string title, DownloadStruct[] downloadList)
        {
            this.Text = title;
            DownloadList = downloadList;
        }

        private void DownloadFileDlg_Shown(object sender, EventArgs e)
        {
            // With no entries neither worker nor timer starts, so the dialog keeps its initial
            // text until the user closes it.
            if ((DownloadList == null) || (DownloadList.Length == 0))
                return;
            //
            downloadThread = new Thread(new ThreadStart(DownloadFileThreadBody));
            downloadThread.Start();
            //
            downloadTimer = new System.Windows.Forms.Timer();
            // The bars and the label change only on these ticks; the worker never touches a
            // control itself.
            downloadTimer.Interval = 1000;
            downloadTimer.Tick += new EventHandler(DownloadFileTimerEventProcessor);
            downloadTimer.Start();
        }

        private void DownloadFileTimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            UpdateGUI();
            // The dialog closes itself once the worker has ended, finished or cancelled.
            if ((downloadThread != null) && (!downloadThread.IsAlive))  {
                downloadTimer.Stop();
                downloadTimer.Dispose();
                downloadTimer = null;
                this.Close();
            }
        }

        private void UpdateGUI()
        {
            if (!String.IsNullOrEmpty(currFileName))
            {
                if (processingFileNameLabel.Text != currFileName)
                {
                    processingFileNameLabel.Text = currFileName;
                }
            }

            // FullSize is zero when no file could be sized, and then the overall bar stays put.
            // Example: 500 of 2000 bytes done gives 25.
            if (FullSize > 0)
            {
                int FullPercent = (int)((FullSizeCompleteProcessing * 100) / FullSize);
                if (FullPercent != lastFullPercent)
                {
                    // Clamped because the bytes read can exceed a size measured earlier by HEAD,
                    // and the bar's Maximum is 100.
                    lastFullPercent = Math.Min(FullPercent, 100);
                    progressBarFull.Value = lastFullPercent;
                }
            }

            // ContentLength is -1 when the server sends no length, so for such a file this bar
            // stays at 0.
            if (CurrSize > 0)
            {
                int CurrPercent = (int)((CurrSizeCompleteProcessing * 100) / CurrSize);
                if (CurrPercent != lastCurrPercent)
                {
                    lastCurrPercent = Math.Min(CurrPercent, 100);
                    progressBarCurrent.Value = lastCurrPercent;
                }
            }
        }

        /// <summary>
        /// The sizes come from the server (HEAD requests); a file that cannot be sized counts as
        /// empty here.
        /// </summary>
        private long CalculateFullListSize(DownloadStruct[] downloadList)
        {
            long fullSize = 0;
            for (int i = 0; i < downloadList.Length; ++i)
            {
                // A cancel during sizing stops the HEAD requests; the worker then returns at its
                // own check of the flag.
                if (bNeedBreak)
                    break;
                //
                using (WebResponse info = Communicate.GetFileInfoByUrl(new Uri(downloadList[i].sourceURL), downloadList[i].accessSettings))
                {
                    if (info != null)
                        fullSize += info.ContentLength;
                }
            }
            return fullSize;
        }


        private void DownloadFileThreadBody()
        {
            // Sizing runs on the worker, before any file is fetched, so the form stays responsive
            // meanwhile.
            FullSize = CalculateFullListSize(DownloadList);
            FullSizeCompleteProcessing = 0;
            lastFullPercent = 0;
            //
            for (int i = 0; i < DownloadList.Length; ++i)
            {
                if (bNeedBreak)
                    return;
                SharePointServerSettings accessSettings = DownloadList[i].accessSettings;
                string sourceURL = DownloadList[i].sourceURL;
                string destinationFilePath = DownloadList[i].destinationFilePath;
                // Read by the timer on the UI thread, so the label shows the URL now being
                // fetched.
                currFileName = sourceURL;
                bool fileCreated = false;
                try
                {
                    // Credentials come from each entry, so one list can mix servers and accounts.
                    WebRequest webRequest = WebRequest.Create(new Uri(sourceURL));
                    webRequest.Credentials = new NetworkCredential(accessSettings.userName,
                        accessSettings.password, accessSettings.domain);
                    webRequest.Method = "GET";
                    using (WebResponse response = webRequest.GetResponse())
                    using (Stream source = response.GetResponseStream())
                    {
                        // The local file is made only once the server has answered, so a file
                        // that already existed there is not touched by a refused request.
                        using (FileStream stream = new FileStream(destinationFilePath, FileMode.Create, FileAccess.Write))
                        {
                            fileCreated = true;
                            CurrSize = response.ContentLength;
                            CurrSizeCompleteProcessing = 0;
                            lastCurrPercent = 0;
                            //
                            byte[] localBuffer = new byte[10 * 1024];  // 10 Kb
                            int reallyRead = 0;
                            while ((reallyRead = source.Read(localBuffer, 0, localBuffer.Length)) > 0)
                            {
                                // Leaves the file partly written; the check after the using blocks
                                // deletes it once the stream is closed.
                                if (bNeedBreak)  // somebody is shut down dialog
                                    break;
                                //
                                stream.Write(localBuffer, 0, reallyRead);
                                FullSizeCompleteProcessing += reallyRead;
                                CurrSizeCompleteProcessing += reallyRead;
                            }
                        }
                    }
                    // A cancelled file is removed; the files finished before it stay.
                    if (bNeedBreak)
                    {
                        // The using block above has already closed the file, so the delete is not
                        // blocked by an open handle.
                        File.Delete(destinationFilePath);
                        return;
                    }
                    Communicate.GenerateLogEvent(communicateEventType.success, "download file", sourceURL, destinationFilePath);
                }
                catch (Exception e)
                {
                    // If the failure came before the FileStream opened, nothing is deleted, so a
                    // file already at that path stays.
                    if (fileCreated)
                        File.Delete(destinationFilePath);
                    Communicate.GenerateLogEvent(communicateEventType.error, "download file", sourceURL, e.Message);
                    // One failure ends the whole list; files finished before it stay on disk.
                    break;
                }
            }
        }

        private void DownloadFileDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((downloadThread != null) && (downloadThread.IsAlive))  {
                if (!bNeedBreak)
                {
                    // The worker is paused while the question is shown, so it does not move on to
                    // further chunks or files meanwhile.
                    downloadThread.Suspend();
                    string message = "Do you really want cancel download operation ?";
                    string caption = "Confirmation wanted";
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    DialogResult confirmResult = MessageBox.Show(this, message, caption, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    downloadThread.Resume();
                    if (confirmResult == DialogResult.Yes)
                    {
                        // The worker polls this flag between files and between chunks.
                        bNeedBreak = true;
                    }
                }
                // The dialog stays open until the worker has stopped and removed its unfinished
                // file; the timer then closes it, so the callers never see a partial file.
                e.Cancel = true;
                return;
            }
            //
            if (downloadTimer != null)
            {
                // Reached when the worker has ended or never started; stopping the timer keeps a
                // later tick from calling Close on a closing form.
                downloadTimer.Stop();
                downloadTimer.Dispose();
                downloadTimer = null;
            }
        }

        // *********
        private DownloadStruct[] DownloadList;
        /// <summary>
        /// Null until Shown starts it; a null thread means no download was started, and closing
        /// goes straight through.
        /// </summary>
        private Thread downloadThread;
        private System.Windows.Forms.Timer downloadTimer;
        //
        private volatile bool bNeedBreak;
        //
        private string currFileName;
        /// <summary>
        /// Written by the worker and read by the timer without locking; the last percents below
        /// remember what each bar was last set to.
        /// </summary>
        private Int64 FullSize;
        private Int64 FullSizeCompleteProcessing;
        private int lastFullPercent;
        private Int64 CurrSize;
        private Int64 CurrSizeCompleteProcessing;
        private int lastCurrPercent;
        //
    }
}
