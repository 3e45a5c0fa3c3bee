/*
 * Catalog of template groups, with a short key and its name.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ctPlantillaGrupo
    {
        public short IdPlantillaGrupo { get; set; }
        public string PlantillaGrupo { get; set; }
    }
}
