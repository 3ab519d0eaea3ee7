using System;
using System.Windows.Forms;

namespace Packager
{
    static class Program
    {
        /// <summary>
        /// Opens the main window on an untitled package.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PackageForm());
        }
    }
}
