namespace Nova.Models
{
    public partial class Acreditacion_stSolicitudCorrecionCalificacion
    {
        public int IdSolicitudCorrecionCalificacion { get; set; }
    }
}
