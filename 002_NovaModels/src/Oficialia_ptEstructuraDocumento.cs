/*
 * Declares a partial entity class with an int key, IdEstructuraDocumento.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_ptEstructuraDocumento
    {
        public int IdEstructuraDocumento { get; set; }
    }
}
