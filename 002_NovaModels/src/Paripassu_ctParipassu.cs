/*
 * Declares a partial entity class with a short key, IdParipassu.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Paripassu_ctParipassu
    {
        public short IdParipassu { get; set; }
    }
}
