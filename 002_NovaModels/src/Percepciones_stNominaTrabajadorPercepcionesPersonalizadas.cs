/*
 * Declares a partial entity with two long ids: its own key and IdNominaTrabajador.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Percepciones_stNominaTrabajadorPercepcionesPersonalizadas
    {
        public long IdNominaTrabajadorPercepcionesPersonalizadas { get; set; }
        public long IdNominaTrabajador { get; set; }
    }
}
