/*
 * Named record with a NombreCampo string and a nullable Requerido flag that may be left unset.
 */
namespace Nova.Models
{
    public class ctEntregaDoctos
    {
        public short IdEntregaDoctos { get; set; }
        public string Nombre { get; set; }
        public string NombreCampo { get; set; }
        public bool? Requerido { get; set; }
    }
}
