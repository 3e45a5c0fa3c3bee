/*
 * Maps an organizational structure row: a short key, a name, a parent key, contact data, optional
 * coordinates, a study modality and a validity flag. The class has a MetadataType attribute, so
 * attributes on the named metadata class apply to these properties. It is referenced by 24
 * collections of dependent rows from payroll, document, ticket, planning and other areas, all
 * created empty by the constructor, plus one required reference to Catalogos_ctModalidadEstudio.
 * Two static helpers each open a new context and load a full table into memory, one for this
 * entity and one for the vwCampus set. Neither helper filters its rows, so callers receive every
 * row, whether or not it is current.
 */
namespace Nova.Models
{
	using System;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Linq;
	
    [MetadataType(typeof(Catalogos_ctEstructuraOrganicaMetaData))]
    public partial class Catalogos_ctEstructuraOrganica
    {

        /// <summary>
        /// Assigns an empty HashSet to each of the 24 collection properties, so code can add
        /// dependent rows to a new structure at once. The Catalogos_ctModalidadEstudio reference is
        /// not set here and stays null until assigned or loaded.
        /// </summary>
        public Catalogos_ctEstructuraOrganica()
        {

            this.Capacitacion_PersonalPermitidoEstructuraOrganica = new HashSet<Capacitacion_PersonalPermitidoEstructuraOrganica>();
            this.ComiteSindicato = new HashSet<ComiteSindicato>();
            this.Convenios_stConvenioLaboralTrabajadorCategoria = new HashSet<Convenios_stConvenioLaboralTrabajadorCategoria>();
            this.GrupoRolAplicacionEstructura = new HashSet<GrupoRolAplicacionEstructura>();
            this.Kardex_EstructuraOrganicaHorasAutorizadas = new HashSet<Kardex_EstructuraOrganicaHorasAutorizadas>();
            this.Mst_EquipoComputo = new HashSet<Mst_EquipoComputo>();
            this.Mst_EstructuraOrganicaProveedorInternet = new HashSet<Mst_EstructuraOrganicaProveedorInternet>();
            this.Mst_GrupoReporte = new HashSet<Mst_GrupoReporte>();
            this.Mst_Ticket = new HashSet<Mst_Ticket>();
            this.Nomina_RelojChecadorAreasEstructuraOrganica = new HashSet<Nomina_RelojChecadorAreasEstructuraOrganica>();
            this.Nomina_SuplenciasSolicitudes = new HashSet<Nomina_SuplenciasSolicitudes>();
            // A second set of the same element type; the trailing 1 keeps apart two separate
            // relationships between Nomina_SuplenciasSolicitudes and this entity.
            this.Nomina_SuplenciasSolicitudes1 = new HashSet<Nomina_SuplenciasSolicitudes>();
            this.Oficialia_ptEstructuraDocumento = new HashSet<Oficialia_ptEstructuraDocumento>();
            this.Oficialia_stCcpDocumento = new HashSet<Oficialia_stCcpDocumento>();
            this.Oficialia_stCcpDocumentoTemporal = new HashSet<Oficialia_stCcpDocumentoTemporal>();
            this.Oficialia_stEstructuraDocumentoDetalle = new HashSet<Oficialia_stEstructuraDocumentoDetalle>();
            this.Plazas_stDistribucionPlazaCategoria = new HashSet<Plazas_stDistribucionPlazaCategoria>();
            this.Poa_ProyectosAñoAreaPresupuesto = new HashSet<Poa_ProyectosAñoAreaPresupuesto>();
            this.Poa_ProyectosAñoAreas = new HashSet<Poa_ProyectosAñoAreas>();
            this.Poa_ProyectosAñoAreasFirmas = new HashSet<Poa_ProyectosAñoAreasFirmas>();
            this.SieDocumentoEstructura = new HashSet<SieDocumentoEstructura>();
            // As with the suplencias sets, these two Kardex_SolicitudEvaluaciones sets hold two
            // distinct relationships, told apart only by the suffix.
            this.Kardex_SolicitudEvaluaciones = new HashSet<Kardex_SolicitudEvaluaciones>();
            this.Kardex_SolicitudEvaluaciones1 = new HashSet<Kardex_SolicitudEvaluaciones>();
            this.ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable = new HashSet<ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable>();

        }


        /// <summary>
        /// A short key, so values fit in the range -32768 to 32767.
        /// </summary>
        public short IdEstructuraOrganica { get; set; }

        public string EstructuraOrganica { get; set; }

        /// <summary>
        /// A plain short with no navigation property, so every row carries a value and nothing in
        /// this class loads the row it points to; resolving it means looking up another row of this
        /// same table by its key.
        /// </summary>
        public short IdEstructuraOrganicaPadre { get; set; }

        /// <summary>
        /// Nullable, so a structure may have no equivalence value; no navigation property is
        /// declared for it.
        /// </summary>
        public Nullable<short> IdCampusEquivalencia { get; set; }

        public string Telefono { get; set; }

        public string Direccion { get; set; }

        public string CorreoElectronico { get; set; }

        /// <summary>
        /// Longitud and Latitud are separate nullable decimals, so a row may hold one, both or
        /// neither.
        /// </summary>
        public Nullable<decimal> Longitud { get; set; }

        public Nullable<decimal> Latitud { get; set; }

        /// <summary>
        /// Required key that matches the short key of Catalogos_ctModalidadEstudio and backs the
        /// navigation declared below; the modality's Catalogos_ctEstructuraOrganica collection is
        /// the reverse side.
        /// </summary>
        public short IdModalidadEstudio { get; set; }
        /// <summary>
        /// A non-nullable bool, so each row is either true or false; the two static helpers below
        /// ignore it.
        /// </summary>
        public bool EsVigente { get; set; }
        /// <summary>
        /// Catalogos_ctModalidadEstudio also declares an EstructuraProgramatica string, but nothing
        /// here copies or compares the two.
        /// </summary>
        public string EstructuraProgramatica { get; set; }

        public string CorreoElectronicoOficialia { get; set; }

        public string TelefonoAdicional { get; set; }



        public virtual ICollection<Capacitacion_PersonalPermitidoEstructuraOrganica> Capacitacion_PersonalPermitidoEstructuraOrganica { get; set; }

        /// <summary>
        /// The one reference navigation in the class, and the one the constructor leaves null.
        /// </summary>
        public virtual Catalogos_ctModalidadEstudio Catalogos_ctModalidadEstudio { get; set; }

        public virtual ICollection<ComiteSindicato> ComiteSindicato { get; set; }

        public virtual ICollection<Convenios_stConvenioLaboralTrabajadorCategoria> Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }

        public virtual ICollection<GrupoRolAplicacionEstructura> GrupoRolAplicacionEstructura { get; set; }

        public virtual ICollection<Kardex_EstructuraOrganicaHorasAutorizadas> Kardex_EstructuraOrganicaHorasAutorizadas { get; set; }

        public virtual ICollection<Mst_EquipoComputo> Mst_EquipoComputo { get; set; }

        public virtual ICollection<Mst_EstructuraOrganicaProveedorInternet> Mst_EstructuraOrganicaProveedorInternet { get; set; }

        public virtual ICollection<Mst_GrupoReporte> Mst_GrupoReporte { get; set; }

        public virtual ICollection<Mst_Ticket> Mst_Ticket { get; set; }

        public virtual ICollection<Nomina_RelojChecadorAreasEstructuraOrganica> Nomina_RelojChecadorAreasEstructuraOrganica { get; set; }

        /// <summary>
        /// Nomina_SuplenciasSolicitudes and Nomina_SuplenciasSolicitudes1 return different sets of
        /// rows of the same type, one for each relationship.
        /// </summary>
        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes { get; set; }

        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes1 { get; set; }

        public virtual ICollection<Oficialia_ptEstructuraDocumento> Oficialia_ptEstructuraDocumento { get; set; }

        public virtual ICollection<Oficialia_stCcpDocumento> Oficialia_stCcpDocumento { get; set; }

        public virtual ICollection<Oficialia_stCcpDocumentoTemporal> Oficialia_stCcpDocumentoTemporal { get; set; }

        public virtual ICollection<Oficialia_stEstructuraDocumentoDetalle> Oficialia_stEstructuraDocumentoDetalle { get; set; }

        public virtual ICollection<Plazas_stDistribucionPlazaCategoria> Plazas_stDistribucionPlazaCategoria { get; set; }

        public virtual ICollection<Poa_ProyectosAñoAreaPresupuesto> Poa_ProyectosAñoAreaPresupuesto { get; set; }

        public virtual ICollection<Poa_ProyectosAñoAreas> Poa_ProyectosAñoAreas { get; set; }

        public virtual ICollection<Poa_ProyectosAñoAreasFirmas> Poa_ProyectosAñoAreasFirmas { get; set; }

        public virtual ICollection<SieDocumentoEstructura> SieDocumentoEstructura { get; set; }

        /// <summary>
        /// Kardex_SolicitudEvaluaciones and Kardex_SolicitudEvaluaciones1 are two separate
        /// relationships to the same entity type.
        /// </summary>
        public virtual ICollection<Kardex_SolicitudEvaluaciones> Kardex_SolicitudEvaluaciones { get; set; }

        public virtual ICollection<Kardex_SolicitudEvaluaciones> Kardex_SolicitudEvaluaciones1 { get; set; }

        public virtual ICollection<ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable> ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable { get; set; }
        /// <summary>
        /// Despite the name, it returns every structure row, not just the ones that act as parents.
        /// For example, if row 5 has IdEstructuraOrganicaPadre 2, both row 5 and row 2 are in the
        /// result.
        /// </summary>
        public static System.Collections.IEnumerable getEstructuraOrganicaPadre()
        {
            // Every call creates a new context, so results from two calls are separate object
            // sets.
            var Contexto = new bdNovaEntities();
            // ToList loads the full table at once; the list is passed out through the non-generic
            // IEnumerable type, so callers see object items.
            System.Collections.IEnumerable lst = Contexto.Catalogos_ctEstructuraOrganica.ToList();
            return lst;
        }

        /// <summary>
        /// Loads every row of the vwCampus set through a new context; nothing filters or orders it.
        /// </summary>
        public static System.Collections.IEnumerable getEquivalenciasCampus()
        {
            var Contexto = new bdNovaEntities();
            // The query runs here, so the returned list is already in memory when the method
            // returns.
            System.Collections.IEnumerable lst = Contexto.vwCampus.ToList();
            return lst;
        }
    }
}
