/*
 * Holds short ids, bool flags, the Categoria text and a nullable OrdenEstructuraOrganica, the only
 * nullable member, plus virtual navigations to Catalogos_ctJornadaLaboral and
 * Convenios_stRelacionConvenioLaboral.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Plazas_ctCategoria
    {
        public short IdCategoria { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public short IdJornadaLaboral { get; set; }
        public bool CalcularNominaDiasCalendario { get; set; }
        public string Categoria { get; set; }
        public bool EsHomologado { get; set; }
        public Nullable<short> OrdenEstructuraOrganica { get; set; }
    
        public virtual Catalogos_ctJornadaLaboral Catalogos_ctJornadaLaboral { get; set; }
        public virtual Convenios_stRelacionConvenioLaboral Convenios_stRelacionConvenioLaboral { get; set; }
    }
}
