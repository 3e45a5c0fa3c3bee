/*
 * Declares a partial entity class with an int key, IdCcpDocumento.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_stCcpDocumento
    {
        public int IdCcpDocumento { get; set; }
    }
}
