/*
 * Name lookup record keyed by an int IdEstadoCivil.
 */
namespace Nova.Models
{
    public class ctEstadoCivil
    {
        public int IdEstadoCivil { get; set; }
        public string Nombre { get; set; }
    }
}
