/*
 * Record whose only member is an int convocation identifier.
 */
namespace Nova.Models
{
    using System;
    
    public partial class spd_ctConvocatorias
    {
        public int IdConvocatoria { get; set; }
    }
}
