namespace Nova.Models
{
    public partial class Acreditacion_stMomentoEvaluacionCalificacionBd
    {
        public long IdMomentoEvaluacionCalificacion { get; set; }
        public long IdHorarioAlumno { get; set; }
        public short IdMomentoEvaluacion { get; set; }
        public decimal Calificacion { get; set; }
        public bool EsReprobada { get; set; }
        public bool EsNp { get; set; }
        public bool EsDefinitiva { get; set; }
        public bool EsReprobadaSinPago { get; set; }
        public string rptCalificacion { get; set; }
        public string Nombre { get; set; }
    }
}
