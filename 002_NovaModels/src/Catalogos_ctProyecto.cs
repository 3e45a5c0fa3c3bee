/*
 * Part of a partial class, and this part holds one short property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Catalogos_ctProyecto
    {
        public short IdProyecto { get; set; }
    }
}
