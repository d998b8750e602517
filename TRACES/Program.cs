using System;
using System.Windows.Forms;

namespace TRACES
{
    static class Program
    {
        /// <summary>
        /// The main entry point of TRACES; frmTRACES_Load reads the '~' separated argument.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The visual-style settings above must run before this first form is created.
            Application.Run(new frmTRACES());
        }
    }
}
