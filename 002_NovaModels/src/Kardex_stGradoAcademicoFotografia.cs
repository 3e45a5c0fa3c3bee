/*
 * Stores an uploaded file for one Kardex_GradoAcademico record. It keeps the raw bytes in Archivo
 * along with TipoDocumento and NombreArchivo, and links to both that record and the personal-data
 * row through IdKardexGradoAcademico and IdKardex.
 */
namespace Nova.Models
{
    using System;
    
    public class Kardex_stGradoAcademicoFotografia
    {
        public long IdGradoAcademicoFotografia { get; set; }
        public int IdKardex { get; set; }
        public byte[] Archivo { get; set; }
        public string TipoDocumento { get; set; }
        public string NombreArchivo { get; set; }
        public Nullable<System.DateTime> FechaRegistro { get; set; }
        public int IdKardexGradoAcademico { get; set; }
    
        public virtual Kardex_GradoAcademico Kardex_GradoAcademico { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
