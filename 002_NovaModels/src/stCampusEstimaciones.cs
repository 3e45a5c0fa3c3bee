/*
 * Holds an estimated student count for one group of a campus, cycle, cycle value and study plan,
 * with a Fuente code and an optional Proyectar flag.
 */
namespace Nova.Models
{
    using System;
    
    public class stCampusEstimaciones
    {
        public short IdCicloEscolar { get; set; }
        public short IdCampus { get; set; }
        public short IdValorCiclo { get; set; }
        public short Grupo { get; set; }
        public int Alumnos { get; set; }
        public short Fuente { get; set; }
        public short IdPlanEstudio { get; set; }
        public Nullable<bool> Proyectar { get; set; }
    }
}
