namespace Nova.Models
{
    public partial class Acreditacion_stAlumnosCalificacionFinalModulos
    {
        public int IdAlumnosCalificacionFinalModulos { get; set; }
    }
}
