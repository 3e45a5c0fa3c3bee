/*
 * Links one Idtrabajador to a CargoSindicato within a Catalogos_ctEstructuraOrganica, with a
 * navigation property for each. The two catalog ids are short, while Idtrabajador is an int.
 */
namespace Nova.Models
{
    public class ComiteSindicato
    {
        public int IdComiteSindicato { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public short IdCargoSindicato { get; set; }
        public int Idtrabajador { get; set; }
    
        public virtual CargoSindicato CargoSindicato { get; set; }
        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
    }
}
