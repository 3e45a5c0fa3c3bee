/*
 * Flat shape for one worker's expediente document. It merges the expediente header (type,
 * registering assignment, update and delivery dates, school cycle, Folio, Clave, document date,
 * keyed by the int IdKardexDocumentosExpediente) with the stored file (its own long
 * IdKardexDocumentosExpedienteTrabajador, the bytes in Archivo, TipoDocumento, NombreArchivo and a
 * nullable FechaRegistro). It also carries the EsCotejado flag and worker context such as name
 * parts, Sexo, UbicacionFisica and labour-relation text. Archivos is an int field, separate from
 * the Archivo byte array, and the whole file content travels inside each instance.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class KardexDocumentosExpedienteTrabajador
    {
        public int IdKardexDocumentosExpediente { get; set; }
        public int IdKardex { get; set; }
        public short IdKardexTipoDocumento { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRegistro { get; set; }
        public System.DateTime FechaActualizacion { get; set; }
        public System.DateTime FechaEntrega { get; set; }
        public int IdCicloEscolar { get; set; }
        public string CicloEscolar { get; set; }
        public string Folio { get; set; }
        public string Clave { get; set; }
        public System.DateTime FechaDocumento { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string DocumentoExpediente { get; set; }
        public long IdKardexDocumentosExpedienteTrabajador { get; set; }
        public byte[] Archivo { get; set; }
        public string TipoDocumento { get; set; }
        public string NombreArchivo { get; set; }
        public Nullable<System.DateTime> FechaRegistro { get; set; }
        public bool EsCotejado { get; set; }
        public string UbicacionFisica { get; set; }
        public string RelacionLaboral { get; set; }
        public string RelacionConvenioLaboral { get; set; }
        public int Archivos { get; set; }
        public int IdConvenioLaboral { get; set; }
        public string Sexo { get; set; }
    }
}
