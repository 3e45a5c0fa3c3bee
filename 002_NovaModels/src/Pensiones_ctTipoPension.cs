/*
 * Declares a partial entity class with a short key, IdTipoPension.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Pensiones_ctTipoPension
    {
        public short IdTipoPension { get; set; }
    }
}
