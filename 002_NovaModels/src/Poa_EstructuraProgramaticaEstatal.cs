/*
 * Entity holding the key of a state programmatic structure record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Poa_EstructuraProgramaticaEstatal
    {
        public int IdEstructuraProgramaticaEstatal { get; set; }
    }
}
