/*
 * Draws menus and tool strips with a dark menu bar and blue highlights by giving the professional
 * renderer a custom color table. The renderer skips tool strip borders and paints the image margin
 * as a flat fill. ColoresProfesionales supplies the colors the base renderer uses for gradients,
 * selection, pressed items and drop-down backgrounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GestorTPV.Clases
{
    class clsMenuRendererProfesional : ToolStripProfessionalRenderer
    {
        public clsMenuRendererProfesional() : base(new ColoresProfesionales())
        {
        }

        /// <summary>
        /// The empty body replaces the base border drawing, so tool strips render with no border.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            // A solid fill with the event's back color replaces the base class's margin drawing.
            using (SolidBrush b = new SolidBrush(e.BackColor))
                e.Graphics.FillRectangle(b, e.AffectedBounds);
        }
    }

    public class ColoresProfesionales : ProfessionalColorTable
    {
        /// <summary>
        /// Each begin and end pair is equal, so every gradient renders as one flat color; here the
        /// menu bar is dark gray.
        /// </summary>
        public override Color MenuStripGradientBegin => Color.FromArgb(45, 45, 48);
        public override Color MenuStripGradientEnd => Color.FromArgb(45, 45, 48);

        /// <summary>
        /// The selection highlight blue also appears in MenuItemSelected, so hover and selection
        /// look the same.
        /// </summary>
        public override Color MenuItemSelectedGradientBegin => Color.FromArgb(0, 122, 204);       
        public override Color MenuItemSelectedGradientEnd => Color.FromArgb(0, 122, 204);
       
        public override Color MenuItemSelected => Color.FromArgb(0, 122, 204);
        public override Color ToolStripDropDownBackground => Color.FromArgb(240, 241, 242);

        public override Color MenuBorder => Color.FromArgb(170, 170, 170);

        public override Color ImageMarginGradientBegin => Color.FromArgb(240, 241, 242);

        public override Color ImageMarginGradientEnd => Color.FromArgb(240, 241, 242);

        public override Color MenuItemPressedGradientBegin => Color.FromArgb(200, 200, 200);

        public override Color MenuItemPressedGradientEnd => Color.FromArgb(200, 200, 200);
    }
}
