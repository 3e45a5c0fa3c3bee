/*
 * Named calendar event type that points to one ctIconoCalendario through IdIconoCalendario. It
 * owns both event and service calendar entries.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctEventoCalendario
    {
        public ctEventoCalendario()
        {
            // Both sets start empty so entries can be added without a null check.
            this.stEventosCalendarios = new HashSet<stEventosCalendarios>();
            this.stServiciosCalendario = new HashSet<stServiciosCalendario>();
        }

        public short IdEventoCalendario { get; set; }
        public string Nombre { get; set; }
        public short IdIconoCalendario { get; set; }

        public virtual ctIconoCalendario ctIconoCalendario { get; set; }
        public virtual ICollection<stEventosCalendarios> stEventosCalendarios { get; set; }
        public virtual ICollection<stServiciosCalendario> stServiciosCalendario { get; set; }
    }
}
