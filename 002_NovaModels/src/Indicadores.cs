/*
 * Describes a performance indicator: its text definition, baseline and annual goal, category ids
 * and links to its schedule and quarterly observation records. The constructor gives each of the
 * three collections an empty set. Poa_IndicadoresMetaData is attached through MetadataType, so six
 * properties are validated as required without attributes on the entity itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    [MetadataType(typeof(Poa_IndicadoresMetaData))]
    public class Poa_Indicadores
    {
        /// <summary>
        /// Starting the collections as empty HashSets means code can enumerate or add calendar and
        /// observation rows on a new indicator without a null check.
        /// </summary>
        public Poa_Indicadores()
        {
            this.Poa_Calendario = new HashSet<Poa_Calendario>();
            this.Poa_CalendarioObservacionTrimestral = new HashSet<Poa_CalendarioObservacionTrimestral>();
            this.Poa_CalendarioObservacionTrimestralEstatal = new HashSet<Poa_CalendarioObservacionTrimestralEstatal>();
        }

        public int IdIndicadores { get; set; }
        public bool AlimentaComponente { get; set; }
        public bool EsPdi { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdDimensionIndicador { get; set; }
        public short IdFrecuenciaMedicionIndicador { get; set; }
        public int IdMir { get; set; }
        public short IdSentidoIndicador { get; set; }
        public short IdTipoIndicador { get; set; }
        /// <summary>
        /// Baseline and annual goal each keep a decimal value next to integer numerator and
        /// denominator fields; this class stores all three and does not compute one from the
        /// others.
        /// </summary>
        public decimal LineaBase { get; set; }
        public int LineaBaseDenominador { get; set; }
        public int LineaBaseNumerador { get; set; }
        public decimal MetaAnual { get; set; }
        public int MetaAnualDenominador { get; set; }
        public int MetaAnualNumerador { get; set; }
        public string Denominador { get; set; }
        public string FuentesMediosVerificacion { get; set; }
        public string Numerador { get; set; }
        public string Supuestos { get; set; }
        public string UnidadMedidaIndicador { get; set; }
        public string Indicador { get; set; }
        /// <summary>
        /// Nullable, so an indicator can exist with no closed-budget state and no parent component
        /// indicator.
        /// </summary>
        public Nullable<bool> PresupuestoCerrado { get; set; }
        public Nullable<int> IdIndicadorComponente { get; set; }

        public virtual ICollection<Poa_Calendario> Poa_Calendario { get; set; }
        public virtual ICollection<Poa_CalendarioObservacionTrimestral> Poa_CalendarioObservacionTrimestral { get; set; }
        public virtual ICollection<Poa_CalendarioObservacionTrimestralEstatal> Poa_CalendarioObservacionTrimestralEstatal { get; set; }
        public virtual Poa_DimensionIndicador Poa_DimensionIndicador { get; set; }
        public virtual Poa_FrecuenciaMedicionIndicador Poa_FrecuenciaMedicionIndicador { get; set; }
        public virtual Poa_Mir Poa_Mir { get; set; }
        public virtual Poa_SentidoIndicador Poa_SentidoIndicador { get; set; }
        public virtual Poa_TipoIndicador Poa_TipoIndicador { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }

    public class Poa_IndicadoresMetaData
    {
        /// <summary>
        /// Property types here are object because MetadataType matches only by name; the entity's
        /// own property types are the ones that apply.
        /// </summary>
        [Required]
        public object Indicador { get; set; }
        [Required]
        public object Numerador { get; set; }
        [Required]
        public object Denominador { get; set; }
        [Required]
        public object Supuestos { get; set; }
        [Required]
        public object FuentesMediosVerificacion { get; set; }
        [Required]
        public object IdConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
