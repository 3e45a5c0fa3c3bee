/*
 * Maps a financial institution group row with a short key and a name, and gathers the institutions
 * in the group and the Nomina_DispersionConfiguracion rows that refer to it.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctInstitucionFinancieraGrupo
{

    public Catalogos_ctInstitucionFinancieraGrupo()
    {

        // Both sets start empty so new groups never expose null collections.
        this.Catalogos_ctInstitucionFinanciera = new HashSet<Catalogos_ctInstitucionFinanciera>();
        this.Nomina_DispersionConfiguracion = new HashSet<Nomina_DispersionConfiguracion>();

    }


    public short IdInstitucionFinancieraGrupo { get; set; }

    public string InstitucionFinancieraGrupo { get; set; }



    public virtual ICollection<Catalogos_ctInstitucionFinanciera> Catalogos_ctInstitucionFinanciera { get; set; }

    public virtual ICollection<Nomina_DispersionConfiguracion> Nomina_DispersionConfiguracion { get; set; }

}

}
