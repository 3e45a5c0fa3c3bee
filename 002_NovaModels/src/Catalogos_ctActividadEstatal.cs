/*
 * Maps one catalog row with a short key, a code and a description, and links it to the
 * Catalogos_ctProgramaticoEstatal rows that refer to it.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctActividadEstatal
{

    public Catalogos_ctActividadEstatal()
    {

        // Starting with an empty set lets callers add related rows to a new instance without a
        // null check.
        this.Catalogos_ctProgramaticoEstatal = new HashSet<Catalogos_ctProgramaticoEstatal>();

    }


    public short IdActividadEstatal { get; set; }

    public string Codigo { get; set; }

    public string Descripcion { get; set; }



    public virtual ICollection<Catalogos_ctProgramaticoEstatal> Catalogos_ctProgramaticoEstatal { get; set; }

}

}
