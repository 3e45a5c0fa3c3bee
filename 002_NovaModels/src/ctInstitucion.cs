/*
 * Named institution record with a cveInstitucion code string, a type key and a Cuenta string.
 */
namespace Nova.Models
{
    public class ctInstitucion
    {
        public short IdInstitucion { get; set; }
        public string cveInstitucion { get; set; }
        public string Nombre { get; set; }
        public short IdTipoInstitucion { get; set; }
        public string Cuenta { get; set; }
    }
}
