/*
 * Record whose only member is an int kardex identifier.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwKardex_ctDatosPersonales
    {
        public int IdKardex { get; set; }
    }
}
