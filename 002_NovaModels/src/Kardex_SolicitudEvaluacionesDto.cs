/*
 * Wraps an evaluation request together with appointment data. It inherits every field of
 * Kardex_SolicitudEvaluaciones, and its only constructor copies a chosen set of them from an
 * existing request. FechaCita and HoraCita are nullable and TieneCita starts false, so a wrapper
 * shows no appointment until a caller sets these fields. TareasTerminadas holds
 * Kardex_stAspiranteProceso rows.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Nova.Models
{
    public class Kardex_SolicitudEvaluacionesDto: Kardex_SolicitudEvaluaciones
    {
        public DateTime? FechaCita { get; set; }
        public TimeSpan? HoraCita { get; set; }
        public bool TieneCita { get; set; } = false;
        public List<Kardex_stAspiranteProceso> TareasTerminadas { get; set; }
        /// <summary>
        /// The argument must not be null, because its members are read directly. Only the
        /// properties assigned below are taken over. Any other inherited member keeps whatever
        /// value it holds once the base type's parameterless constructor has run.
        /// </summary>
        public Kardex_SolicitudEvaluacionesDto(Kardex_SolicitudEvaluaciones solicitudEvaluaciones)
        {
            this.Kardex_ctDatosPersonales = solicitudEvaluaciones.Kardex_ctDatosPersonales;
            this.Catalogos_ctEstructuraOrganica = solicitudEvaluaciones.Catalogos_ctEstructuraOrganica;
            // Three assignments share this line: IdKardexSolicitudEvaluacion, FechaSolicitud and
            // IdConvenioLaboralTrabajadorCategoriaRegistro. They are easy to miss when checking
            // which fields get copied.
            this.IdKardexSolicitudEvaluacion = solicitudEvaluaciones.IdKardexSolicitudEvaluacion;this.FechaSolicitud = solicitudEvaluaciones.FechaSolicitud;this.IdConvenioLaboralTrabajadorCategoriaRegistro = solicitudEvaluaciones.IdConvenioLaboralTrabajadorCategoriaRegistro;
            this.IdEstructuraOrganicaLaboraFisicamente = solicitudEvaluaciones.IdEstructuraOrganicaLaboraFisicamente;
            this.IdEstructuraOrganicaAdscripcion = solicitudEvaluaciones.IdEstructuraOrganicaAdscripcion;
            this.IdTipoSuplencia = solicitudEvaluaciones.IdTipoSuplencia;
            this.IdKardexCandidato = solicitudEvaluaciones.IdKardexCandidato;
            this.IdConvenioLaboralTrabajadorCategoriaaCubrir = solicitudEvaluaciones.IdConvenioLaboralTrabajadorCategoriaaCubrir;
            this.IdCategoriaAspirante = solicitudEvaluaciones.IdCategoriaAspirante;
            this.FechaInicio = solicitudEvaluaciones.FechaInicio;
            this.FechaTermino = solicitudEvaluaciones.FechaTermino;
            this.NumeroOficio = solicitudEvaluaciones.NumeroOficio;
            this.Observaciones = solicitudEvaluaciones.Observaciones;
            this.IdEstatusContratacion = solicitudEvaluaciones.IdEstatusContratacion;
            this.IdAreaConocimiento = solicitudEvaluaciones.IdAreaConocimiento;
            this.IdRelacionLaboral = solicitudEvaluaciones.IdRelacionLaboral;
            this.HorasSemanaMes = solicitudEvaluaciones.HorasSemanaMes;
            this.CicloEscolar = solicitudEvaluaciones.CicloEscolar;
            this.NumeroOficioAcademico = solicitudEvaluaciones.NumeroOficioAcademico;
            this.NumeroOficioAcademicoHorasExcedentes = solicitudEvaluaciones.NumeroOficioAcademicoHorasExcedentes;
            this.HorasExcedentes = solicitudEvaluaciones.HorasExcedentes;
            // Assigned here, so every wrapper built through this constructor starts with an empty
            // list that callers can append to without a null check.
            this.TareasTerminadas = new List<Kardex_stAspiranteProceso>();
        }
    }
}
