/*
 * Part of a partial class; this part declares one short property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Catalogos_ctSubprograma
    {
        public short IdSubprograma { get; set; }
    }
}
