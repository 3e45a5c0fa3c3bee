/*
 * Links a student, by CURP, to one condition id.
 */
namespace Nova.Models
{
    public class stAlumnosPadecimientos
    {
        public string Curp { get; set; }
        public short IdPadecimiento { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
    }
}
