/*
 * Maps a labor classification row with a short key and a name, and links it to two kinds of
 * dependent rows. The constructor creates both collections empty. A second partial declaration
 * adds a MetadataType attribute, so validation and display attributes on the named metadata class
 * apply to these properties.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
    public partial class Catalogos_ctClasificacionLaboral
    {

        public Catalogos_ctClasificacionLaboral()
        {

            // Both sets start empty so a new object never exposes a null collection.
            this.GrupoRolAplicacionClasificacionLaboral = new HashSet<GrupoRolAplicacionClasificacionLaboral>();
            this.Plazas_ctCategoria = new HashSet<Plazas_ctCategoria>();

        }


        public short IdClasificacionLaboral { get; set; }

        public string ClasificacionLaboral { get; set; }



        public virtual ICollection<GrupoRolAplicacionClasificacionLaboral> GrupoRolAplicacionClasificacionLaboral { get; set; }

        public virtual ICollection<Plazas_ctCategoria> Plazas_ctCategoria { get; set; }
    }

    [MetadataType(typeof(Catalogos_ctClasificacionLaboralMetaData))]
    public partial class Catalogos_ctClasificacionLaboral
    {

    }
}
