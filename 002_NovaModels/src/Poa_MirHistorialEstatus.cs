/*
 * Entity holding the key of one MIR status history entry.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Poa_MirHistorialEstatus
    {
        public int IdMirHistorialEstatus { get; set; }
    }
}
