/*
 * Declares a partial entity class with an int key, IdQuinquenioConfianza.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_stQuinquenioConfianza
    {
        public int IdQuinquenioConfianza { get; set; }
    }
}
