namespace Nova.Models
{
    public partial class Acreditacion_stAlumnosCalificacionFinal
    {
        public long IdAlumnoCalificacionFinal { get; set; }
        public string Curp { get; set; }
        public int IdPlanEstudioAsignatura { get; set; }
        public string Matricula { get; set; }
        public short IdCicloEscolar { get; set; }
    }
}
