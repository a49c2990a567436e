/*
 * Renders the main form's menu strip to a bitmap and checks one background pixel for the
 * renderer's flat color.
 */
using System.Drawing;
using Xunit;

namespace GestorTPV.Tests
{
    public class frmPrincipalTests
    {
        [Fact]
        public void ElMenuSeDibujaPlanoConElColorDelRenderer()
        {
            using (var form = new frmPrincipal())
            {
                var menu = form.MainMenuStrip;
                using (var bmp = new Bitmap(menu.Width, menu.Height))
                {
                    menu.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                    // A pixel near the right edge at mid-height is used so that it falls on plain
                    // background, away from any item text.
                    Color pixel = bmp.GetPixel(bmp.Width - 2, bmp.Height / 2);
                    Assert.Equal(Color.FromArgb(45, 45, 48).ToArgb(), pixel.ToArgb());
                }
            }
        }
    }
}
