namespace Nova.Models
{
    public partial class Acreditacion_stMomentoEvaluacionCalificacionEE
    {
        public int IdMomentoEvaluacionCalificacionEE { get; set; }
    }
}
