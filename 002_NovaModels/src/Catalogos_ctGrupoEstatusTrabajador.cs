/*
 * Maps a worker status group with a short key and a name, and gathers the
 * Catalogos_ctEstatusTrabajador rows whose required IdGrupoEstatusTrabajador points to it.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctGrupoEstatusTrabajador
{

    public Catalogos_ctGrupoEstatusTrabajador()
    {

        this.Catalogos_ctEstatusTrabajador = new HashSet<Catalogos_ctEstatusTrabajador>();

    }


    public short IdGrupoEstatusTrabajador { get; set; }

    public string GrupoEstatusTrabajador { get; set; }



    public virtual ICollection<Catalogos_ctEstatusTrabajador> Catalogos_ctEstatusTrabajador { get; set; }

}

}
