/*
 * Part of a partial class, and it declares one short property here.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Catalogos_ctPartidaGenerica
    {
        public short IdPartidaGenerica { get; set; }
    }
}
