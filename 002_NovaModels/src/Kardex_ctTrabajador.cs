/*
 * A worker row keyed by IdTrabajador and tied to a Kardex_ctDatosPersonales record through
 * IdKardex, carrying many lazily loadable collections of related rows. The constructor fills every
 * collection with an empty HashSet, so a new instance can be built up before saving. The two
 * static getAspirantes methods each open their own bdNovaEntities context. They query
 * personal-data records whose IdKardex no worker row uses yet, and turn each record into a
 * SelectListItem for a drop-down. Nothing is shared between calls, and each query runs and is
 * materialized inside its method.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Web.Mvc;
    using System.Data;
    using System.Data.Entity.SqlServer;
    using System.Linq;
    
    public partial class Kardex_ctTrabajador
    {
        /// <summary>
        /// Every collection navigation property gets an empty HashSet here, so Add works on a new
        /// worker without null checks. The single Kardex_ctDatosPersonales reference stays null
        /// until it is assigned or loaded. A collection property added later needs its own line
        /// here to keep that rule.
        /// </summary>
        public Kardex_ctTrabajador()
        {
            this.Capacitacion_stConvocatoria = new HashSet<Capacitacion_stConvocatoria>();
            this.ComiteSindicato = new HashSet<ComiteSindicato>();
            this.Convenios_stConvenioLaboralTrabajador = new HashSet<Convenios_stConvenioLaboralTrabajador>();
            this.Convenios_stHomologados = new HashSet<Convenios_stHomologados>();
            this.Creditos_stCreditoTrabajador = new HashSet<Creditos_stCreditoTrabajador>();
            this.Incidencia_stSuspensionPagoTrabajador = new HashSet<Incidencia_stSuspensionPagoTrabajador>();
            this.Kardex_stNotasDesfavorables = new HashSet<Kardex_stNotasDesfavorables>();
            this.Kardex_stTrabajadorCuentas = new HashSet<Kardex_stTrabajadorCuentas>();
            this.MaterialDidactico_Solicitud = new HashSet<MaterialDidactico_Solicitud>();
            this.MaterialDidactico_stTrabajadorAsignatura = new HashSet<MaterialDidactico_stTrabajadorAsignatura>();
            this.Nomina_AnticipoAguinaldo = new HashSet<Nomina_AnticipoAguinaldo>();
            this.Nomina_ApoyoEstudios = new HashSet<Nomina_ApoyoEstudios>();
            this.Nomina_ComisionesTrabajador = new HashSet<Nomina_ComisionesTrabajador>();
            this.Nomina_DemandasLaborales = new HashSet<Nomina_DemandasLaborales>();
            this.Nomina_HorariosEspeciales = new HashSet<Nomina_HorariosEspeciales>();
            this.Nomina_PartesProporcionales = new HashSet<Nomina_PartesProporcionales>();
            this.Nomina_RelojChecadorAsistencia = new HashSet<Nomina_RelojChecadorAsistencia>();
            this.Nomina_stDescuento = new HashSet<Nomina_stDescuento>();
            this.Nomina_stDevolucion = new HashSet<Nomina_stDevolucion>();
            this.Percepciones_stPercepcionesConcedidas = new HashSet<Percepciones_stPercepcionesConcedidas>();
            this.Percepciones_stUtilesEscolares = new HashSet<Percepciones_stUtilesEscolares>();
            this.SieInasistencias = new HashSet<SieInasistencias>();
            this.Suplencia_stNominaTrabajadorSuplente = new HashSet<Suplencia_stNominaTrabajadorSuplente>();
            this.Nomina_PagosDiasEconomicosyPuntualidad = new HashSet<Nomina_PagosDiasEconomicosyPuntualidad>();
            this.Nomina_PagosDiasEconomicosyPuntualidadAuxiliar = new HashSet<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar>();
            this.Pensiones_stPensionesTrabajador = new HashSet<Pensiones_stPensionesTrabajador>();
            this.Nomina_PrestacionesAdicionales = new HashSet<Nomina_PrestacionesAdicionales>();
        }
    
        public int IdTrabajador { get; set; }
        /// <summary>
        /// getAspirantes compares this value against Kardex_ctDatosPersonales.IdKardex. A
        /// personal-data record counts as taken once any worker row carries its IdKardex.
        /// </summary>
        public int IdKardex { get; set; }
        public System.DateTime FechaAsignacion { get; set; }
        public string CorreoOficial { get; set; }
        /// <summary>
        /// This nullable bool has three states, and FechaCuotaSindical is nullable on its own. Code
        /// reading them must handle null rather than treat it as false.
        /// </summary>
        public Nullable<bool> EsCuotaSindical { get; set; }
        public Nullable<System.DateTime> FechaCuotaSindical { get; set; }
        public Nullable<System.DateTime> FechaIngresoWebMenu { get; set; }
        public Nullable<System.DateTime> FechaIngresoAries { get; set; }
    
        public virtual ICollection<Capacitacion_stConvocatoria> Capacitacion_stConvocatoria { get; set; }
        public virtual ICollection<ComiteSindicato> ComiteSindicato { get; set; }
        public virtual ICollection<Convenios_stConvenioLaboralTrabajador> Convenios_stConvenioLaboralTrabajador { get; set; }
        public virtual ICollection<Convenios_stHomologados> Convenios_stHomologados { get; set; }
        public virtual ICollection<Creditos_stCreditoTrabajador> Creditos_stCreditoTrabajador { get; set; }
        public virtual ICollection<Incidencia_stSuspensionPagoTrabajador> Incidencia_stSuspensionPagoTrabajador { get; set; }
        public virtual ICollection<Kardex_stNotasDesfavorables> Kardex_stNotasDesfavorables { get; set; }
        public virtual ICollection<Kardex_stTrabajadorCuentas> Kardex_stTrabajadorCuentas { get; set; }
        public virtual ICollection<MaterialDidactico_Solicitud> MaterialDidactico_Solicitud { get; set; }
        public virtual ICollection<MaterialDidactico_stTrabajadorAsignatura> MaterialDidactico_stTrabajadorAsignatura { get; set; }
        public virtual ICollection<Nomina_AnticipoAguinaldo> Nomina_AnticipoAguinaldo { get; set; }
        public virtual ICollection<Nomina_ApoyoEstudios> Nomina_ApoyoEstudios { get; set; }
        public virtual ICollection<Nomina_ComisionesTrabajador> Nomina_ComisionesTrabajador { get; set; }
        public virtual ICollection<Nomina_DemandasLaborales> Nomina_DemandasLaborales { get; set; }
        public virtual ICollection<Nomina_HorariosEspeciales> Nomina_HorariosEspeciales { get; set; }
        public virtual ICollection<Nomina_PartesProporcionales> Nomina_PartesProporcionales { get; set; }
        public virtual ICollection<Nomina_RelojChecadorAsistencia> Nomina_RelojChecadorAsistencia { get; set; }
        public virtual ICollection<Nomina_stDescuento> Nomina_stDescuento { get; set; }
        public virtual ICollection<Nomina_stDevolucion> Nomina_stDevolucion { get; set; }
        public virtual ICollection<Percepciones_stPercepcionesConcedidas> Percepciones_stPercepcionesConcedidas { get; set; }
        public virtual ICollection<Percepciones_stUtilesEscolares> Percepciones_stUtilesEscolares { get; set; }
        public virtual ICollection<SieInasistencias> SieInasistencias { get; set; }
        public virtual ICollection<Suplencia_stNominaTrabajadorSuplente> Suplencia_stNominaTrabajadorSuplente { get; set; }
        /// <summary>
        /// This is the only single-valued navigation property in the class, and the constructor
        /// leaves it unset.
        /// </summary>
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidad> Nomina_PagosDiasEconomicosyPuntualidad { get; set; }
        public virtual ICollection<Nomina_PagosDiasEconomicosyPuntualidadAuxiliar> Nomina_PagosDiasEconomicosyPuntualidadAuxiliar { get; set; }
        public virtual ICollection<Pensiones_stPensionesTrabajador> Pensiones_stPensionesTrabajador { get; set; }
        public virtual ICollection<Nomina_PrestacionesAdicionales> Nomina_PrestacionesAdicionales { get; set; }
        /// <summary>
        /// This returns every personal-data record not yet used by any worker, as drop-down items.
        /// The list is empty when all records are taken or none exist.
        /// </summary>
        public static IEnumerable<SelectListItem> getAspirantes()
        {
            // A fresh context is created per call, so each query reads current database state and
            // nothing is kept between calls.
            bdNovaEntities db = new bdNovaEntities();
            SelectListItem item = new SelectListItem();
            
            // The inner Select and Contains become a subquery, so the filter runs in the database.
            // Value uses SqlFunctions.StringConvert because the projection is translated to SQL,
            // and the double cast selects its double overload. Its default output is right-aligned
            // to ten characters, so IdKardex 42 becomes eight spaces followed by 42. Text is CURP,
            // then " | ", then the three name fields separated by spaces. ToList runs the query
            // before the method returns.
            return db.Kardex_ctDatosPersonales.Where(k => !db.Kardex_ctTrabajador.Select(t => t.IdKardex).Contains(k.IdKardex)).Select(k => new SelectListItem
            {
                Value = SqlFunctions.StringConvert((double)k.IdKardex),
                Text = k.CURP + " | " + k.Nombre + " " + k.ApellidoPaterno + " " + k.ApellidoMaterno
            }).ToList();
        }
    
        /// <summary>
        /// This is the same query narrowed to one IdKardex. It yields that record's item only when
        /// the record exists and no worker row already has its IdKardex; otherwise it returns an
        /// empty list.
        /// </summary>
        public static IEnumerable<SelectListItem> getAspirantes(int id)
        {
            bdNovaEntities db = new bdNovaEntities();
            SelectListItem item = new SelectListItem();
            
            // Both conditions must hold. For id 7 with a worker already on IdKardex 7, Contains is
            // true, its negation is false, and the list comes back empty.
            return db.Kardex_ctDatosPersonales.Where(k => k.IdKardex == id && !db.Kardex_ctTrabajador.Select(t => t.IdKardex).Contains(k.IdKardex)).Select(k => new SelectListItem
            {
                Value = SqlFunctions.StringConvert((double)k.IdKardex),
                Text = k.CURP + " | " + k.Nombre + " " + k.ApellidoPaterno + " " + k.ApellidoMaterno
            }).ToList();
        }
    }
}
