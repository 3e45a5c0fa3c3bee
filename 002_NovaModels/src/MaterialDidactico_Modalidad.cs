/*
 * Catalogue of modalidades, each a short id with a name, holding the asignaturas that belong to
 * it. The collection starts empty.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class MaterialDidactico_Modalidad
    {
        public MaterialDidactico_Modalidad()
        {
            this.MaterialDidactico_Asignaturas = new HashSet<MaterialDidactico_Asignaturas>();
        }
    
        public short IdModalidad { get; set; }
        public string Modalidad { get; set; }
    
        public virtual ICollection<MaterialDidactico_Asignaturas> MaterialDidactico_Asignaturas { get; set; }
    }
}
