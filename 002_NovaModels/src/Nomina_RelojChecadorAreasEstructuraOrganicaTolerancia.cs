namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorAreasEstructuraOrganicaTolerancia
    {
        public int IdRelojChecadorAreasEstructuraOrganicaTolerancia { get; set; }
    }
}
