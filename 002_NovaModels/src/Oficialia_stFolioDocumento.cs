/*
 * Declares a partial entity class with an int key, IdFolioDocumento.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_stFolioDocumento
    {
        public int IdFolioDocumento { get; set; }
    }
}
