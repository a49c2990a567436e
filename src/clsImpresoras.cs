/*
 * Reads the Impresoras table and assigns printer names to static fields by row id. Id 1 fills
 * ImpresoraPuntoVenta and id 2 fills ImpresoraReportes, and other ids are ignored. A field keeps
 * its previous value when its row is missing. Errors are shown in a message box.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace GestorTPV.Clases
{
    class clsImpresoras
    {
        private const int ID_IMPRESORA_PUNTO_VENTA = 1;
        private const int ID_IMPRESORA_REPORTES = 2;

        /// <summary>
        /// ImpresoraID and Nombre are not assigned by CargarImpresoras.
        /// </summary>
        public static int ImpresoraID;     
        public static string Nombre;
        public static string ImpresoraPuntoVenta;
        public static string ImpresoraReportes;

        public static void CargarImpresoras()
        {
            try
            {
                using (var conn = clsConexion.GetConnection())
                {
                    string sql = "SELECT Id, Nombre FROM Impresoras";
                    using (var cmd = new OleDbCommand(sql, conn))
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int id = Convert.ToInt32(reader["Id"]);
                            string nombre = reader["Nombre"].ToString();

                            // With duplicate ids the last row read wins. For example, two rows
                            // with id 1 leave the second row's name in ImpresoraPuntoVenta.
                            if (id == ID_IMPRESORA_PUNTO_VENTA)
                            {
                                ImpresoraPuntoVenta = nombre;
                            }
                            else if (id == ID_IMPRESORA_REPORTES)
                            {
                                ImpresoraReportes = nombre;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al cargar impresoras: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
