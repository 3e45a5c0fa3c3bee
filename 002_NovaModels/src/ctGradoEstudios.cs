/*
 * Name lookup record keyed by a short IdGradoEstudios.
 */
namespace Nova.Models
{
    public class ctGradoEstudios
    {
        public short IdGradoEstudios { get; set; }
        public string Nombre { get; set; }
    }
}
