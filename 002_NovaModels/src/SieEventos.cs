/*
 * Defines the SieEventos event record, which records who reported it, when and for which
 * structure. It also has nullable fields for delegation, acknowledgment (Entero, FechaEnterado)
 * and attention (Atendio, FechaAtendido). AlertasEventos counts events by which of these dates is
 * still null. This partial class gets its validation metadata from SieEventosValidation.
 * Estructura holds an id, a parent id and a name, all as strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;

namespace Nova.Models
{
    using System;
    
    public partial class SieEventos 
    {
        public short IdEvento { get; set; }
        public short IdEstructuraOrganicaInformo { get; set; }
        public Nullable<short> IdEstructuraOrganicaDelegada { get; set; }
        public string AreaDelegada { get; set; }
        public Nullable<System.DateTime> FechaDelegacion { get; set; }
        public string AreaInformo { get; set; }
        public short IdCategoriaEvento { get; set; }
        public short IdSubcategoriaEvento { get; set; }
        public System.DateTime FechaInforme { get; set; }
        public int IdKardexInformo { get; set; }
        public string Informo { get; set; }
        public string Descripcion { get; set; }
        public string EfectosDerivados { get; set; }
        public Nullable<int> IdKardexEntero { get; set; }
        public string Entero { get; set; }
        public string AreaEntero { get; set; }
        /// <summary>
        /// A null FechaEnterado is what puts an event into the first alert count of AlertasEventos.
        /// </summary>
        public Nullable<System.DateTime> FechaEnterado { get; set; }
        public Nullable<int> IdKardexAtendio { get; set; }
        public string Atendio { get; set; }
        public Nullable<System.DateTime> FechaAtendido { get; set; }
        public Nullable<short> IdEstructuraOrganicaAtendio { get; set; }
        public string AreaAtendio { get; set; }
        public string Solucion { get; set; }
        public string OtrosAspectos { get; set; }

        public virtual SieCategoriaEventos SieCategoriaEventos { get; set; }
        public virtual SieSubcategoriaEvento SieSubcategoriaEvento { get; set; }

    }

    public class Estructura
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string Nombre { get; set; }
    }
}
