/*
 * Part of a partial class; this part declares one short property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Catalogos_ctPartidaEspecifica
    {
        public short IdPartidaEspecifica { get; set; }
    }
}
