using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Windows.Forms;

namespace StripPhoric
{
	/// <summary>
	/// Runs one instance of the program. The first start holds an IPC channel named after the
	/// program; a later start cannot register the same name, so it asks the running instance,
	/// through that channel, to bring its window to the front, and exits.
	/// </summary>
	public class SingleInstance : MarshalByRefObject
	{
		private static Form m_form;

		public static void Init(string name, Type formType)
		{
			try
			{
				ChannelServices.RegisterChannel(new IpcServerChannel(name), false);
			}
			catch (Exception)
			{
				ChannelServices.RegisterChannel(new IpcClientChannel(), false);
				SingleInstance running = (SingleInstance)Activator.GetObject(typeof(SingleInstance), "ipc://" + name + "/" + name);
				running.Activate();
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			m_form = (Form)Activator.CreateInstance(formType);
			RemotingServices.Marshal(new SingleInstance(), name);
			Application.Run(m_form);
		}

		/// <summary>
		/// Called from the second start, on a remoting thread of the first.
		/// </summary>
		public void Activate()
		{
			m_form.Invoke(new MethodInvoker(delegate
			{
				if (m_form.WindowState == FormWindowState.Minimized)
					m_form.WindowState = FormWindowState.Normal;
				m_form.Activate();
			}));
		}

		/// <summary>
		/// The object lives as long as the program, not for the default five-minute lease.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
