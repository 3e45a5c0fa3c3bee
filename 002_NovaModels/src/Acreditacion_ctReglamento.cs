namespace Nova.Models
{
    public partial class Acreditacion_ctReglamento
    {
        public short IdReglamento { get; set; }
    }
}
