using System.Drawing;
using System.Windows.Forms;
using GestorTPV.Clases;

namespace GestorTPV
{
    /// <summary>
    /// The main window: the company's first header line and the terminal's name in its title, and
    /// a flat menu.
    /// </summary>
    class frmPrincipal : Form
    {
        public frmPrincipal()
        {
            Text = clsEmpresa.Encabezado1 + " - " + clsTerminal.Nombre;

            MenuStrip menu = new MenuStrip();
            menu.Renderer = new clsMenuRendererProfesional();
            // White text reads on the renderer's dark strip.
            menu.ForeColor = Color.White;
            menu.Items.Add("Tipo de cambio", null, (s, e) => new clsTipoCambioGometa().Consultar());

            MainMenuStrip = menu;
            Controls.Add(menu);
        }
    }
}
