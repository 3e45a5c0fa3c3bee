namespace Nova.Models
{
    /// <summary>
    /// Horario autorizado de un docente (Docentes.Horarios), con la liga cifrada en url.
    /// </summary>
    public class DocentesHorarios
    {
        public long IdHorario { get; set; }
        public string CicloEscolar { get; set; }
        public string Carrera { get; set; }
        public string Asignatura { get; set; }
        public string Campus { get; set; }
        public string Grupo { get; set; }
        public string Curso { get; set; }
        public string url { get; set; }
    }
}
