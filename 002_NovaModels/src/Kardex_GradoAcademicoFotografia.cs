/*
 * Joins an academic degree record (level, profession abbreviation, institution name, AñoTermino)
 * with a stored image file keyed by IdGradoAcademicoFotografia. NumeroCedulaProfesional is a
 * nullable long, so a degree can be held without one. The file content sits in Archivo as raw
 * bytes.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class Kardex_GradoAcademicoFotografia
    {
        public int IdKardexGradoAcademico { get; set; }
        public int IdKardex { get; set; }
        public short IdKardexNivelEstudio { get; set; }
        public string NivelEstudioDescripcion { get; set; }
        public Nullable<long> NumeroCedulaProfesional { get; set; }
        public string AbreviaturaProfesion { get; set; }
        public string NombreInstiitucionEscolar { get; set; }
        public int AñoTermino { get; set; }
        public long IdGradoAcademicoFotografia { get; set; }
        public byte[] Archivo { get; set; }
        public string TipoDocumento { get; set; }
        public string NombreArchivo { get; set; }
        public Nullable<System.DateTime> FechaRegistro { get; set; }
    }
}
