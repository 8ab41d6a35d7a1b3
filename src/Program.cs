namespace WELTEZA
{
	using System;

	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>

		[STAThread]
		static void Main(string[] args)
		{
			// Without arguments the tool ends and shows nothing.
			if (args.Length == 0)
				return;
			// All fields sit in the first argument as "X=value;"; "#" stands for a space, so
			// "T=Banner#Maker;" gives "Banner Maker".
			string sParams = args[0];
			System.Diagnostics.Debug.WriteLine("Program.Main:sParams: " + sParams);

			// Language
			int idxFrom = sParams.IndexOf("L=");
			// A missing field ends the tool; settings assigned before it stay set in memory.
			if (idxFrom < 0) return; // wrong params
			idxFrom += 2;
			int idxTo = sParams.IndexOf(";", idxFrom);
			if (idxTo < 0) return; // wrong params
			string sLanguage = sParams.Substring(idxFrom, idxTo - idxFrom);
			sLanguage = sLanguage.Replace("#", " ");
			sLanguage = sLanguage.ToLower(); // jsut to be sure, normaly it is alread in lower case 
			WELTEZA.Properties.Settings.Default.sLanguage = sLanguage;

			// Title
			idxFrom = sParams.IndexOf("T=");
			if (idxFrom < 0) return; // wrong params
			idxFrom += 2;
			idxTo = sParams.IndexOf(";", idxFrom);
			if (idxTo < 0) return; // wrong params
			sLanguage = sParams.Substring(idxFrom, idxTo - idxFrom);
			sLanguage = sLanguage.Replace("#", " ");
			WELTEZA.Properties.Settings.Default.AppTitleBar = sLanguage;

			// Version
			idxFrom = sParams.IndexOf("V=");
			if (idxFrom < 0) return; // wrong params
			idxFrom += 2;
			idxTo = sParams.IndexOf(";", idxFrom);
			if (idxTo < 0) return; // wrong params
			sLanguage = sParams.Substring(idxFrom, idxTo - idxFrom);
			sLanguage = sLanguage.Replace("#", " ");
			WELTEZA.Properties.Settings.Default.AppVersion = sLanguage;

			// Order URL
			idxFrom = sParams.IndexOf("O=");
			if (idxFrom < 0) return; // wrong params
			idxFrom += 2;
			idxTo = sParams.IndexOf(";", idxFrom);
			if (idxTo < 0) return; // wrong params
			sLanguage = sParams.Substring(idxFrom, idxTo - idxFrom);
			sLanguage = sLanguage.Replace("#", " ");
			WELTEZA.Properties.Settings.Default.s_Order_URL = sLanguage;

			// Mode: 1 = trial, 0 = paid
			idxFrom = sParams.IndexOf("A=");
			if (idxFrom < 0) return; // wrong params
			idxFrom += 2;
			idxTo = sParams.IndexOf(";", idxFrom);
			if (idxTo < 0) return; // wrong params
			sLanguage = sParams.Substring(idxFrom, idxTo - idxFrom);
			// Only exactly "0" or "1" passes; "#" is not replaced here.
			if (sLanguage == "0")
				WELTEZA.Properties.Settings.Default.TrialVersion = false;
			else if (sLanguage == "1")
				WELTEZA.Properties.Settings.Default.TrialVersion = true;
			else
				return; // wrong params

			// the dialog is only shown while the main application is running
			SharedMem mem = new SharedMem();
			if (mem.IsProxyRunning("ANIMATEDBANNERMAKERDLG"))
			{
				// Released before the message loop, so it is not held while the window is open.
				mem.Dispose();
				// Both calls must run before any window is created.
				System.Windows.Forms.Application.EnableVisualStyles();
				System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
				System.Windows.Forms.Application.Run(new Form1());
			}

		}
	}
}
