/*
 * Works out which terminal this computer is by matching the machine name against the Terminales
 * table. It then reports the latest cash register state for that terminal. CargarTerminal must run
 * first, because ObtenerEstadoCaja filters Caja rows by the TerminalID it stores. Results are kept
 * in static fields, and errors are shown in message boxes.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace GestorTPV.Clases
{
    class clsTerminal
    {
        public static int TerminalID;
        public static string Nombre;
        public static string NombrePC_BaseDatos;
        public static string NombrePC_Sistema;

        public static void CargarTerminal()
        {
            try
            {               
                // Set before the query, so it holds the machine name even when no row matches or
                // the query fails.
                NombrePC_Sistema = Environment.MachineName;

                using (var conn = clsConexion.GetConnection())
                {
                    string sql = "SELECT * FROM Terminales WHERE NombrePc = @nombrePC";
                    using (var cmd = new OleDbCommand(sql, conn))
                    {                      
                        cmd.Parameters.AddWithValue("@nombrePC", NombrePC_Sistema);

                        using (var reader = cmd.ExecuteReader())
                        {
                            // Each matching row overwrites the fields, so with duplicates the last
                            // row read wins. With no match, the fields keep their earlier values,
                            // so TerminalID stays 0 if it was never set.
                            while (reader.Read())
                            {
                                TerminalID = Convert.ToInt32(reader["Id"]);
                                Nombre = reader["Nombre"].ToString();
                                NombrePC_BaseDatos = reader["NombrePc"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al cargar terminal: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static string ObtenerEstadoCaja()
        {
            try
            {
                using (var conn = clsConexion.GetConnection())
                {
                    // Null here means the path is unset or opening failed; GetConnection has
                    // already shown a message.
                    if (conn == null)
                        return ""; 

                    // The highest CajaID for this terminal is taken as its latest register record.
                    string sql = @"
                        SELECT TOP 1 Estado
                        FROM Caja
                        WHERE IdTerminal = ?
                        ORDER BY CajaID DESC";

                    using (var cmd = new OleDbCommand(sql, conn))
                    {
                        // The ? placeholder is positional, so OLE DB ignores the name @p1.
                        cmd.Parameters.AddWithValue("@p1", TerminalID);
                        object result = cmd.ExecuteScalar();

                        // An empty string covers no register row, a null Estado and every error
                        // path, so callers cannot tell these cases apart.
                        if (result == null || result == DBNull.Value)
                            return ""; 

                        return result.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al verificar el estado de la caja.\n\n" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ""; 
            }
        }

    }
}
