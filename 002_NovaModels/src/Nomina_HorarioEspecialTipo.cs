/*
 * Catalog entry for a special-schedule type: a short id, its name, and the
 * Nomina_HorariosEspeciales records that use it, which the constructor starts as an empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public class Nomina_HorarioEspecialTipo
    {
        public Nomina_HorarioEspecialTipo()
        {
            this.Nomina_HorariosEspeciales = new HashSet<Nomina_HorariosEspeciales>();
        }
    
        public short IdHorarioEspecialTipo { get; set; }
        public string HorarioEspecialTipo { get; set; }
    
        public virtual ICollection<Nomina_HorariosEspeciales> Nomina_HorariosEspeciales { get; set; }
    }
}
