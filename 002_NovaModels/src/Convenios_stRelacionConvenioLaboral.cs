/*
 * Defines one pairing of a Catalogos_ctRelacionLaboral with a Catalogos_ctConvenioLaboral,
 * carrying two flags and seven dependent collections. It also adds two static lookups that return
 * id and name pairs for those catalogs. Each lookup builds its own bdNovaEntities, projects rows
 * into anonymous objects and materializes a list before returning.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Nova.Models
{
    public class Convenios_stRelacionConvenioLaboral : ValidacionModelos
    {
        /// <summary>
        /// Each of the seven collections starts as an empty HashSet, so a new instance can take
        /// dependent rows at once.
        /// </summary>
        public Convenios_stRelacionConvenioLaboral()
        {
            this.Capacitacion_PersonalPermitidoRelacionConvenioLaboral = new HashSet<Capacitacion_PersonalPermitidoRelacionConvenioLaboral>();
            this.Catalogos_ctParametrosRelacionLaboral = new HashSet<Catalogos_ctParametrosRelacionLaboral>();
            this.Nomina_CalendarioEventos = new HashSet<Nomina_CalendarioEventos>();
            this.Nomina_HorariosConvenioConfiguracion = new HashSet<Nomina_HorariosConvenioConfiguracion>();
            this.Nomina_RelojChecadorAreasEstructuraOrganicaTolerancia = new HashSet<Nomina_RelojChecadorAreasEstructuraOrganicaTolerancia>();
            this.Nomina_ctPlantillaNomina = new HashSet<Nomina_ctPlantillaNomina>();
            this.Plazas_ctCategoria = new HashSet<Plazas_ctCategoria>();
        }
    
        public short IdRelacionConvenioLaboral { get; set; }
        public short IdRelacionLaboral { get; set; }
        public short IdConvenioLaboral { get; set; }
        public short IdPeriodoSalarioDiarioIntegrado { get; set; }
        public string RelacionConvenioLaboral { get; set; }
        public bool AplicaCargaHoraria { get; set; }
        public bool AplicaChecarAsistencia { get; set; }

        public virtual ICollection<Capacitacion_PersonalPermitidoRelacionConvenioLaboral> Capacitacion_PersonalPermitidoRelacionConvenioLaboral { get; set; }
        public virtual Catalogos_ctConvenioLaboral Catalogos_ctConvenioLaboral { get; set; }
        public virtual ICollection<Catalogos_ctParametrosRelacionLaboral> Catalogos_ctParametrosRelacionLaboral { get; set; }
        public virtual ICollection<Nomina_CalendarioEventos> Nomina_CalendarioEventos { get; set; }
        public virtual ICollection<Nomina_HorariosConvenioConfiguracion> Nomina_HorariosConvenioConfiguracion { get; set; }
        public virtual ICollection<Nomina_RelojChecadorAreasEstructuraOrganicaTolerancia> Nomina_RelojChecadorAreasEstructuraOrganicaTolerancia { get; set; }
        public virtual Catalogos_ctRelacionLaboral Catalogos_ctRelacionLaboral { get; set; }
        public virtual ICollection<Nomina_ctPlantillaNomina> Nomina_ctPlantillaNomina { get; set; }
        public virtual ICollection<Plazas_ctCategoria> Plazas_ctCategoria { get; set; }

        /// <summary>
        /// Returns a List of anonymous objects holding IdConvenioLaboral and ConvenioLaboral, typed
        /// as a non-generic IEnumerable. Anonymous types are internal, so callers in other
        /// assemblies can reach the values only through reflection or binding by property name.
        /// </summary>
        static public IEnumerable getConvenioLaboral()
        {
            bdNovaEntities db = new bdNovaEntities();
            // ToList runs the query here, while this method's bdNovaEntities instance is in scope.
            // An empty catalog yields an empty list, not null.
            var q = db.Catalogos_ctConvenioLaboral.Select(d => new { d.IdConvenioLaboral, d.ConvenioLaboral }).ToList();
            return q;
        }

        /// <summary>
        /// Follows the same pattern as getConvenioLaboral, returning IdRelacionLaboral and
        /// RelacionLaboral pairs from a separate bdNovaEntities instance.
        /// </summary>
        static public IEnumerable getRelacionLaboral()
        {
            bdNovaEntities db = new bdNovaEntities();
            var q = db.Catalogos_ctRelacionLaboral.Select(d => new { d.IdRelacionLaboral, d.RelacionLaboral }).ToList();
            return q;
        }
    }
}
