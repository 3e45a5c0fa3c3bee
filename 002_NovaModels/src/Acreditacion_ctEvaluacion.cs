namespace Nova.Models
{
    public partial class Acreditacion_ctEvaluacion
    {
        public short IdEvaluacion { get; set; }
        public string Nombre { get; set; }
    }
}
