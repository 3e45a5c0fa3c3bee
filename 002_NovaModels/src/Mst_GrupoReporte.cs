/*
 * Holds only the integer key of a report group record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_GrupoReporte
    {
        public int IdGrupoReporte { get; set; }
    }
}
