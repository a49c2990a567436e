/*
 * Tests how the connection helper reads its database path from ruta.txt, opens connections and
 * runs commands and queries. Each test starts from the per-test database that the base class
 * points PathBD at. Failure cases are expected to leave exactly one "Error" notice in Avisos and
 * to leave PathBD unchanged.
 */
using System.IO;
using System.Windows.Forms;
using GestorTPV.Clases;
using Xunit;

namespace GestorTPV.Tests
{
    public class clsConexionTests : PruebaConBaseDatos
    {
        /// <summary>
        /// Writes ruta.txt next to the running executable, or removes it when contenido is null,
        /// then loads it.
        /// </summary>
        private static void CargarRuta(string contenido)
        {
            // The file must sit in the startup folder, because that is where the loader looks.
            string ruta = Path.Combine(Application.StartupPath, "ruta.txt");
            try
            {
                if (contenido != null)
                {
                    File.WriteAllText(ruta, contenido);
                }
                clsConexion.CargarRutaDesdeArchivo();
            }
            finally
            {
                // The file is deleted even when loading throws, so a later test never sees an old
                // ruta.txt.
                File.Delete(ruta);
            }
        }

        [Fact]
        public void CargarRutaDesdeArchivo_LeeLaRutaSinEspaciosNiSaltoDeLinea()
        {
            // Leading spaces, trailing spaces and the CRLF must all be trimmed away.
            CargarRuta("  /datos/tpv.accdb \r\n");
            Assert.Equal("/datos/tpv.accdb", clsConexion.PathBD);
        }

        [Theory]
        [InlineData(null)]
        [InlineData(" \r\n")]
        public void CargarRutaDesdeArchivo_SinArchivoOVacio_AvisaYConservaLaRuta(string contenido)
        {
            clsConexion.PathBD = "/anterior.accdb";
            CargarRuta(contenido);
            Assert.Equal(new[] { "Error" }, Avisos);
            Assert.Equal("/anterior.accdb", clsConexion.PathBD);
        }

        [Fact]
        public void EjecutarComandoYConsulta_DevuelvenFilasAfectadasYTabla()
        {
            using (var conn = clsConexion.GetConnection())
            {
                Assert.NotNull(conn);
            }
            // CajaID is left out of the insert, so the schema must generate it, as the ORDER BY
            // below relies on.
            Assert.Equal(1, clsConexion.EjecutarComando("INSERT INTO Caja (IdTerminal, Estado) VALUES (1, 'Abierta')"));
            Assert.Equal(1, clsConexion.EjecutarComando("INSERT INTO Caja (IdTerminal, Estado) VALUES (2, 'Abierta')"));
            // The update touches both inserted rows, so the affected-row count is 2.
            Assert.Equal(2, clsConexion.EjecutarComando("UPDATE Caja SET Estado = 'Cerrada'"));

            var tabla = clsConexion.EjecutarConsulta("SELECT IdTerminal, Estado FROM Caja ORDER BY CajaID");
            Assert.Equal(2, tabla.Rows.Count);
            // Rows[1] is the second insert once the rows are sorted by CajaID.
            Assert.Equal("Cerrada", tabla.Rows[1]["Estado"]);
        }

        [Theory]
        [InlineData(" ")]
        [InlineData("/no/existe/tpv.accdb")]
        public void GetConnection_SinRutaOSinArchivo_AvisaYDevuelveNull(string ruta)
        {
            clsConexion.PathBD = ruta;
            Assert.Null(clsConexion.GetConnection());
            Assert.Equal(new[] { "Error" }, Avisos);
        }
    }
}
