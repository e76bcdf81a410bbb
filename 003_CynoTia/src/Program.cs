/*
 * Starts the desktop application. It points the settings store at settings.xml and, when launched
 * with /reset, blanks some stored keys. It then makes sure a registration file exists in the
 * NetStores folder under the common program files folder before the main form opens. When the file
 * is absent, the registration program beside the executable is run and awaited, and the file is
 * checked again. If it still does not exist, Main returns and the app never starts. The same check
 * runs whether or not a "registered" setting is stored.
 */
using System;
using System.IO;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using RalriLio.Logs;

namespace CynoTia
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
            CriptedLocal.file = "settings.xml";

            // Only a single argument equal to /reset, compared after ToLower so case does not
            // matter, triggers the reset; any extra argument skips it.
            if (args != null && args.Length == 1 && args[0] != null && args[0].ToLower().Equals("/reset")==true)
                Reset();

            if (CriptedLocal.AppSettings["registered"]==null || CriptedLocal.AppSettings["registered"]=="")
            {
                try
                {
                    // Waiting for the registration program to exit lets the second check see any
                    // file created while it ran.
                    FileInfo regFile = new FileInfo(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\registration.ns");
                    if (!regFile.Exists)
                    {
                        Process p = new Process();
                        p.StartInfo = new ProcessStartInfo(@"" + AppDomain.CurrentDomain.BaseDirectory + "POS2NetRegistration");
                        p.Start();
                        p.WaitForExit();
                    }
                    regFile = new FileInfo(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\registration.ns");
                    if (!regFile.Exists)
                        return;
                }
                catch (Exception ex)
                {
                    // After any failure above, the error is logged and the registration program is
                    // run once more. Startup then continues only if the file exists, and an
                    // exception during that final check also ends it.
                    Log.Add(ex);
                    Process p = new Process();
                    p.StartInfo = new ProcessStartInfo(@"" + AppDomain.CurrentDomain.BaseDirectory + "POS2NetRegistration");
                    p.Start();
                    p.WaitForExit();
                    try
                    {
                        FileInfo regFile = new FileInfo(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\registration.ns");
                        if (!regFile.Exists)
                            return;
                    }
                    catch { return; }
                }
            }
            else
            {
                try
                {
                    FileInfo regFile = new FileInfo(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\registration.ns");
                    if (!regFile.Exists)
                    {
                        Process p = new Process();
                        p.StartInfo = new ProcessStartInfo(@"" + AppDomain.CurrentDomain.BaseDirectory + "POS2NetRegistration");
                        p.Start();
                        p.WaitForExit();
                    }
                    regFile = new FileInfo(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\registration.ns");
                    if (!regFile.Exists)
                        return;
                }
                catch (Exception ex)
                {
                    Log.Add(ex);
                    Process p = new Process();
                    p.StartInfo = new ProcessStartInfo(@"" + AppDomain.CurrentDomain.BaseDirectory + "POS2NetRegistration");
                    p.Start();
                    p.WaitForExit();
                    try
                    {
                        FileInfo regFile = new FileInfo(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\registration.ns");
                        if (!regFile.Exists)
                            return;
                    }
                    catch { return; }
                }
            }

            // Reached only when the registration file was found, so the main form never opens
            // without it.
            Application.Run(new frmMain());
		}

        /// <summary>
        /// Blanks the cashier, last synched invoice and handling item keys listed in Constants; the
        /// shipping item key is left as it is.
        /// </summary>
        static void Reset() 
        {
            CriptedLocal.AppSettings["chEmpLID"] = "";
            CriptedLocal.AppSettings["invoiceLastID"] = "";
            CriptedLocal.AppSettings["hnItemLID"] = "";
        }
	}
}
