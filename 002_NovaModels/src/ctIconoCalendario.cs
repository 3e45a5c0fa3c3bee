/*
 * Named icon that holds raw image bytes and a color string. It owns the ctEventoCalendario records
 * that point to it, and that set starts empty.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctIconoCalendario
    {
        public ctIconoCalendario()
        {
            this.ctEventoCalendario = new HashSet<ctEventoCalendario>();
        }

        public short IdIconoCalendario { get; set; }
        public string Nombre { get; set; }
        public byte[] Imagen { get; set; }
        public string Color { get; set; }

        public virtual ICollection<ctEventoCalendario> ctEventoCalendario { get; set; }
    }
}
