namespace Nova.Models
{
    /// <summary>
    /// Renglón del kárdex y de la boleta: calificación de una asignatura en un periodo.
    /// </summary>
    public class KardexAlumno
    {
        public string Curp { get; set; }
        public string Matricula { get; set; }
        public string Alumno { get; set; }
        public string Campus { get; set; }
        public string Grupo { get; set; }
        public short IdCicloEscolar { get; set; }
        public string CicloEscolar { get; set; }
        public short Semestre { get; set; }
        public string ClaveAsignatura { get; set; }
        public string Asignatura { get; set; }
        public string Periodo { get; set; }
        public decimal Calificacion { get; set; }
        public bool Reprobada { get; set; }
    }
}
