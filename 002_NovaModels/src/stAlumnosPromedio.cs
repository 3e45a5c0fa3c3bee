/*
 * Stores a student's decimal average for one cycle and cycle value, keyed by CURP and matricula,
 * with related-entity references.
 */
namespace Nova.Models
{
    public class stAlumnosPromedio
    {
        public string Curp { get; set; }
        public string Matricula { get; set; }
        public short IdCicloEscolar { get; set; }
        public short IdValorCiclo { get; set; }
        public decimal Promedio { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
        public virtual ctCicloescolar ctCicloescolar { get; set; }
        public virtual ctValorCiclo ctValorCiclo { get; set; }
    }
}
