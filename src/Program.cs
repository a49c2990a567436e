using System;
using System.Windows.Forms;
using GestorTPV.Clases;

namespace GestorTPV
{
    static class Program
    {
        /// <summary>
        /// Loads the database path, the company, the printers and the terminal, then opens the main
        /// window. A failed load shows its own message and the window still opens.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            clsConexion.CargarRutaDesdeArchivo();
            clsEmpresa.Cargar();
            clsImpresoras.CargarImpresoras();
            clsTerminal.CargarTerminal();
            Application.Run(new frmPrincipal());
        }
    }
}
