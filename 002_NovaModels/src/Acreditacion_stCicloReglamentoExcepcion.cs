namespace Nova.Models
{
    public partial class Acreditacion_stCicloReglamentoExcepcion
    {
        public int IdCicloReglamentoExcepcion { get; set; }
    }
}
