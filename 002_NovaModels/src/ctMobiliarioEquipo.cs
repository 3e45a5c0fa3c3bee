/*
 * Named item with an optional int Equipo value. It owns stMobiliarioEquipoCampus entries, which
 * start empty so no null check is needed.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctMobiliarioEquipo
    {
        public ctMobiliarioEquipo()
        {
            this.stMobiliarioEquipoCampus = new HashSet<stMobiliarioEquipoCampus>();
        }

        public int IdMobiliarioEquipo { get; set; }
        public string Nombre { get; set; }
        public int? Equipo { get; set; }

        public virtual ICollection<stMobiliarioEquipoCampus> stMobiliarioEquipoCampus { get; set; }
    }
}
