/*
 * Entity record for one evaluation request. Its scalar Id properties hold foreign-key values, such
 * as candidate, estructura orgánica, suplencia type, estatus, relación laboral and categoría. The
 * virtual properties expose the matching related rows, and Entity Framework can override them for
 * lazy loading because they are virtual. Child rows hang off it through collections that start
 * empty: citas, extra-question answers, aspirante process steps and suplencia requests.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Kardex_SolicitudEvaluaciones
    {
        /// <summary>
        /// Each collection starts as an empty HashSet, so a fresh instance can take children before
        /// it is saved and code reading it never meets null.
        /// </summary>
        public Kardex_SolicitudEvaluaciones()
        {
            this.Kardex_CitasContratacion = new HashSet<Kardex_CitasContratacion>();
            // Each child type appears twice, as name and name1. The two members are separate
            // relationships to the same type, so adding to one does not fill the other.
            this.Kardex_CitasContratacion1 = new HashSet<Kardex_CitasContratacion>();
            this.Kardex_PreguntaAdicionalContratoRespuesta = new HashSet<Kardex_PreguntaAdicionalContratoRespuesta>();
            this.Kardex_PreguntaAdicionalContratoRespuesta1 = new HashSet<Kardex_PreguntaAdicionalContratoRespuesta>();
            this.Kardex_stAspiranteProceso = new HashSet<Kardex_stAspiranteProceso>();
            this.Kardex_stAspiranteProceso1 = new HashSet<Kardex_stAspiranteProceso>();
            this.Nomina_SuplenciasSolicitudes = new HashSet<Nomina_SuplenciasSolicitudes>();
            this.Nomina_SuplenciasSolicitudes1 = new HashSet<Nomina_SuplenciasSolicitudes>();
        }
    
        /// <summary>
        /// The key is a long, and Kardex_stAspiranteProceso refers back to it with a matching long
        /// IdKardexSolicitudEvaluacion.
        /// </summary>
        public long IdKardexSolicitudEvaluacion { get; set; }
        public System.DateTime FechaSolicitud { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRegistro { get; set; }
        public short IdEstructuraOrganicaLaboraFisicamente { get; set; }
        /// <summary>
        /// Unlike IdEstructuraOrganicaLaboraFisicamente, this id is nullable, so a request may
        /// carry no value here. The non-nullable ids read 0 on a new instance until they are set.
        /// </summary>
        public Nullable<short> IdEstructuraOrganicaAdscripcion { get; set; }
        public int IdTipoSuplencia { get; set; }
        public int IdKardexCandidato { get; set; }
        public Nullable<int> IdConvenioLaboralTrabajadorCategoriaaCubrir { get; set; }
        public Nullable<short> IdCategoriaAspirante { get; set; }
        /// <summary>
        /// Both dates are non-nullable and hold DateTime.MinValue on a new instance until assigned.
        /// </summary>
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
        public string NumeroOficio { get; set; }
        public string Observaciones { get; set; }
        public short IdEstatusContratacion { get; set; }
        public int IdAreaConocimiento { get; set; }
        public short IdRelacionLaboral { get; set; }
        /// <summary>
        /// HorasSemanaMes may be null, but HorasExcedentes is a plain int that defaults to 0, so an
        /// unset value and zero look the same there.
        /// </summary>
        public Nullable<int> HorasSemanaMes { get; set; }
        public string CicloEscolar { get; set; }
        public string NumeroOficioAcademico { get; set; }
        public string NumeroOficioAcademicoHorasExcedentes { get; set; }
        public int HorasExcedentes { get; set; }
    
        public virtual Catalogos_ctEstatusContratos Catalogos_ctEstatusContratos { get; set; }
        /// <summary>
        /// This property and Catalogos_ctEstructuraOrganica1 share a type and stand for two
        /// distinct relationships, matching the two estructura orgánica ids above. The same holds
        /// for the two Convenios_stConvenioLaboralTrabajadorCategoria properties.
        /// </summary>
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica1 { get; set; }
        public virtual Catalogos_ctRelacionLaboral Catalogos_ctRelacionLaboral { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
        public virtual ICollection<Kardex_CitasContratacion> Kardex_CitasContratacion { get; set; }
        public virtual ICollection<Kardex_CitasContratacion> Kardex_CitasContratacion1 { get; set; }
        public virtual Kardex_ctAreaConocimiento Kardex_ctAreaConocimiento { get; set; }
        public virtual ICollection<Kardex_PreguntaAdicionalContratoRespuesta> Kardex_PreguntaAdicionalContratoRespuesta { get; set; }
        public virtual ICollection<Kardex_PreguntaAdicionalContratoRespuesta> Kardex_PreguntaAdicionalContratoRespuesta1 { get; set; }
        public virtual ICollection<Kardex_stAspiranteProceso> Kardex_stAspiranteProceso { get; set; }
        public virtual ICollection<Kardex_stAspiranteProceso> Kardex_stAspiranteProceso1 { get; set; }
        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes { get; set; }
        public virtual Nomina_SuplenciaTipo Nomina_SuplenciaTipo { get; set; }
        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes1 { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
        public virtual Plazas_ctCategoria Plazas_ctCategoria { get; set; }
    }
}
