/*
 * Entity class for an inciso that groups Portal_FraccionDocumento rows. The constructor starts
 * that collection empty so fractions can be added immediately.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Portal_IncisoFraccionDocumento
    {

        public Portal_IncisoFraccionDocumento()
        {
            this.Portal_FraccionDocumento = new HashSet<Portal_FraccionDocumento>();
        }


        public int IdIncisoFraccionDocumento { get; set; }

        public string NombreIncisoDocumento { get; set; }


        public virtual ICollection<Portal_FraccionDocumento> Portal_FraccionDocumento { get; set; }
    }
}
