/*
 * Static fields hold one category's id, name and image, shared application-wide.
 */
namespace GestorTPV.Clases
{
    class clsCategoria
    {
        public static int CategoriaID;
        public static string Nombre;
        public static string Imagen;
    }
}
