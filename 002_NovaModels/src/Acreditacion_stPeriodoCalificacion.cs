namespace Nova.Models
{
    public partial class Acreditacion_stPeriodoCalificacion
    {
        public long IdPeriodoCalificacion { get; set; }
    
        public virtual stHorarioAlumno stHorarioAlumno { get; set; }
    }
}
