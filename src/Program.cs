using System;
using System.Windows.Forms;

namespace VCSImpiccato
{
    /// <summary>
    /// Punto di avvio del programma.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Avvia la finestra del gioco.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormImpiccato());
        }
    }
}
