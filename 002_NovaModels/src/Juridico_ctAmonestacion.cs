/*
 * Catalog entry for an amonestación type, with its Inciso, Descripcion, Ley, Año and a Vigente
 * flag. The constructor seeds the collection of worker amonestaciones with an empty HashSet, so
 * that collection is not null on a newly built object.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Juridico_ctAmonestacion
    {
        public Juridico_ctAmonestacion()
        {
            this.Juridico_stAmonestacionTrabajador = new HashSet<Juridico_stAmonestacionTrabajador>();
        }
    
        public short IdAmonestacion { get; set; }
        public string Inciso { get; set; }
        public string Descripcion { get; set; }
        public string Ley { get; set; }
        public bool Vigente { get; set; }
        public string Año { get; set; }
    
        public virtual ICollection<Juridico_stAmonestacionTrabajador> Juridico_stAmonestacionTrabajador { get; set; }
    }
}
