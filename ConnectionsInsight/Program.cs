using System;
using System.Windows.Forms;

namespace ConnectionsInsight
{
    static class Program
    {
        /// <summary>
        /// The client's start: MainForm sets the UI culture before it builds itself.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
