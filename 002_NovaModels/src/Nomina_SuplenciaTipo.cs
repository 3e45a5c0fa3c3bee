/*
 * Catalog of substitution types, with an integer key and its name.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_SuplenciaTipo
    {
        public int IdTipoSuplencia { get; set; }
        public string TipoSuplencia { get; set; }
    }
}
