namespace Nova.Models
{
    public partial class Acreditacion_stExamenRegularizacion
    {
        public int IdExamenRegularizacion { get; set; }
    }
}
