/*
 * Locality row that adds state and municipality ids and names to the Localidades base type it
 * extends.
 */
namespace Nova.Models
{
    using System;
    
    // Localidades.cs devuelve esta vista como IEnumerable<Localidades>
    public partial class vwLocalidades : Localidades
    {
        public short IdEstado { get; set; }
        public int IdLocalidades { get; set; }
        public short IdMpio { get; set; }
        public string Estado { get; set; }
        public string Municipio { get; set; }
    }
}
