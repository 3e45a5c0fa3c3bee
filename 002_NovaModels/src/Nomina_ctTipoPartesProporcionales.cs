/*
 * Holds only the integer key of a proportional-parts type.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ctTipoPartesProporcionales
    {
        public int IdTipoPartesProporcionales { get; set; }
    }
}
