/*
 * Part of a partial class; here it declares one short property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Catalogos_ctPrograma
    {
        public short IdPrograma { get; set; }
    }
}
