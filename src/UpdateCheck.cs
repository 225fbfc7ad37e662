/*
 * Checks whether a different version is published, at most once every seven days unless forced, by
 * contacting the server on a worker thread. `Execute`, `ContactServer` and `ShowMessage` share
 * state through static fields. A forced check waits and always shows a result, while an unforced
 * one shows a message only when an upgrade is found. The returned timestamp is what the caller
 * should store.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace StripPhoric
{
	internal static class UpdateCheck
	{
		private static Form m_parent;
		private static string m_curVersion;
		private static string m_urlVersion;
		private static string m_urlDownload;
		
		private static string m_error = null;
		private static bool m_upgrade;
		private static bool m_force;
		
		public static string Execute(Form parent, bool force, string timeString, string curVersion, string urlVersion, string urlDownload)
		{
			// The current time is kept as text and parsed back for comparison. For example, a
			// stored stamp eight days old triggers a check and gets this new stamp, while a recent
			// one is returned unchanged.
			string ret = DateTime.Now.ToString();

			if (force || timeString == null || timeString.Length == 0
				|| DateTime.Parse(ret).Subtract(DateTime.Parse(timeString)).TotalDays >= 7.0)
			{
				m_force = force;
				m_error = null;
				m_parent = parent;
				m_curVersion = curVersion;
				m_urlVersion = urlVersion;
				m_urlDownload = urlDownload;
				
				System.Threading.Thread t = new System.Threading.Thread(ContactServer);
				t.Start();
				
				if (force)
				{
					// A forced check blocks until the worker finishes, then reports on the
					// caller's thread.
					t.Join();
					ShowMessage();
				}
				
				return ret;
			}
			
			return timeString;
		}
		
		private static void ContactServer()
		{
			try
			{
				HttpWebRequest req = (HttpWebRequest)WebRequest.Create(m_urlVersion);
				req.Timeout = 10000;
				
				HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
				
				string buff = new StreamReader(resp.GetResponseStream()).ReadLine();
				resp.Close();
				
				if (!buff.StartsWith("Version: "))
					throw new Exception("Invalid data");
				
				// Takes the text after the first space, so "Version: 1.2" gives "1.2". Any
				// difference from the current version, not only a higher one, counts as an
				// upgrade.
				string newVersion = buff.Substring(buff.IndexOf(' ') + 1);
				
				m_upgrade = newVersion != m_curVersion;
				
				if (!m_force)
				{
					// Unforced checks report only upgrades, and do so from the worker thread,
					// which is why `ShowMessage` marshals through `Invoke`.
					if (m_upgrade)
						ShowMessage();
					else
						m_parent = null;
				}
			}
			catch (Exception ex)
			{
				// The message is kept for a forced check to display, while an unforced check fails
				// silently.
				m_error = ex.Message;
				
				if (!m_force)
					m_parent = null;
			}
		}
		
		private static void ShowMessage()
		{
			// When called from the worker thread, this re-runs itself on the form's UI thread.
			if (m_parent.InvokeRequired)
			{
				m_parent.Invoke(new System.Threading.ThreadStart(ShowMessage));
				return;
			}
			
			if (m_error != null)
			{
				MessageBox.Show(m_parent,
					"Error checking for updates: " + m_error,
					m_parent.Text, MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
			else if (m_upgrade)
			{
				if (MessageBox.Show(m_parent, "There is a new version of this"
					+ " program available.\r\n\r\nWould you like to visit the"
					+ " download page?", m_parent.Text,
					MessageBoxButtons.YesNo, MessageBoxIcon.Information,
					MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					Help.ShowHelp(m_parent, m_urlDownload);
				}
			}
			else
			{
				MessageBox.Show(m_parent, "You have the latest version.",
					m_parent.Text, MessageBoxButtons.OK,
					MessageBoxIcon.Information);
			}
			
			m_parent = null;
		}
	}
}
