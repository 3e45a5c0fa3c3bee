/*
 * Maps an agreement type row with an int key and a name, and gathers the
 * Catalogos_ctConvenioLaboral rows whose nullable IdConvenioLaboralTipo points to it.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctConvenioLaboralTipo
{

    public Catalogos_ctConvenioLaboralTipo()
    {

        this.Catalogos_ctConvenioLaboral = new HashSet<Catalogos_ctConvenioLaboral>();

    }


    public int IdConvenioLaboralTipo { get; set; }

    public string ConvenioLaboralTipo { get; set; }



    public virtual ICollection<Catalogos_ctConvenioLaboral> Catalogos_ctConvenioLaboral { get; set; }

}

}
