namespace Nova.Models
{
    public partial class Acreditacion_ctTipoCorreccion
    {
        public short IdTipoCorreccion { get; set; }
    }
}
