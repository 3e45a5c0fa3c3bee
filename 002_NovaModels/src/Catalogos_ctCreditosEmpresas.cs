/*
 * Maps a company row with an int key, a short name and a legal name, and lists the
 * Catalogos_ctTipoCredito rows tied to it.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctCreditosEmpresas
{

    public Catalogos_ctCreditosEmpresas()
    {

        // Created empty so a new instance can take related rows at once.
        this.Catalogos_ctTipoCredito = new HashSet<Catalogos_ctTipoCredito>();

    }


    public int IdCreditosEmpresas { get; set; }

    public string Empresa { get; set; }

    public string RazonSocial { get; set; }



    public virtual ICollection<Catalogos_ctTipoCredito> Catalogos_ctTipoCredito { get; set; }

}

}
