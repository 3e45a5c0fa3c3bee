/*
 * Part of a partial class, and this part holds one short property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Configuracion_ctISR
    {
        public short IdISR { get; set; }
    }
}
