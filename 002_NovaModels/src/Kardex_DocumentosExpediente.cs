/*
 * A record tying an IdKardex to a Kardex_TipoDocumento and a
 * Convenios_stConvenioLaboralTrabajadorCategoria row, with dates and text fields. The virtual
 * references let Entity Framework load those related rows lazily.
 */
namespace Nova.Models
{
    using System;
    
    public class Kardex_DocumentosExpediente
    {
        public int IdKardexDocumentosExpediente { get; set; }
        public int IdKardex { get; set; }
        public short IdKardexTipoDocumento { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRegistro { get; set; }
        /// <summary>
        /// FechaActualizacion is not nullable, so it holds DateTime.MinValue until it is set.
        /// FechaEntrega and FechaDocumento may stay null.
        /// </summary>
        public System.DateTime FechaActualizacion { get; set; }
        public Nullable<System.DateTime> FechaEntrega { get; set; }
        public string CicloEscolar { get; set; }
        public string Folio { get; set; }
        public string Clave { get; set; }
        public Nullable<System.DateTime> FechaDocumento { get; set; }
    
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Kardex_TipoDocumento Kardex_TipoDocumento { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
