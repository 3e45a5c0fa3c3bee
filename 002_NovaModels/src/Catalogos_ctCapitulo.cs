/*
 * Maps one catalog row with a short key, a code and a description, plus the
 * Catalogos_ctPresupuestal rows that refer to it.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctCapitulo
{

    public Catalogos_ctCapitulo()
    {

        // The empty set means a new instance can take related rows before it is ever saved.
        this.Catalogos_ctPresupuestal = new HashSet<Catalogos_ctPresupuestal>();

    }


    public short IdCapitulo { get; set; }

    public string Codigo { get; set; }

    public string Descripcion { get; set; }



    public virtual ICollection<Catalogos_ctPresupuestal> Catalogos_ctPresupuestal { get; set; }

}

}
