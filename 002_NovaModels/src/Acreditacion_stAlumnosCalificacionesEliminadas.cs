namespace Nova.Models
{
    public partial class Acreditacion_stAlumnosCalificacionesEliminadas
    {
        public int IdAlumnosCalificacionesEliminadas { get; set; }
    }
}
