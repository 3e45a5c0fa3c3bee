/*
 * Log entry entity keyed by a long rather than an int.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Sistema_Bitacora
    {
        public long IdBitacora { get; set; }
    }
}
