namespace GestorTPV.Clases
{
    /// <summary>
    /// A line of a purchase, held in clsCompra.Detalles.
    /// </summary>
    internal class clsDetalleCompra
    {
    }
}
