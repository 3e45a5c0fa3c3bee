/*
 * Declares a partial entity class keyed by the long IdNominaTrabajadorPercepcionesViaticos.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Percepciones_stNominaTrabajadorPercepcionesViaticos
    {
        public long IdNominaTrabajadorPercepcionesViaticos { get; set; }
    }
}
