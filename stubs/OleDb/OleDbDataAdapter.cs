// Stand-in for the Access engine (ACE OLE DB), which does not run here: the query runs on SQLite
// through Mono.Data.Sqlite.
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Fills a DataTable from the rows of an OleDbCommand.
    /// </summary>
    internal class OleDbDataAdapter : IDisposable
    {
        private readonly SqliteDataAdapter adaptador;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            adaptador = new SqliteDataAdapter(selectCommand.Comando);
        }

        public int Fill(DataTable dataTable)
        {
            return adaptador.Fill(dataTable);
        }

        public void Dispose()
        {
            adaptador.Dispose();
        }
    }
}
