/*
 * A plain record linking IdTrabajador and IdKardex to FechaAsignacion and CorreoOficial.
 */
using System;

namespace Nova.Models
{
    public class borrame
    {
        public int IdTrabajador { get; set; }
        public int IdKardex { get; set; }
        public DateTime FechaAsignacion { get; set; }
        public string CorreoOficial { get; set; }
    }
}
