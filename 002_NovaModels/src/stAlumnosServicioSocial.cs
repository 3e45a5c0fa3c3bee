/*
 * Marks a student by CURP alone and carries no other data.
 */
namespace Nova.Models
{
    public class stAlumnosServicioSocial
    {
        public string Curp { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
    }
}
