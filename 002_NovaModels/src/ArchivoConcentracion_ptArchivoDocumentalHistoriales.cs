namespace Nova.Models
{
    using System;
    
    /// <summary>
    /// Snapshot of an archive record's editable fields at a modification time, keyed to the record
    /// by IdArchivoDocumental. That link is an id only, with no navigation property. A single
    /// Kardex_ctDatosPersonales navigation exists although two kardex ids are stored.
    /// </summary>
    public class ArchivoConcentracion_ptArchivoDocumentalHistoriales
    {
        public int IdArchivoDocumentalHistorial { get; set; }
        public int IdArchivoDocumental { get; set; }
        public System.DateTime FechaModificacion { get; set; }
        public int IdKardexActualizo { get; set; }
        public int Anio { get; set; }
        public string UbicacionTopografica { get; set; }
        public string Observaciones { get; set; }
        public string ClaveExpediente { get; set; }
        public int IdEstatus { get; set; }
        public int IdKardexElaboro { get; set; }
        public Nullable<decimal> Medida { get; set; }
        public string Capacidad { get; set; }
    
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
