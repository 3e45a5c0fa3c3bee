/*
 * Maps a disability catalog row with a short key and a name, plus the Kardex_ctDatosPersonales
 * rows that refer to it.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctDiscapacidades
{

    public Catalogos_ctDiscapacidades()
    {

        this.Kardex_ctDatosPersonales = new HashSet<Kardex_ctDatosPersonales>();

    }


    public short IdDiscapacidad { get; set; }

    public string Discapacidad { get; set; }



    public virtual ICollection<Kardex_ctDatosPersonales> Kardex_ctDatosPersonales { get; set; }

}

}
