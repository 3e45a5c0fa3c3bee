/*
 * Input row for GrabarAsistencia: a student-schedule id, a day, and Seleccionado, where only "1"
 * leads to an insert.
 */
namespace Nova.Models
{
    public class HorarioAlumnosSeleccionados
    {
        public long IdHorarioAlumno { get; set; }
        public System.DateTime Fecha { get; set; }
        public string Seleccionado { get; set; }
    }
}
