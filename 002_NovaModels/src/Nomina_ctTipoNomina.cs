/*
 * Catalog of payroll types, with a short key and its name.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ctTipoNomina
    {
        public short IdTipoNomina { get; set; }
        public string TipoNomina { get; set; }
    }
}
