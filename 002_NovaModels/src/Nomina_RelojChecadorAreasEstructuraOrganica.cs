/*
 * Holds only the integer key linking time clock areas to organic structures.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorAreasEstructuraOrganica
    {
        public int IdRelojChecadorAreasEstructuraOrganica { get; set; }
    }
}
