/*
 * Maps a perception group row with a short key and a name, plus the Percepciones_ctPercepcion rows
 * that belong to it. A second partial declaration applies a metadata class through MetadataType.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
    public partial class Catalogos_ctGrupoPercepciones
    {

        public Catalogos_ctGrupoPercepciones()
        {

            // Created empty so a new group can take perceptions at once.
            this.Percepciones_ctPercepcion = new HashSet<Percepciones_ctPercepcion>();

        }


        public short IdGrupoPercepcion { get; set; }

        public string GrupoPercepcion { get; set; }



        public virtual ICollection<Percepciones_ctPercepcion> Percepciones_ctPercepcion { get; set; }
    }

    [MetadataType(typeof(Catalogos_ctGrupoPercepcionesMetaData))]
    public partial class Catalogos_ctGrupoPercepciones
    {

    }
}
