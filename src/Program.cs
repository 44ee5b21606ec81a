/*
 * Starts the WinForms application. It first kills any other running process with the same name,
 * then stores the executable path and the roaming application-data folder in shared static
 * settings, initializes configuration, and runs the main form until it closes. Exceptions that
 * reach Main are logged rather than rethrown.
 */
using GlobalParams;
using OCR340Library;
using System;
using System.Diagnostics;
using System.Windows.Forms;


namespace Launcher
{
    static class Program
    {
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Called first, so other same-named instances are told to terminate before this
                // one loads configuration.
                ProcessSelfAlreadyRunning(Process.GetCurrentProcess());

                GlobalStatic.AppStartFile = Application.ExecutablePath;
                GlobalStatic.AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                ConfigInfo.IsSave = false;
                ConfigInfo.InitalParm();

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                OCR3_4.Form1 form = new OCR3_4.Form1();
                LogFile.WriteLog("Service_Ocr3_4_m.Program.Main");
                Application.Run(form);


            }
            catch (Exception ex)
            {
                LogFile.WriteLog("Service_Ocr3_4_m.Program.Main 錯誤", ex);
            }

        }

        /// <summary>
        /// 處理程式已在運作
        /// </summary>
        private static void ProcessSelfAlreadyRunning(Process current)
        {
            // Names are lower-cased and stripped of ".exe" and ".vshost" suffixes before
            // comparing. For example, "App.vshost" becomes "app.vshost" and then "app", so it
            // matches a process named "App".
            string FName = current.ProcessName.ToLower();//目前程式檔名
            if (FName.EndsWith(".exe"))
            {
                FName = FName.Substring(0, FName.Length - 4);
            }

            if (FName.EndsWith(".vshost"))
            {
                FName = FName.Substring(0, FName.Length - 7);
            }

            var processes = System.Diagnostics.Process.GetProcesses();

            int i = 0;

            while (i < processes.Length)
            {

                Process process = processes[i];
                if (process.StartInfo != null)
                {
                    string AppName = process.ProcessName.ToLower();
                    if (AppName.EndsWith(".exe"))
                    {
                        AppName = AppName.Substring(0, AppName.Length - 4);
                    }

                    if (AppName.EndsWith(".vshost"))
                    {
                        AppName = AppName.Substring(0, AppName.Length - 7);
                    }

                    // The Id check keeps the current process from killing itself. Kill failures,
                    // such as access denied or the process having already exited, are swallowed so
                    // the scan continues.
                    if (AppName == FName && process.Id != current.Id)
                    {
                        try
                        {
                            process.Kill();
                        }
                        catch
                        {
                        }
                    }
                }
                // Every Process object returned by GetProcesses is disposed, whether or not it was
                // killed.
                process.Dispose();
                i++;
            }
        }
    }
}
