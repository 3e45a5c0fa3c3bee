/*
 * Named record that owns stEstructuraCampus entries. The set starts empty so entries can be added
 * without a null check.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctMaterialEstructura
    {
        public ctMaterialEstructura()
        {
            this.stEstructuraCampus = new HashSet<stEstructuraCampus>();
        }

        public short IdMaterialEstructura { get; set; }
        public string Nombre { get; set; }

        public virtual ICollection<stEstructuraCampus> stEstructuraCampus { get; set; }
    }
}
