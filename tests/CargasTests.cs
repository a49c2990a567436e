/*
 * Checks how rows read from a fresh test database become domain objects or shared static settings,
 * and what is left untouched when no row matches. Each test inserts rows through Ejecutar, calls
 * one loader, and compares the loaded values field by field as object arrays. The loaders for
 * Empresa, Impresoras and Terminal write into static members, so several tests first set a
 * sentinel such as "anterior" or 99 to prove that a missing row keeps the earlier value. The last
 * test blanks PathBD so that every load fails and raises notices instead.
 */
using System;
using GestorTPV.Clases;
using Xunit;

namespace GestorTPV.Tests
{
    public class CargasTests : PruebaConBaseDatos
    {
        [Fact]
        public void CargarCliente_DevuelveLaFilaDelIdONull()
        {
            Ejecutar("INSERT INTO Clientes VALUES (4, 'Ana Mora', '8888-1111', 'ana@correo.cr', '2026-03-05')");

            // The date column is stored as the text '2026-03-05' and must come back as a DateTime
            // at midnight.
            var cliente = clsCliente.CargarCliente(4);
            Assert.Equal(new object[] { 4, "Ana Mora", "8888-1111", "ana@correo.cr", new DateTime(2026, 3, 5) },
                new object[] { cliente.ClienteID, cliente.Nombre, cliente.Telefono, cliente.Email, cliente.FechaAlta });
            // Id 5 was never inserted, so a missing row gives null instead of an empty client.
            Assert.Null(clsCliente.CargarCliente(5));
        }

        [Fact]
        public void CargarProductoYCargarProductoBarra_DevuelvenLaFilaONull()
        {
            Ejecutar("INSERT INTO Productos VALUES (1, 'Café 250 g', 3, 9, 1000, 25, 1250.50, 12.5, '7441001', 'cafe.png', 0, 1)",
                "INSERT INTO Productos VALUES (2, 'Arroz', 3, 9, 800, 10, 880, 40, '7441002', '', 1, 0)");

            // Both lookups must produce the same object for product 1, one by id and one by
            // barcode, so a single expected array checks both.
            foreach (var producto in new[] { clsProducto.CargarProducto(1), clsProducto.CargarProductoBarra("7441001") })
            {
                Assert.Equal(new object[] { 1, "Café 250 g", 3, 9, 1000m, 25m, 1250.50m, 12.5m, "7441001", "cafe.png", false, true },
                    new object[] { producto.ProductoID, producto.Nombre, producto.CategoriaID, producto.ProveedorID, producto.Costo,
                        producto.Utilidad, producto.Precio, producto.Stock, producto.CodigoBarra, producto.Imagen, producto.Plus, producto.Activo });
            }
            Assert.Null(clsProducto.CargarProducto(3));
            // A barcode containing an apostrophe must still return null rather than break the
            // query.
            Assert.Null(clsProducto.CargarProductoBarra("7441'003"));
        }

        [Fact]
        public void EmpresaCargar_TomaLaPrimeraFilaYSinFilasConservaLosValores()
        {
            clsEmpresa.Encabezado1 = "anterior";
            // The table is still empty here, so the load has to leave the sentinel in place.
            clsEmpresa.Cargar();
            Assert.Equal("anterior", clsEmpresa.Encabezado1);

            // Encabezado4 is NULL in the first row, and a second row exists only to show that it
            // is ignored.
            Ejecutar("INSERT INTO Empresa VALUES (1, 'Pulpería La Esquina', 'Cédula 3-101', 'Tel. 2222-3333', NULL, 'Gracias', 'Vuelva pronto', '')",
                "INSERT INTO Empresa VALUES (2, 'Otra', 'x', 'x', 'x', 'x', 'x', 'x')");
            clsEmpresa.Cargar();
            // The NULL header is expected to come back as an empty string, with every other value
            // taken from row 1.
            Assert.Equal(new object[] { 1, "Pulpería La Esquina", "Cédula 3-101", "Tel. 2222-3333", "", "Gracias", "Vuelva pronto", "" },
                new object[] { clsEmpresa.Id, clsEmpresa.Encabezado1, clsEmpresa.Encabezado2, clsEmpresa.Encabezado3,
                    clsEmpresa.Encabezado4, clsEmpresa.Pie1, clsEmpresa.Pie2, clsEmpresa.Pie3 });
        }

        [Fact]
        public void CargarImpresoras_TomaLosIds1Y2YConservaLaQueFalta()
        {
            clsImpresoras.ImpresoraReportes = "anterior";
            // Only ids 1 and 2 are read, so the row with id 3 has no effect and the reports
            // printer keeps its sentinel.
            Ejecutar("INSERT INTO Impresoras VALUES (1, 'EPSON TM-T20')", "INSERT INTO Impresoras VALUES (3, 'Otra')");
            clsImpresoras.CargarImpresoras();
            Assert.Equal("EPSON TM-T20", clsImpresoras.ImpresoraPuntoVenta);
            Assert.Equal("anterior", clsImpresoras.ImpresoraReportes);

            Ejecutar("INSERT INTO Impresoras VALUES (2, 'HP LaserJet')");
            clsImpresoras.CargarImpresoras();
            Assert.Equal("HP LaserJet", clsImpresoras.ImpresoraReportes);
        }

        [Fact]
        public void CargarTerminal_TomaLaFilaDeEstaMaquinaOConservaElId()
        {
            clsTerminal.TerminalID = 99;
            Ejecutar("INSERT INTO Terminales VALUES (6, 'Caja Sur', 'OTRA-PC')");
            clsTerminal.CargarTerminal();
            // No row matches this machine, so the id keeps 99, while the system machine name is
            // filled in anyway.
            Assert.Equal(99, clsTerminal.TerminalID);
            Assert.Equal(Environment.MachineName, clsTerminal.NombrePC_Sistema);

            Ejecutar("INSERT INTO Terminales VALUES (7, 'Caja Norte', '" + Environment.MachineName + "')");
            clsTerminal.CargarTerminal();
            Assert.Equal(new object[] { 7, "Caja Norte", Environment.MachineName },
                new object[] { clsTerminal.TerminalID, clsTerminal.Nombre, clsTerminal.NombrePC_BaseDatos });
        }

        [Fact]
        public void ObtenerEstadoCaja_DevuelveElEstadoDeLaUltimaCajaDeLaTerminalOVacio()
        {
            // Terminal 7 has two cash rows and the one with the higher CajaID is the one that
            // counts. Terminal 9's state is NULL, and terminal 10 has no row.
            Ejecutar("INSERT INTO Caja VALUES (1, 7, 'Cerrada')", "INSERT INTO Caja VALUES (2, 7, 'Abierta')",
                "INSERT INTO Caja VALUES (3, 8, 'Cerrada')", "INSERT INTO Caja VALUES (4, 9, NULL)");
            clsTerminal.TerminalID = 7;
            Assert.Equal("Abierta", clsTerminal.ObtenerEstadoCaja());
            clsTerminal.TerminalID = 9;
            Assert.Equal("", clsTerminal.ObtenerEstadoCaja());
            clsTerminal.TerminalID = 10;
            Assert.Equal("", clsTerminal.ObtenerEstadoCaja());
        }

        [Fact]
        public void SinRuta_LasCargasAvisanYNoDevuelvenNada()
        {
            clsConexion.PathBD = "";
            Assert.Null(clsCliente.CargarCliente(1));
            // A single failed client load is expected to leave two entries, "Error" followed by an
            // empty one.
            Assert.Equal(new[] { "Error", "" }, Avisos);
            Assert.Equal("", clsTerminal.ObtenerEstadoCaja());
            Assert.Equal(new[] { "Error", "", "Error" }, Avisos);
        }
    }
}
