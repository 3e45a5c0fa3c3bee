/*
 * Models documents assigned to organizational structures. SieDocumento is the catalog entry, and
 * SieDocumentoFecha is a dated period with an attached file. SieDocumentoEstructura holds one
 * structure's reported file and report date for a period. SieDocumentoFecha checks its date range
 * in ValidaModelo. The two static lookups each open a new bdNovaEntities context and read a single
 * byte column by id.
 */
using FastMember;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    [MetadataType(typeof(SieDocumentoMetaData))]
    public class SieDocumento 
    {        
        public SieDocumento()
        {
            this.SieDocumentoFecha = new HashSet<SieDocumentoFecha>();
        }
    
        public short IdDocumento { get; set; }
        public string Documento { get; set; }
    
        public virtual ICollection<SieDocumentoFecha> SieDocumentoFecha { get; set; }
    }

    /// <summary>
    /// Rows whose FechaReporte is still null are the ones AlertasEventos counts as pending
    /// documents. The reported file name and extension are kept alongside the bytes.
    /// </summary>
    public class SieDocumentoEstructura
    {
        public int IdDocumentoEstructura { get; set; }
        public int IdDocumentoFecha { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public System.DateTime FechaAsignacion { get; set; }
        public byte[] ArchivoReportado { get; set; }
        public Nullable<System.DateTime> FechaReporte { get; set; }
        public string NombreArchivoReportado { get; set; }
        public string ExtensionArchivoReportado { get; set; }

        public virtual SieDocumentoFecha SieDocumentoFecha { get; set; }
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }

    }

    public class SieDocumentoFecha : ValidacionModelos
    {
        public SieDocumentoFecha()
        {
            this.SieDocumentoEstructura = new HashSet<SieDocumentoEstructura>();
        }
    
        public int IdDocumentoFecha { get; set; }
        public short IdDocumento { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
        public byte[] ArchivoAsignado { get; set; }
        public string NombreArchivo { get; set; }
        public string ExtensionArchivo { get; set; }

        public virtual SieDocumento SieDocumento { get; set; }
        public virtual ICollection<SieDocumentoEstructura> SieDocumentoEstructura { get; set; }

        /// <summary>
        /// Equal dates pass, and only an end date before the start date fails. For example, if
        /// FechaTermino is one day before FechaInicio, IsValid is set to false along with the
        /// message. Otherwise parenresult from ValidacionModelos is returned unchanged.
        /// </summary>
        public override ResultadoValidacion ValidaModelo()
        {
            if (FechaTermino < FechaInicio)
            {
                parenresult.IsValid = false;
                parenresult.Mensaje = "La fecha de inicio debe ser menor o igual a la fecha de término";
            }
            return parenresult;
        }
        /// <summary>
        /// Returns null when no row matches. Looks up the period by its IdDocumentoFecha.
        /// </summary>
        public static Byte[] getArchivo(int Id)
        {
            bdNovaEntities db = new bdNovaEntities();
            // Only the file column is fetched. SingleOrDefault throws if two rows share the id,
            // and the result is also null when the row exists but has no file.
            byte[] Archivo = db.SieDocumentoFecha.Where(a => a.IdDocumentoFecha == Id).Select(s => s.ArchivoAsignado).SingleOrDefault();
            return Archivo;
        }
    }

    public class SieDocumentoEstructuras : ValidacionModelos
    {

        /// <summary>
        /// Looks up by IdDocumentoEstructura. It returns null if no assignment has that key.
        /// </summary>
        public static Byte[] getArchivoReportado(int Id)
        {
            bdNovaEntities db = new bdNovaEntities();
            // Only ArchivoReportado is read. The result is null when the assignment has no
            // reported file yet, and SingleOrDefault throws if the id matches more than one row.
            byte[] Archivo = db.SieDocumentoEstructura.Where(a => a.IdDocumentoEstructura == Id).Select(s => s.ArchivoReportado).SingleOrDefault();
            return Archivo;
        }
    }

}
