/*
 * Plain data holder for one purchase. It carries header fields such as supplier, user, payment,
 * terminal and total, plus its line items in Detalles.
 */
using System;
using System.Collections.Generic;

namespace GestorTPV.Clases
{
    internal class clsCompra
    {
        public int CompraID { get; set; }
        public DateTime FechaHora { get; set; }
        public int ProveedorID { get; set; }
        public int UsuarioID { get; set; }
        public int Condicion { get; set; }
        public int MetodoPago { get; set; }
        public decimal Total { get; set; }
        public int IdTerminal { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add details without a null check.
        /// </summary>
        public List<clsDetalleCompra> Detalles { get; set; } = new List<clsDetalleCompra>();
    }
}
