/*
 * Entity class for a school-cycle name keyed by a short ID. It groups Portal_CicloEscolar rows in
 * a collection that the constructor starts empty.
 */
using System.Collections.Generic;

namespace Nova.Models
{
    public class Portal_ctCicloEscolar
    {

        public Portal_ctCicloEscolar()
        {
            this.Portal_CicloEscolar = new HashSet<Portal_CicloEscolar>();
        }


        public short IdNombreCicloEscolar { get; set; }

        public string NombreCicloEscolar { get; set; }


        public virtual ICollection<Portal_CicloEscolar> Portal_CicloEscolar { get; set; }
    }
}
