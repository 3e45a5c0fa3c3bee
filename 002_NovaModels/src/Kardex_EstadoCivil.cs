/*
 * A lookup entity that pairs IdEstadoCivil with its EstadoCivil text and holds the
 * Kardex_ctDatosPersonales rows that refer to it.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Kardex_EstadoCivil
    {
        public Kardex_EstadoCivil()
        {
            // The collection starts empty, so related rows can be added without a null check.
            this.Kardex_ctDatosPersonales = new HashSet<Kardex_ctDatosPersonales>();
        }
    
        public int IdEstadoCivil { get; set; }
        public string EstadoCivil { get; set; }
    
        public virtual ICollection<Kardex_ctDatosPersonales> Kardex_ctDatosPersonales { get; set; }
    }
}
