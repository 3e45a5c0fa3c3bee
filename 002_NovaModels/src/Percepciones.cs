/*
 * Declares Entity Framework entity classes for perceptions: granted, personalized,
 * payroll-template and retroactive-by-category rows, plus school supplies. Each has scalar ids and
 * virtual navigation properties. The personalized class also offers static lookups that each open
 * their own bdNovaEntities context and load a whole table into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    [MetadataType(typeof(PercepcionesConcedidasMetaData))]
    public partial class Percepciones_stPercepcionesConcedidas
    {
        /// <summary>
        /// Validation rules for these properties come from PercepcionesConcedidasMetaData, matched
        /// by property name. A property added here needs a same-named entry there to get rules.
        /// </summary>
        public int IdPercepcionesConcedidas { get; set; }
        public int IdTrabajador { get; set; }
        public short IdPercepcion { get; set; }
        public DateTime FechaInicio { get; set; }
        public DateTime? FechaTermino { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaMovimiento { get; set; }
        public DateTime FechaMovimiento { get; set; }
        public bool AjusteAplicado { get; set; }

        /// <summary>
        /// Navigation properties are virtual so Entity Framework can override them in proxies for
        /// lazy loading when the context allows it.
        /// </summary>
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual Percepciones_ctPercepcion Percepciones_ctPercepcion { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }

    [MetadataType(typeof(Percepciones_stPercepcionesPersonalizadasMetaData))]
    public partial class Percepciones_stPercepcionesPersonalizadas
    {
        public Percepciones_stPercepcionesPersonalizadas()
        {
            // The collection is created up front so code can add child rows to a new instance
            // without a null check.
            this.Percepciones_stNominaTrabajadorPercepcionesPersonalizadas = new HashSet<Percepciones_stNominaTrabajadorPercepcionesPersonalizadas>();
        }

        public int IdPercepcionesPersonalizadas { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdPercepcion { get; set; }
        public short IdPeriodoNomina { get; set; }
        public DateTime FechaInicioPercepcion { get; set; }
        /// <summary>
        /// FechaTermino is nullable, unlike FechaInicioPercepcion, so code reading it must handle a
        /// missing end date.
        /// </summary>
        public DateTime? FechaTermino { get; set; }
        public bool EsVigente { get; set; }
        public decimal Importe { get; set; }
        public string Concepto { get; set; }
        /// <summary>
        /// These two ids are nullable, so the plantilla and tipo de nómina navigations can be null.
        /// </summary>
        public short? IdPlantillaNomina { get; set; }
        public short? IdTipoNomina { get; set; }
        public string Folio { get; set; }

        public virtual Catalogos_ctPeriodoNomina Catalogos_ctPeriodoNomina { get; set; }
        public virtual Percepciones_ctPercepcion Percepciones_ctPercepcion { get; set; }
        public virtual ICollection<Percepciones_stNominaTrabajadorPercepcionesPersonalizadas> Percepciones_stNominaTrabajadorPercepcionesPersonalizadas { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Nomina_ctTipoNomina Nomina_ctTipoNomina { get; set; }
        public virtual Nomina_ctPlantillaNomina Nomina_ctPlantillaNomina { get; set; }

        #region Obtenciones
        /// <summary>
        /// Each call creates a new context and runs the query immediately through ToList, returning
        /// every perception row as it stands in the database at call time.
        /// </summary>
        public static List<Percepciones_ctPercepcion>ObtenPercepciones_ctPercepcion()
        {
            var db = new bdNovaEntities();
            return db.Percepciones_ctPercepcion.ToList();
        }
        public static List<Catalogos_ctPeriodoNomina> ObtenCatalogos_ctPeriodoNomina()
        {
            var db = new bdNovaEntities();
            return db.Catalogos_ctPeriodoNomina.ToList();
        }
        /// <summary>
        /// Include names the navigation by string, so renaming
        /// Convenios_stConvenioLaboralTrabajador still compiles but fails at run time. It loads the
        /// parent agreement with each row in the same query.
        /// </summary>
        public static List<Convenios_stConvenioLaboralTrabajadorCategoria> ObtenConvenios_stConvenioLaboralTrabajadorCategoria()
        {
            var db = new bdNovaEntities();
            return db.Convenios_stConvenioLaboralTrabajadorCategoria.Include("Convenios_stConvenioLaboralTrabajador").ToList();
        }
        #endregion
    }

    [MetadataType(typeof(Percepciones_stPlantillaNominaPercepcionesMetadata))]
    public partial class Percepciones_stPlantillaNominaPercepciones
    {
        public Percepciones_stPlantillaNominaPercepciones()
        {
            // All five child collections start empty rather than null, so a fresh template line
            // can take children before it is saved.
            this.Nomina_PartidasPercepciones = new HashSet<Nomina_PartidasPercepciones>();
            this.Percepciones_stNominaTrabajadorPercepciones = new HashSet<Percepciones_stNominaTrabajadorPercepciones>();
            this.Percepciones_stNominaTrabajadorPercepcionesViaticos = new HashSet<Percepciones_stNominaTrabajadorPercepcionesViaticos>();
            this.Percepciones_Proyeccion = new HashSet<Percepciones_Proyeccion>();
            this.Percepciones_stPlantillaNominaPercepcionesRetroCategoria = new HashSet<Percepciones_stPlantillaNominaPercepcionesRetroCategoria>();
        }

        public short IdPlantillaNominaPercepcion { get; set; }
        public short IdPlantillaNomina { get; set; }
        public short IdPercepcion { get; set; }
        /// <summary>
        /// Importe, Porcentaje and their retroactive counterparts are all optional here, so any of
        /// them may be null on a template line.
        /// </summary>
        public decimal? Importe { get; set; }
        public decimal? Porcentaje { get; set; }
        public decimal? ImporteRetroActivo { get; set; }
        public decimal? PorcentajeRetroActivo { get; set; }
        /// <summary>
        /// Calcular is a plain flag stored with the row; nothing in this class reads it.
        /// </summary>
        public bool Calcular { get; set; }

        public virtual ICollection<Nomina_PartidasPercepciones> Nomina_PartidasPercepciones { get; set; }
        public virtual Percepciones_ctPercepcion Percepciones_ctPercepcion { get; set; }
        public virtual ICollection<Percepciones_stNominaTrabajadorPercepciones> Percepciones_stNominaTrabajadorPercepciones { get; set; }
        public virtual ICollection<Percepciones_stNominaTrabajadorPercepcionesViaticos> Percepciones_stNominaTrabajadorPercepcionesViaticos { get; set; }
        public virtual ICollection<Percepciones_Proyeccion> Percepciones_Proyeccion { get; set; }
        public virtual ICollection<Percepciones_stPlantillaNominaPercepcionesRetroCategoria> Percepciones_stPlantillaNominaPercepcionesRetroCategoria { get; set; }
        public virtual Nomina_ctPlantillaNomina Nomina_ctPlantillaNomina { get; set; }
    }

    public partial class Percepciones_stPlantillaNominaPercepcionesRetroCategoria
    {
        /// <summary>
        /// Retroactive amount and percentage per category for one template line; unlike the
        /// template's own retroactive fields, these decimals are not nullable.
        /// </summary>
        public short IdPlantillaNominaPercepcionRetroCategoria { get; set; }
        public short IdPlantillaNominaPercepcion { get; set; }
        public short IdCategoria { get; set; }
        public decimal ImporteRetroActivo { get; set; }
        public decimal PorcentajeRetroActivo { get; set; }

        public virtual Percepciones_stPlantillaNominaPercepciones Percepciones_stPlantillaNominaPercepciones { get; set; }
        public virtual Plazas_ctCategoria Plazas_ctCategoria { get; set; }
    }

    public partial class Percepciones_stUtilesEscolares
    {
        public int IdUtiles { get; set; }
        public int Año { get; set; }
        public int IdTrabajador { get; set; }
        /// <summary>
        /// Like the granted-perception row, this one stores the agreement-category movement id
        /// together with FechaMovimiento.
        /// </summary>
        public int IdConvenioLaboralTrabajadorCategoriaMovimiento { get; set; }
        public DateTime FechaMovimiento { get; set; }

        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }

}
