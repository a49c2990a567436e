/*
 * Supplies open OLE DB connections to an Access database whose file path is read from ruta.txt in
 * the executable's folder. CargarRutaDesdeArchivo must run before GetConnection, because
 * GetConnection refuses to connect while PathBD is blank. EjecutarConsulta and EjecutarComando
 * wrap GetConnection to run SQL text and dispose the connection afterwards. GetConnection reports
 * its own failures in message boxes and returns null instead of throwing.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace GestorTPV.Clases
{
    internal class clsConexion
    {
        /// <summary>
        /// Stays empty until CargarRutaDesdeArchivo sets it. It is left unchanged when the file is
        /// missing or blank.
        /// </summary>
        public static string PathBD = "";

        public static void CargarRutaDesdeArchivo()
        {
            string rutaArchivo = System.IO.Path.Combine(Application.StartupPath, "ruta.txt");

            if (System.IO.File.Exists(rutaArchivo))
            {
                // Trim drops surrounding spaces and line breaks, so a trailing newline in the file
                // does not become part of the path.
                string ruta = System.IO.File.ReadAllText(rutaArchivo).Trim();
                if (!string.IsNullOrEmpty(ruta))
                {
                    PathBD = ruta;
                }
                else
                {
                    MessageBox.Show("El archivo 'ruta.txt' está vacío.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("El archivo 'ruta.txt' no existe.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public static OleDbConnection GetConnection()
        {           
            if (string.IsNullOrWhiteSpace(PathBD))
            {
                MessageBox.Show("La ruta de la base de datos no está definida.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Callers receive null rather than an exception and must check for it.
                return null;
            }
            string conStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + PathBD + ";Persist Security Info=False;";

            try
            {
                OleDbConnection conn = new OleDbConnection(conStr);
                conn.Open();
                return conn;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error al conectar con la base de datos: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        public static System.Data.DataTable EjecutarConsulta(string sql)
        {
            using (var conn = GetConnection())
            using (var cmd = new OleDbCommand(sql, conn))
            using (var da = new OleDbDataAdapter(cmd))
            {
                var dt = new System.Data.DataTable();
                // This method has no exception handling, so errors from Fill reach the caller.
                da.Fill(dt);
                return dt;
            }
        }

        public static int EjecutarComando(string sql)
        {
            using (var conn = GetConnection())
            using (var cmd = new OleDbCommand(sql, conn))
            {
                // Returns the affected row count reported by the provider. Errors are not caught
                // here.
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
