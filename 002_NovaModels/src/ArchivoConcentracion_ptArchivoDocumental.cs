/*
 * Documentary archive record that ties an expedient key and its contents to a section-responsible
 * entry, a status and optionally a box. It records who created, last updated and elaborated it,
 * its dates, its validation state and its location. Nullable fields may be absent, while required
 * ones such as IdEstatus and the three kardex ids always hold a value. The constructor starts the
 * inventory collection empty.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class ArchivoConcentracion_ptArchivoDocumental
    {
        public ArchivoConcentracion_ptArchivoDocumental()
        {
            this.ArchivoConcentracion_ptInventarioDocumental = new HashSet<ArchivoConcentracion_ptInventarioDocumental>();
        }
    
        public int IdArchivoDocumental { get; set; }
        public int IdEstructuraOrganicaSeccionResponsable { get; set; }
        public string ClaveExpediente { get; set; }
        public string Contenido { get; set; }
        /// <summary>
        /// Nullable, so a record may exist without a box, and the ArchivoConcentracion_ctCajas
        /// navigation is then unset.
        /// </summary>
        public Nullable<int> IdCaja { get; set; }
        public int IdKardexCreador { get; set; }
        public System.DateTime FechaElaboracion { get; set; }
        public System.DateTime FechaUltimaModificacion { get; set; }
        /// <summary>
        /// Kept separately from the Validado flag, and it may be null.
        /// </summary>
        public Nullable<System.DateTime> FechaValidacion { get; set; }
        public int IdKardexActualizo { get; set; }
        public int Anio { get; set; }
        public int IdEstatus { get; set; }
        public string UbicacionTopografica { get; set; }
        public string Observaciones { get; set; }
        public bool Validado { get; set; }
        public int IdKardexElaboro { get; set; }
        public Nullable<decimal> Medida { get; set; }
        public string Capacidad { get; set; }
        public Nullable<int> NumeroProgresivo { get; set; }
    
        public virtual ArchivoConcentracion_ctCajas ArchivoConcentracion_ctCajas { get; set; }
        public virtual ArchivoConcentracion_ctEstatus ArchivoConcentracion_ctEstatus { get; set; }
        public virtual ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable { get; set; }
        /// <summary>
        /// Three navigations point to Kardex_ctDatosPersonales, one per person reference. Nothing
        /// in this class says which navigation matches which of IdKardexCreador, IdKardexActualizo
        /// and IdKardexElaboro.
        /// </summary>
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales1 { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales2 { get; set; }
        public virtual ICollection<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }
    }
}
