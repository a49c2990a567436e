// Stand-in for the Access engine (ACE OLE DB), which does not run here: the database file named
// by the connection string's Data Source is opened as SQLite through Mono.Data.Sqlite.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A connection to the file in the connection string's Data Source.
    /// </summary>
    internal class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Conexion;

        public OleDbConnection(string connectionString)
        {
            var partes = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // As with Access, a missing file fails to open instead of being created.
            var destino = new SqliteConnectionStringBuilder { DataSource = (string)partes["Data Source"], FailIfMissing = true };
            Conexion = new SqliteConnection(destino.ConnectionString);
        }

        public void Open()
        {
            Conexion.Open();
        }

        public void Dispose()
        {
            Conexion.Dispose();
        }
    }
}
