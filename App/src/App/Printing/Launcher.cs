using System;
using System.Globalization;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using MIROLIX.ElteBex;

namespace App.Printing
{
	static class Launcher
	{
		/// <summary>
		/// Service unique name created for this postimedailyapplication
		/// </summary>
		static string uri = "ElteBexInterProcessComm";

		/// <summary>
		/// Main form of the application
		/// </summary>
		static MainForm mainForm = null;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			bool firstInstance = false;

			Application.EnableVisualStyles();
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

			SplashForm splashForm = new SplashForm();

			try
			{
				// Create a mutex that protects against other PTD processes.
				Mutex mtx = new Mutex(true, "ElteBexMutex1860292B-2409-477D-B64F-69D3DA144A51", out firstInstance);

				if (firstInstance)
				{
					splashForm.Show();
					if (RegistryFlags.IsEnabled)
					{
						StartupChecker startupChecker = new StartupChecker();
						startupChecker.Run();
					}

					try
					{
						mainForm = new MainForm();
					}
					catch (System.Configuration.ConfigurationErrorsException)
					{
						MessageBox.Show("Configuration of PriteRen has failed. This may be caused by two copies of PriteRen Daily running concurrently. Please close any running copies and try again. If the problem remains after closing all copies, please start a new copy and Reset Preferences to repair the corrupt configuration file.",
								StringResources.DefaultText, MessageBoxButtons.OK, MessageBoxIcon.Error);
						PTDSettings.ResetPtdPreferences();
						return;
					}
				}

				if (firstInstance)
				{
					// this is the first instance
					// We're using a special IPC channel that also requires a special type of object registration, since it uses messages instead of a TCP connection (or things like that.
					ChannelServices.RegisterChannel(new IpcChannel(uri), false);
					RemotingConfiguration.RegisterWellKnownServiceType(typeof(RemoteProxy), Launcher.uri, WellKnownObjectMode.Singleton);
				}
				else
				{
					// this is not the first instance
					ChannelServices.RegisterChannel(new IpcChannel(), false);

					RemotingConfiguration.RegisterWellKnownClientType(new WellKnownClientTypeEntry(typeof(RemoteProxy), "ipc://" + uri + "/" + uri));
					RemoteProxy remoteProxy = new RemoteProxy();

					remoteProxy.ForwardArguments(args);					
					return;
				}
				while (splashForm.LoadingThread.IsAlive)
				{
					Thread.Sleep(500);
				}
                splashForm.Close();
				if (!mainForm.IsFirstRun)
				{
					mainForm.OpenFiles(args);
				}
				Application.Run(mainForm);

				mtx.ReleaseMutex();
			}
			catch (LaunchException e)
			{
				MessageBox.Show(string.Format(CultureInfo.CurrentCulture, "Oops! Cannot open {0} Database. Please re-install PriteRen.", e.Message),
						StringResources.DefaultText, System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private delegate void ArgsCallback(string[] args);
		private delegate void NoArgCallback();

		/// <summary>
		/// A remote object visible through inter-process communication
		/// </summary>
		private class RemoteProxy : MarshalByRefObject
		{
			/// <summary>
			/// Remote method called on new instance of the program
			/// </summary>
			/// <param name="args">Arguments entered on a new instance</param>
			public void ForwardArguments(string[] args)
			{
				// This always happens on the main UI thread
				mainForm.Invoke(new ArgsCallback(mainForm.OpenFiles), new object[] { args });
			}
		}
	}
}
