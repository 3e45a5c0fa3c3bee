namespace Nova.Models
{
    public partial class Acreditacion_stPortabilidadSolicitud
    {
        public int IdPortabilidadSolicitud { get; set; }
    }
}
