/*
 * Computer equipment entity identified by serial and inventory numbers, belonging to one
 * organizational unit and classified by type, brand and model keys. It owns the reports and
 * tickets raised for it. The constructor makes both collections empty, so new reports or tickets
 * can be added to a fresh object.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Mst_EquipoComputo
    {
        public Mst_EquipoComputo()
        {
            this.Mst_Reporte = new HashSet<Mst_Reporte>();
            this.Mst_Ticket = new HashSet<Mst_Ticket>();
        }
    
    
        public int IdEquipoComputo { get; set; }
        public string NumeroSerie { get; set; }
        public string NumeroInventario { get; set; }
        public System.DateTime FechaRegistro { get; set; }
        /// <summary>
        /// FechaUlmimaModificacion is a non-nullable DateTime, so an unset value is
        /// DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime FechaUlmimaModificacion { get; set; }
        public int IdTipoEquipoComputo { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public int IdMarcaEquipoComputo { get; set; }
        public int IdModeloEquipoComputo { get; set; }
    
        public virtual Mst_MarcaEquipoComputo Mst_MarcaEquipoComputo { get; set; }
        public virtual Mst_ModeloEquipoComputo Mst_ModeloEquipoComputo { get; set; }
        public virtual Mst_TipoEquipoComputo Mst_TipoEquipoComputo { get; set; }
        public virtual ICollection<Mst_Reporte> Mst_Reporte { get; set; }
        public virtual ICollection<Mst_Ticket> Mst_Ticket { get; set; }
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
    }
}
