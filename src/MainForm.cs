using System;
using System.IO;
using System.Windows.Forms;
using StripPhoric.Properties;

namespace StripPhoric
{
    public partial class MainForm : Form
    {
        public const string VERSION = "1.0";

        private ProgressDialog m_progress;
        private bool m_keepBasics;
        private string m_failed;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The automatic update check runs once the window's handle exists, since a newer version's
        /// message is Invoked on this form from the check's thread.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            CheckForUpdates(false);
        }

        private void CheckForUpdates(bool force)
        {
            // Execute returns the stored time unchanged when it skips the server, so saving after
            // every call is harmless.
            Settings.Default.LastUpdateCheck = UpdateCheck.Execute(this, force, Settings.Default.LastUpdateCheck,
                VERSION, Settings.Default.UrlVersion, Settings.Default.UrlDownload);
            Settings.Default.Save();
        }

        private void buttonStrip_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                MessageBox.Show(this, StripFiles(openFileDialog.FileNames, checkBoxKeepBasics.Checked), this.Text);
        }

        /// <summary>
        /// Strips the files on ProgressDialog's worker thread and returns the summary.
        /// </summary>
        internal string StripFiles(string[] files, bool keepBasics)
        {
            // Metrics and m_failed hold one batch's results and are read for the summary, so they
            // are reset before each batch.
            Metrics.Reset();
            m_keepBasics = keepBasics;
            m_failed = "";

            using (m_progress = new ProgressDialog(new System.Threading.ParameterizedThreadStart(StripWorker), files))
                m_progress.ShowDialog(this);

            // Any failure lines follow the two counts, each on its own line.
            return "Files stripped: " + Metrics.Files + "\r\nBytes saved: " + Metrics.BytesSaved + m_failed;
        }

        private void StripWorker(object data)
        {
            foreach (string file in (string[])data)
            {
                m_progress.Progress = Path.GetFileName(file);
                try
                {
                    // Any extension other than .png, compared case-insensitively, goes to the JPEG
                    // stripper.
                    if (Path.GetExtension(file).ToLowerInvariant() == ".png")
                        FormatPNG.strip(new FileInfo(file), m_keepBasics);
                    else
                        FormatJPG.strip(new FileInfo(file), m_keepBasics);
                }
                catch (Exception ex)
                {
                    // A failing file is recorded and the batch goes on with the next file.
                    m_failed += "\r\nFailed: " + file + ": " + ex.Message;
                }
            }
            // Result is set only after every file has been tried, failed ones included.
            m_progress.Result = true;
        }

        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            CheckForUpdates(true);
        }

        private void buttonAbout_Click(object sender, EventArgs e)
        {
            using (About about = new About())
                about.ShowDialog(this);
        }
    }
}
