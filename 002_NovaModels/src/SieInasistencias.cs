/*
 * Entity holding the integer key of an absence record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class SieInasistencias
    {
        public int IdInasistencia { get; set; }
    }
}
