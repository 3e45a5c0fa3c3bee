namespace Nova.Models
{
    using System;
    
    public partial class Almacen_EstructuraOrganicaAlmacen
    {
        public int IdEstructuraOrganicaAlmacen { get; set; }
    }
}
