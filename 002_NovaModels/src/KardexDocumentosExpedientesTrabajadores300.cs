/*
 * Wider variant of the expediente document row. Compared with
 * KardexDocumentosExpedienteTrabajador, it adds IdTrabajador, RFC, CURP and the string Ides, and
 * it omits Folio, Clave and FechaDocumento; the header, file and worker fields are otherwise the
 * same. The two classes share no base type, so moving data between them means assigning field by
 * field. Archivo keeps the full file bytes in each instance.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class KardexDocumentosExpedientesTrabajadores300
    {
        public int IdKardexDocumentosExpediente { get; set; }
        public int IdKardex { get; set; }
        public int IdTrabajador { get; set; }
        public short IdKardexTipoDocumento { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaRegistro { get; set; }
        public System.DateTime FechaActualizacion { get; set; }
        public System.DateTime FechaEntrega { get; set; }
        public int IdCicloEscolar { get; set; }
        public int IdConvenioLaboral { get; set; }
        public string CicloEscolar { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string RFC { get; set; }
        public string CURP { get; set; }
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
        public string Sexo { get; set; }
        public int Archivos { get; set; }
        public string Ides { get; set; }
    }
}
