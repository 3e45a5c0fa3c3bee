namespace Nova.Models
{
    public partial class Acreditacion_ctMomento
    {
        public short IdMomento { get; set; }
    }
}
