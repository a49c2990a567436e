/*
 * Loads one product row from the Productos table into a new clsProducto, looked up either by
 * ProductoID or by barcode. Both lookups get a connection from clsConexion.GetConnection and run a
 * parameterized query. Each copies the first matching row's columns onto the properties. Each
 * returns null when nothing matches or anything fails, after showing the error in a message box.
 * The column mapping is written out in both methods, so a change to the Productos columns affects
 * both places.
 */
using System;
using System.Windows.Forms;
using GestorTPV.Clases;

namespace GestorTPV.Clases
{
    class clsProducto
    {
        public int ProductoID { get; set; }
        public string Nombre { get; set; }
        public int CategoriaID { get; set; }
        public int ProveedorID { get; set; }
        public decimal Costo { get; set; }
        public decimal Utilidad { get; set; }
        public decimal Precio { get; set; }
        /// <summary>
        /// Stock is decimal, so it can hold fractional quantities as well as whole units.
        /// </summary>
        public decimal Stock { get; set; }
        public string CodigoBarra { get; set; }
        public string Imagen { get; set; }
        public bool Plus { get; set; }
        public bool Activo { get; set; }

        /// <summary>
        /// Returns the product with this id, or null. Null covers both a missing row and an error,
        /// so callers cannot tell the two apart from the result alone.
        /// </summary>
        public static clsProducto CargarProducto(int productoId)
        {
            clsProducto producto = null;
            try
            {
                string sql = "SELECT * FROM Productos WHERE ProductoID = @ProductoID";
                using (var conn = clsConexion.GetConnection())
                using (var cmd = new System.Data.OleDb.OleDbCommand(sql, conn))
                {
                    // OLE DB binds parameters by position, so this name only labels the query's
                    // single placeholder.
                    cmd.Parameters.AddWithValue("@ProductoID", productoId);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Only the first row is used. A missing id leaves producto null.
                        if (reader.Read())
                        {
                            // A DBNull in a numeric or boolean column makes its Convert call
                            // throw, which goes to the catch and yields null. A DBNull in a text
                            // column becomes an empty string through ToString.
                            producto = new clsProducto
                            {
                                ProductoID = Convert.ToInt32(reader["ProductoID"]),
                                Nombre = reader["Nombre"].ToString(),
                                CategoriaID = Convert.ToInt32(reader["CategoriaID"]),
                                ProveedorID = Convert.ToInt32(reader["ProveedorID"]),
                                Costo = Convert.ToDecimal(reader["Costo"]),
                                Utilidad = Convert.ToDecimal(reader["Utilidad"]),
                                Precio = Convert.ToDecimal(reader["Precio"]),
                                Stock = Convert.ToDecimal(reader["Stock"]),
                                CodigoBarra = reader["CodigoBarra"].ToString(),
                                Imagen = reader["Imagen"].ToString(),
                                Plus = Convert.ToBoolean(reader["Plus"]),
                                Activo = Convert.ToBoolean(reader["Activo"])
                            };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Shown without a title or icon, unlike the clsConexion messages. The method then
                // returns null.
                MessageBox.Show("Error al cargar producto: " + ex.Message);
            }
            return producto;
        }

        /// <summary>
        /// Matches the barcode by exact equality. A null or unmatched code returns null, as does
        /// any error.
        /// </summary>
        public static clsProducto CargarProductoBarra(string codigoBarra)
        {
            clsProducto producto = null;
            try
            {
                string sql = "SELECT * FROM Productos WHERE CodigoBarra = @CodigoBarra";
                using (var conn = clsConexion.GetConnection())
                using (var cmd = new System.Data.OleDb.OleDbCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@CodigoBarra", codigoBarra);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // If several products share a barcode, only the first row the database
                        // returns is loaded.
                        if (reader.Read())
                        {
                            producto = new clsProducto
                            {
                                ProductoID = Convert.ToInt32(reader["ProductoID"]),
                                Nombre = reader["Nombre"].ToString(),
                                CategoriaID = Convert.ToInt32(reader["CategoriaID"]),
                                ProveedorID = Convert.ToInt32(reader["ProveedorID"]),
                                Costo = Convert.ToDecimal(reader["Costo"]),
                                Utilidad = Convert.ToDecimal(reader["Utilidad"]),
                                Precio = Convert.ToDecimal(reader["Precio"]),
                                Stock = Convert.ToDecimal(reader["Stock"]),
                                CodigoBarra = reader["CodigoBarra"].ToString(),
                                Imagen = reader["Imagen"].ToString(),
                                Plus = Convert.ToBoolean(reader["Plus"]),
                                Activo = Convert.ToBoolean(reader["Activo"])
                            };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Uses the same text as the id lookup, so the message alone does not show which
                // search failed.
                MessageBox.Show("Error al cargar producto: " + ex.Message);
            }
            return producto;
        }

    }
}
