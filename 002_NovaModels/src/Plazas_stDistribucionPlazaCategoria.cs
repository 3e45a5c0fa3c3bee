/*
 * Links a short IdCategoria to a short IdEstructuraOrganica, with an EsVigente flag and a virtual
 * navigation to the category.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Plazas_stDistribucionPlazaCategoria
    {
        public int IdDistribucionPlazaCategoria { get; set; }
        public short IdCategoria { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public bool EsVigente { get; set; }
    
        public virtual Plazas_ctCategoria Plazas_ctCategoria { get; set; }
    }
}
