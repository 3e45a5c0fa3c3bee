/*
 * A substitution request. It holds the substitute and the optional substituted person's Kardex
 * ids, the organic structure and an optional physical one, the type, an optional parent request
 * and an optional incidence. It also records who registered, checked and attended the request,
 * with the matching flags and dates.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_SuplenciasSolicitudes
    {
        public int IdSuplenciaSolicitud { get; set; }
        public Nullable<short> IdCategoria { get; set; }
        /// <summary>
        /// Three separate category assignments, one each for who attended, who checked and who
        /// registered the request.
        /// </summary>
        public int IdConvenioLaboralTrabajadorCategoriaAtendio { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaCotejo { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRegistro { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public Nullable<short> IdEstructuraOrganicaFisica { get; set; }
        public Nullable<long> IdIncidenciaTrabajador { get; set; }
        public long IdKardexSolicitudEvaluacion { get; set; }
        public int IdKardexSuplente { get; set; }
        public Nullable<int> IdKardexSuplido { get; set; }
        /// <summary>
        /// Nullable id of another request that acts as this one's parent.
        /// </summary>
        public Nullable<int> IdSuplenciaSolicitudPadre { get; set; }
        public int IdTipoSuplencia { get; set; }
        public string CicloEscolar { get; set; }
        public bool EsAtendida { get; set; }
        public bool EsCotejada { get; set; }
        public System.DateTime FechaAtencion { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaRevision { get; set; }
        public System.DateTime FechaSolicitud { get; set; }
        /// <summary>
        /// The only nullable date here, so a request may have no end date.
        /// </summary>
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public string FolioOficio { get; set; }
        public string ObservacionFinal { get; set; }
        public string OficioReferencia { get; set; }
    
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales1 { get; set; }
    }
}
