/*
 * Runs each test against its own temporary database file, built by running the schema script
 * statement by statement.
 */
using System;
using System.IO;
using System.Linq;
using GestorTPV.Clases;

namespace GestorTPV.Tests
{
    /// <summary>
    /// Gives each test a new database file made from the shipped schema, named in
    /// clsConexion.PathBD.
    /// </summary>
    public abstract class PruebaConBaseDatos : PruebaConCajas
    {
        /// <summary>
        /// Each instance gets a new empty temp file, so tests share no rows.
        /// </summary>
        private readonly string archivo = Path.GetTempFileName();

        protected PruebaConBaseDatos()
        {
            clsConexion.PathBD = archivo;
            string esquema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "esquema.sql"));
            // The script is split on every ';', so the schema must not contain a semicolon inside
            // a literal. Blank pieces, such as the one after the final ';', are dropped.
            Ejecutar(esquema.Split(';').Where(s => s.Trim() != "").ToArray());
        }

        /// <summary>
        /// Statements run in order against whatever PathBD holds at the moment of the call.
        /// </summary>
        protected static void Ejecutar(params string[] sentencias)
        {
            foreach (string sql in sentencias)
            {
                clsConexion.EjecutarComando(sql);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            File.Delete(archivo);
        }
    }
}
