/*
 * Named record that can be tied to a campus and owns stEstructuraCampus entries, which start as an
 * empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEstructura
    {
        public ctEstructura()
        {
            this.stEstructuraCampus = new HashSet<stEstructuraCampus>();
        }

        public short IdEstructura { get; set; }
        /// <summary>
        /// Nullable, so a record can exist with no campus key set.
        /// </summary>
        public short? IdCampus { get; set; }
        public string Nombre { get; set; }

        public virtual ICollection<stEstructuraCampus> stEstructuraCampus { get; set; }
    }
}
