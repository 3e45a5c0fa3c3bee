/*
 * One product row with its budget classification codes, unit price, unit of measure, year and
 * description, linked to many Poa_Presupuesto rows.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_Productos
    {
        public Poa_Productos()
        {
            // Starts as an empty HashSet, so items can be added to a new product without a null
            // check.
            this.Poa_Presupuesto = new HashSet<Poa_Presupuesto>();
        }

        public int IdProductos { get; set; }
        public string CapituloInterno { get; set; }
        public string Partida { get; set; }
        public string PartidaEspecifica { get; set; }
        public string PartidaGenerica { get; set; }
        public decimal Precio { get; set; }
        public string Productos { get; set; }
        public string UnidadMedida { get; set; }
        public string ClaveCUCOP { get; set; }
        public short Año { get; set; }
        public string Descripcion { get; set; }
        public virtual ICollection<Poa_Presupuesto> Poa_Presupuesto { get; set; }
    }
}
