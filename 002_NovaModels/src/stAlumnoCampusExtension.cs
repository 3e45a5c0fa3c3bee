/*
 * Assigns a student, identified by CURP, a campus extension name for one cycle, cycle value and
 * campus, with a ctAlumnos reference.
 */
namespace Nova.Models
{
    public class stAlumnoCampusExtension
    {
        public int IdAlumnoCampusExtension { get; set; }
        public string CURP { get; set; }
        public int IdCicloEscolar { get; set; }
        public int IdValorCiclo { get; set; }
        public int IdCampus { get; set; }
        public string CampusExtension { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
    }
}
