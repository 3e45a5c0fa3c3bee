/*
 * Name lookup record keyed by an int IdGrupoEtnico.
 */
namespace Nova.Models
{
    public class ctGrupoEtnico
    {
        public int IdGrupoEtnico { get; set; }
        public string Nombre { get; set; }
    }
}
