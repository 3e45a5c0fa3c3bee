/*
 * Named record keyed by IdDisciplina that also holds an IdActividad value.
 */
namespace Nova.Models
{
    public class ctDisciplina
    {
        public int IdDisciplina { get; set; }
        public int IdActividad { get; set; }
        public string Nombre { get; set; }
    }
}
