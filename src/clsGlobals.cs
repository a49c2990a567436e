/*
 * Static fields shared across forms: values handed between screens, the current user, printer
 * names, invoice and refund totals, the PC name and a flag.
 */
namespace GestorTPV.Clases
{
    class clsGlobals
    {
        public static int PasaID;
        public static string PasaCodigo;
        public static string PasaNombre;
        public static decimal PasaCantidad = 0;
        public static int UsuarioID;
        public static int CosecutivoID;
        public static string ImpresoraPuntoVenta;
        public static string ImpresoraReportes;
        public static decimal TotalFactura;
        public static decimal TotalDevuelto;
        public static string NombrePC;
        public static bool HayDato;


    }
}
