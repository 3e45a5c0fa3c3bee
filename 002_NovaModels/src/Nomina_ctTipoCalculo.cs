/*
 * Catalog of calculation types, with a short key and its name.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ctTipoCalculo
    {
        public short IdTipoCalculo { get; set; }
        public string TipoCalculo { get; set; }
    }
}
