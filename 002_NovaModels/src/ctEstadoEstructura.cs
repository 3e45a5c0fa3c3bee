/*
 * Named record that owns stEstructuraCampus entries. The constructor starts that set empty so
 * entries can be added without a null check.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEstadoEstructura
    {
        public ctEstadoEstructura()
        {
            this.stEstructuraCampus = new HashSet<stEstructuraCampus>();
        }

        public short IdEstadoEstructura { get; set; }
        public string Nombre { get; set; }

        public virtual ICollection<stEstructuraCampus> stEstructuraCampus { get; set; }
    }
}
