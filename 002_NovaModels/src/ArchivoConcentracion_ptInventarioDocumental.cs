/*
 * Part of a partial class, and this part holds one int property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class ArchivoConcentracion_ptInventarioDocumental
    {
        public int IdInventarioDocumental { get; set; }
    }
}
