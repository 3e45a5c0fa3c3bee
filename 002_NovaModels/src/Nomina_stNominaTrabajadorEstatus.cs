/*
 * Declares a partial entity class with a short key, IdNominaTrabajadorEstatus.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_stNominaTrabajadorEstatus
    {
        public short IdNominaTrabajadorEstatus { get; set; }
    }
}
