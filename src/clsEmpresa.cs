/*
 * Reads the company's header and footer text lines from the Empresa table into static properties,
 * which any code can read after Cargar runs. Cargar depends on clsConexion's path already being
 * loaded. With no row, the properties keep their previous values. Any error is shown in a message
 * box rather than thrown.
 */
using System;
using System.Windows.Forms;

namespace GestorTPV.Clases
{
    class clsEmpresa
    {
        public static int Id { get; set; }
        public static string Encabezado1 { get; set; }
        public static string Encabezado2 { get; set; }
        public static string Encabezado3 { get; set; }
        public static string Encabezado4 { get; set; }
        public static string Pie1 { get; set; }
        public static string Pie2 { get; set; }
        public static string Pie3 { get; set; }

        public static void Cargar()
        {
            try
            {
                using (var conn = clsConexion.GetConnection())
                {
                    // TOP 1 has no ORDER BY, so if the table holds several rows, the query does
                    // not fix which one is read.
                    string sql = "SELECT TOP 1 * FROM Empresa";
                    using (var cmd = new System.Data.OleDb.OleDbCommand(sql, conn))
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Convert.ToInt32 throws on a DBNull Id, which lands in the catch
                            // below. The text columns instead become empty strings through
                            // ToString.
                            Id = Convert.ToInt32(reader["Id"]);
                            Encabezado1 = reader["Encabezado1"].ToString();
                            Encabezado2 = reader["Encabezado2"].ToString();
                            Encabezado3 = reader["Encabezado3"].ToString();
                            Encabezado4 = reader["Encabezado4"].ToString();
                            Pie1 = reader["Pie1"].ToString();
                            Pie2 = reader["Pie2"].ToString();
                            Pie3 = reader["Pie3"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al cargar datos de empresa: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
