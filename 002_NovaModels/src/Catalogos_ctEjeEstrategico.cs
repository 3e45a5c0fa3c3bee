/*
 * Maps one catalog row with a short key, a code and a description, and links it to the
 * Catalogos_ctProgramaticoEstatal rows that use it.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctEjeEstrategico
{

    public Catalogos_ctEjeEstrategico()
    {

        // The set starts empty so adding related rows never hits null.
        this.Catalogos_ctProgramaticoEstatal = new HashSet<Catalogos_ctProgramaticoEstatal>();

    }


    public short IdEjeEstrategico { get; set; }

    public string Codigo { get; set; }

    public string Descripcion { get; set; }



    public virtual ICollection<Catalogos_ctProgramaticoEstatal> Catalogos_ctProgramaticoEstatal { get; set; }

}

}
