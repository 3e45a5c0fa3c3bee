/*
 * Holds only the integer key of a suspension-reason record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Incidencia_ctMotivoSuspension
    {
        public int IdMotivoSuspension { get; set; }
    }
}
