/*
 * An entity that pairs a short IdEstructuraOrganica with its HorasAutorizadas and a Modalidad
 * string, plus a lazily loadable Catalogos_ctEstructuraOrganica reference.
 */
namespace Nova.Models
{
    public class Kardex_EstructuraOrganicaHorasAutorizadas
    {
        public int IdKardexEstructuraOrganicaHorasAutorizadas { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public short HorasAutorizadas { get; set; }
        public string Modalidad { get; set; }
    
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
    }
}
