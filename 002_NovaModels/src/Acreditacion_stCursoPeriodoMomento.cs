namespace Nova.Models
{
    public partial class Acreditacion_stCursoPeriodoMomento
    {
        public int IdCursoPeriodoMomento { get; set; }
    }
}
