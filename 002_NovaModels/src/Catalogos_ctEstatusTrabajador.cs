/*
 * Maps a worker status row with a short key and a name. Each status belongs to one
 * Catalogos_ctGrupoEstatusTrabajador through a required key and has its own collection of
 * Kardex_stEstatusTrabajador rows. A second partial declaration applies a metadata class through
 * MetadataType.
 */
namespace Nova.Models
{
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Collections.Generic;
	
    public partial class Catalogos_ctEstatusTrabajador
    {

        public Catalogos_ctEstatusTrabajador()
        {

            this.Kardex_stEstatusTrabajador = new HashSet<Kardex_stEstatusTrabajador>();

        }


        public short IdEstatusTrabajador { get; set; }

        public string EstatusTrabajador { get; set; }

        /// <summary>
        /// Not nullable, so every status must name a group; the group's own collection holds the
        /// other side of the link.
        /// </summary>
        public short IdGrupoEstatusTrabajador { get; set; }



        public virtual Catalogos_ctGrupoEstatusTrabajador Catalogos_ctGrupoEstatusTrabajador { get; set; }

        public virtual ICollection<Kardex_stEstatusTrabajador> Kardex_stEstatusTrabajador { get; set; }

    }

    [MetadataType(typeof(Catalogos_ctEstatusTrabajadorMetaData))]
    public partial class Catalogos_ctEstatusTrabajador
    {

    }
}
