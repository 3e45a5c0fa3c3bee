namespace Nova.Models
{
    public partial class Acreditacion_stMomentoEvaluacion
    {
        public short IdMomentoEvaluacion { get; set; }
        public short IdReglamento { get; set; }
        public int IdCursoPeriodoMomento { get; set; }
    
        public virtual Acreditacion_ctEvaluacion Acreditacion_ctEvaluacion { get; set; }
    }
}
