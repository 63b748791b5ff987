/*
 * Starts the desktop application: enables visual styles and sets the text rendering default before
 * any window exists, then runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace fa_konwerter_dok
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
