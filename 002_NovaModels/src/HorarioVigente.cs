namespace Nova.Models
{
    /// <summary>
    /// Una clase (o una jornada del personal) del horario: día y horas, con la asignatura y el grupo
    /// cuando es de bdAries.
    /// </summary>
    public class HorarioVigente
    {
        public long IdHorario { get; set; }
        public long IdHorarioAlumno { get; set; }
        public string Asignatura { get; set; }
        public string Grupo { get; set; }
        public string Campus { get; set; }
        public string CicloEscolar { get; set; }
        public string Docente { get; set; }
        public int IdKardexDocente { get; set; }
        public short IdDia { get; set; }
        public string Dia { get; set; }
        public string HoraInicio { get; set; }
        public string HoraFin { get; set; }
        public string Aula { get; set; }
    }
}
