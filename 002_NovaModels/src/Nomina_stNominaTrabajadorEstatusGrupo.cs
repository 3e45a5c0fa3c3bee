/*
 * Declares a partial entity class keyed by the short IdNominaTrabajadorEstatusGrupo.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_stNominaTrabajadorEstatusGrupo
    {
        public short IdNominaTrabajadorEstatusGrupo { get; set; }
    }
}
