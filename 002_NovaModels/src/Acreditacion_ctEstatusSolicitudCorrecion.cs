namespace Nova.Models
{
    public partial class Acreditacion_ctEstatusSolicitudCorrecion
    {
        public short IdEstatusSolicitudCorrecion { get; set; }
    }
}
