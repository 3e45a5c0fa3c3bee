/*
 * Named record that owns a set of stDescuentosServicios. The constructor starts that set empty so
 * children can be added without a null check.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctDescuento
    {
        public ctDescuento()
        {
            this.stDescuentosServicios = new HashSet<stDescuentosServicios>();
        }

        public short IdDescuento { get; set; }
        public string Nombre { get; set; }

        public virtual ICollection<stDescuentosServicios> stDescuentosServicios { get; set; }
    }
}
