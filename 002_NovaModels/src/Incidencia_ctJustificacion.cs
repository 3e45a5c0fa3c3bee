/*
 * Catalog entry that pairs a justification key with its text.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Incidencia_ctJustificacion
    {
        public int IdIncidenciaJustificacion { get; set; }
        public string IncidenciaJustificacion { get; set; }
    }
}
