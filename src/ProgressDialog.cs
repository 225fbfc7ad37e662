/*
 * Runs a caller-supplied delegate on a new thread while a small dialog, which has no control box,
 * shows a status line. The thread is created in the constructor but started only when Shown fires,
 * so the work begins after the dialog is visible. The worker sets Progress to report text and sets
 * Result to finish, which closes a modal dialog.
 */
using System;
using System.Windows.Forms;

namespace StripPhoric
{
    public partial class ProgressDialog : Form
    {
        /// <summary>
        /// Stays false unless the worker assigns Result.
        /// </summary>
        private bool m_result = false;
       
        private System.Threading.Thread m_thread;
        private object m_threadStartData;

        public ProgressDialog(System.Threading.ThreadStart threadStart)
        {
            InitializeComponent();

            m_thread = new System.Threading.Thread(threadStart);
        }

        public ProgressDialog(System.Threading.ParameterizedThreadStart threadStart, object data)
        {
            InitializeComponent();

            m_thread = new System.Threading.Thread(threadStart);
            // If data is null, Shown calls Start with no argument instead.
            m_threadStartData = data;
        }

        public string Progress
        {
            get { return labelText.Text; }
            set { SetText(value); }
        }

        /// <summary>
        /// Takes an object so it fits ParameterizedThreadStart for Invoke; a call from the worker
        /// blocks until the UI thread has updated the label.
        /// </summary>
        private void SetText(object o)
        {
            if (this.InvokeRequired)
                this.Invoke(new System.Threading.ParameterizedThreadStart(SetText), new object[] { o });
            else
                this.labelText.Text = (string)o;
        }

        private void ok()
        {
            this.DialogResult = DialogResult.OK;
        }

        public bool Result
        {
            get { return m_result; }
            set
            {
                // The value is stored before the close is marshalled to the UI thread, so code
                // that reads Result after ShowDialog returns sees it.
                m_result = value;
                if (this.InvokeRequired)
                    this.Invoke(new System.Threading.ThreadStart(ok));
                else
                    ok();
            }
        }

        private void ProgressDialog_Shown(object sender, EventArgs e)
        {
            if (this.m_threadStartData != null)
                this.m_thread.Start(this.m_threadStartData);
            else
                this.m_thread.Start();
        }
    }
}
