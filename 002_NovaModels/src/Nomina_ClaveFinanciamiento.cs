/*
 * Holds only the short key of a funding key record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_ClaveFinanciamiento
    {
        public short IdClaveFinanciamiento { get; set; }
    }
}
