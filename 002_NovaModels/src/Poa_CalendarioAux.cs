/*
 * Describes a monthly calendar value of an indicator and what a view shows with it. Poa_Calendario
 * is an entity row: a value and observations for one month and calendar element of one indicator,
 * linked to its month, element and indicator, and to budget and travel rows. Poa_CalendarioAux
 * wraps one such row with project, indicator and goal text and flags for display.
 * Poa_CalendarioMetadata supplies the validation attributes for Poa_Calendario.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace Nova.Models
{
    public class Poa_CalendarioAux
    {
        /// <summary>
        /// Warning and Error are public fields, not properties, and start as false; MVC model
        /// binding works on properties, so a posted form does not set them.
        /// </summary>
        public bool Warning = false;
        public bool Error = false;
        public string Proyecto { get; set; }
        public string Mes { get; set; }
        public string Año { get; set; }
        public string ResumenNarrativo { get; set; }
        public string Indicador { get; set; }
        public decimal MetaAnual { get; set; }
        public string FrecuenciaMedicionIndicador { get; set; }

        public decimal MetaCorrespondienteMes { get; set; }

        public decimal MetaAcumulada { get; set; }

        public string TipoIndicador { get; set; }

        public Poa_Calendario PoaCalendario { get; set; }

        public string MsgError { get; set; }

        public bool MostrarObservacion { get; set; }
    }

    /// <summary>
    /// MetadataType makes DataAnnotations validation read attributes from Poa_CalendarioMetadata
    /// for properties of the same name, so Valor counts as required though it carries no attribute
    /// here.
    /// </summary>
    [MetadataType(typeof(Poa_CalendarioMetadata))]
    public class Poa_Calendario
    {
        public Poa_Calendario()
        {
            // Both child collections are created up front, so a new row can take Add calls with no
            // null check.
            this.Poa_Presupuesto = new HashSet<Poa_Presupuesto>();
            this.Poa_ViaticosPasajes = new HashSet<Poa_ViaticosPasajes>();
        }

        public int IdCalendario { get; set; }
        /// <summary>
        /// A short, the same type as the key of Poa_CalendarioElemento, so the two can be joined.
        /// </summary>
        public short IdCalendarioElemento { get; set; }
        public int IdIndicadores { get; set; }
        public short IdMes { get; set; }
        public decimal Valor { get; set; }
        public string Observacion { get; set; }
        public string ObservacionAnterior { get; set; }
        public string ObservacionAdministrador { get; set; }
        public bool EsAutorizado { get; set; }
        public bool EsObservado { get; set; }

        public virtual Catalogos_ctMes Catalogos_ctMes { get; set; }
        public virtual Poa_CalendarioElemento Poa_CalendarioElemento { get; set; }
        public virtual Poa_Indicadores Poa_Indicadores { get; set; }
        public virtual ICollection<Poa_Presupuesto> Poa_Presupuesto { get; set; }
        public virtual ICollection<Poa_ViaticosPasajes> Poa_ViaticosPasajes { get; set; }
    }

    public class Poa_CalendarioMetadata
    {
        [Required]
        public decimal Valor { get; set; }
    }
}
