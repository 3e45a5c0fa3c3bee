/*
 * Part of a partial class; here it declares one int property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable
    {
        public int IdEstructuraOrganicaSeccionResponsable { get; set; }
    }
}
