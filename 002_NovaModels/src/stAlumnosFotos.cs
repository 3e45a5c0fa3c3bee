/*
 * Stores a student's photo bytes and type string with a QR image, keyed by CURP.
 */
namespace Nova.Models
{
    public class stAlumnosFotos
    {
        public string Curp { get; set; }
        public byte[] Foto { get; set; }
        public string TipoImagen { get; set; }
        public byte[] QrCodigo { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
    }
}
