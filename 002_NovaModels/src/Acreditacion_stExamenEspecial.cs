namespace Nova.Models
{
    public partial class Acreditacion_stExamenEspecial
    {
        public int IdExamenEspecial { get; set; }
    }
}
