/*
 * Catalog of reprint reasons. Each reason lists the prints recorded with it, and the constructor
 * starts that collection empty so it is never null on a new instance.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Credenciales_MotivoReimpresion
    {
        public Credenciales_MotivoReimpresion()
        {
            this.Credenciales_Impresiones = new HashSet<Credenciales_Impresiones>();
        }

        public short IdCredencialesMotivoReimpresion { get; set; }
        public string MotivoReimpresion { get; set; }
        public virtual ICollection<Credenciales_Impresiones> Credenciales_Impresiones { get; set; }
    }
}
