/*
 * Name lookup record keyed by a short IdDocumentoOficial.
 */
namespace Nova.Models
{
    public class ctDocumentoOficial
    {
        public short IdDocumentoOficial { get; set; }
        public string Nombre { get; set; }
    }
}
