/*
 * One stored expediente file: the bytes in Archivo with TipoDocumento and NombreArchivo, keyed by
 * a long id and linked to both the kardex and the expediente header.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class Kardex_DocumentosExpedienteTrabajador
    {
        public long IdKardexDocumentosExpedienteTrabajador { get; set; }
        public int IdKardex { get; set; }
        public byte[] Archivo { get; set; }
        public string TipoDocumento { get; set; }
        public string NombreArchivo { get; set; }
        public Nullable<System.DateTime> FechaRegistro { get; set; }
        public int IdKardexDocumentosExpediente { get; set; }
    }
}
