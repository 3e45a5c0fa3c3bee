namespace Nova.Models
{
    public partial class Acreditacion_ctPeriodo
    {
        public short IdPeriodo { get; set; }
    }
}
