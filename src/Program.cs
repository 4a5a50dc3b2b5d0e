/*
 * Starts the application: it enables visual styles unless the OS major version is 5, sets the text
 * rendering default, then runs FormMain.
 */
using System;
using System.Windows.Forms;

namespace RalnoNix
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Version ver = System.Environment.OSVersion.Version;
            if (ver.Major != 5)//Windows XP系统返回5
            {
                Application.EnableVisualStyles();
            }
            // Must be called before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);

            Application.Run(new FormMain());
        }
    }
}
