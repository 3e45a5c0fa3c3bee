/*
 * Holds only the short key of a report solution type.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_TipoSolucionReporte
    {
        public short IdTipoSolucionReporte { get; set; }
    }
}
