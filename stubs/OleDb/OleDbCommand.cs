// Stand-in for the Access engine (ACE OLE DB), which does not run here: the SQL runs on SQLite
// through Mono.Data.Sqlite.
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A statement on an OleDbConnection. As with Access, parameters bind by position whether the
    /// SQL marks them with ? or @name.
    /// </summary>
    internal class OleDbCommand : IDisposable
    {
        internal readonly SqliteCommand Comando;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            Comando = new SqliteCommand(Traducir(cmdText), connection?.Conexion);
            Parameters = new OleDbParameterCollection(Comando.Parameters);
        }

        public OleDbParameterCollection Parameters { get; }

        public SqliteDataReader ExecuteReader()
        {
            return Comando.ExecuteReader();
        }

        public object ExecuteScalar()
        {
            return Comando.ExecuteScalar();
        }

        public int ExecuteNonQuery()
        {
            return Comando.ExecuteNonQuery();
        }

        public void Dispose()
        {
            Comando.Dispose();
        }

        /// <summary>
        /// Turns each @name outside a quoted string into ?, and SELECT TOP n into a LIMIT n at the
        /// end.
        /// </summary>
        private static string Traducir(string sql)
        {
            sql = Regex.Replace(sql, @"'[^']*'|@\w+", m => m.Value[0] == '@' ? "?" : m.Value);
            Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                sql = "SELECT " + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            }
            return sql;
        }
    }

    /// <summary>
    /// The values of an OleDbCommand, bound to its placeholders in the order they are added.
    /// </summary>
    internal class OleDbParameterCollection
    {
        private readonly SqliteParameterCollection parametros;

        internal OleDbParameterCollection(SqliteParameterCollection parametros)
        {
            this.parametros = parametros;
        }

        /// <summary>
        /// The name is not kept, so the value binds by its position.
        /// </summary>
        public SqliteParameter AddWithValue(string parameterName, object value)
        {
            var parametro = new SqliteParameter { Value = value };
            parametros.Add(parametro);
            return parametro;
        }
    }
}
