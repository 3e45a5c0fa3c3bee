/*
 * Holds one commission row as flat fields with no navigation properties. Only IdeComision is
 * non-nullable; the worker link IdeTrabajador may be null.
 */
using System;

namespace Nova.Models
{
    public class Comisiones_ComisionesSAT
    {
        public int IdeComision { get; set; }
        public int? IdeTrabajador { get; set; }
        public string NombreComisionado { get; set; }
        public string Categoria { get; set; }
        public string Adscripcion { get; set; }
        public string LugarComision { get; set; }
        public string RegionComision { get; set; }
        public string DistritoComision { get; set; }
        public string MunicipioComision { get; set; }
        public string ObjetoComision { get; set; }
        public string SituacionComision { get; set; }
        public DateTime? FechaTramiteComision { get; set; }
        public DateTime? FechaInicioComision { get; set; }
        public DateTime? FechaTerminoComision { get; set; }
        /// <summary>
        /// MontoComision, DiasComision and TotalComision are independent nullable ints.
        /// TotalComision is stored rather than calculated from the other two, and none of them can
        /// hold a fractional part.
        /// </summary>
        public int? MontoComision { get; set; }
        public int? DiasComision { get; set; }
        public int? TotalComision { get; set; }
        public string Cuenta { get; set; }
        public string Programa { get; set; }
        public string Subprograma { get; set; }
        public string Proyecto { get; set; }
        public string Actividad { get; set; }
        public string Clave { get; set; }
        public string Tramite { get; set; }
        /// <summary>
        /// Comprobado and Deducible are free text rather than bools, so any string or null can
        /// appear.
        /// </summary>
        public string Comprobado { get; set; }
        public string Deducible { get; set; }
        public DateTime? FechaEntregaComision { get; set; }
        public string Compromiso { get; set; }
        /// <summary>
        /// MetaCumplida has three states: true, false or null.
        /// </summary>
        public bool? MetaCumplida { get; set; }
        public string ObservacionesMeta { get; set; }
    }
}
