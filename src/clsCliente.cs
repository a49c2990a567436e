/*
 * Loads one client row from the Clientes table by id into a new clsCliente. CargarCliente gets an
 * open connection from clsConexion.GetConnection, runs a parameterized query and copies the first
 * row's columns into the properties. Any failure is shown in a message box, and the caller then
 * receives null.
 */
using System;
using System.Windows.Forms;

namespace GestorTPV.Clases
{
    class clsCliente
    {
        public int ClienteID { get; set; }
        public string Nombre { get; set; }
        public string Telefono { get; set; }
        public string Email { get; set; }
        public DateTime FechaAlta { get; set; }

        public static clsCliente CargarCliente(int clienteId)
        {
            clsCliente cliente = null;
            try
            {
                string sql = "SELECT * FROM Clientes WHERE ClienteID = @ClienteID";
                using (var conn = clsConexion.GetConnection())
                using (var cmd = new System.Data.OleDb.OleDbCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@ClienteID", clienteId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read. With no match, cliente stays null
                        // and null is returned.
                        if (reader.Read())
                        {
                            cliente = new clsCliente
                            {
                                ClienteID = Convert.ToInt32(reader["ClienteID"]),
                                Nombre = reader["Nombre"].ToString(),
                                Telefono = reader["Telefono"].ToString(),
                                Email = reader["Email"].ToString(),
                                FechaAlta = Convert.ToDateTime(reader["FechaAlta"])
                            };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here, such as a DBNull FechaAlta that Convert.ToDateTime
                // cannot convert or a null connection. The method still returns the null it
                // started with.
                MessageBox.Show("Error al cargar cliente: " + ex.Message);
            }
            return cliente;
        }
    }
}
