/*
 * Declares a partial entity class with a short key, IdPercepcionPeriodo.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Percepciones_ctPercepcionPeriodo
    {
        public short IdPercepcionPeriodo { get; set; }
    }
}
