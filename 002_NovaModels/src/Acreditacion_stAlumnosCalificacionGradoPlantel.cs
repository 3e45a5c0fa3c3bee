namespace Nova.Models
{
    public partial class Acreditacion_stAlumnosCalificacionGradoPlantel
    {
        public int IdAlumnosCalificacionGradoPlantel { get; set; }
    }
}
