/*
 * A catalog of statuses for the records in Poa_Mir. Each status is linked both to its current
 * records and to status history rows.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_MirEstatus
    {
        public Poa_MirEstatus()
        {
            this.Poa_Mir = new HashSet<Poa_Mir>();
            this.Poa_MirHistorialEstatus = new HashSet<Poa_MirHistorialEstatus>();
        }

        public short IdMirEstatus { get; set; }
        public string EstatusMir { get; set; }
        /// <summary>
        /// A flag kept on each status; nothing shown here reads it.
        /// </summary>
        public bool EsAdministrador { get; set; }
        
        public virtual ICollection<Poa_Mir> Poa_Mir { get; set; }
        public virtual ICollection<Poa_MirHistorialEstatus> Poa_MirHistorialEstatus { get; set; }
    }
}
