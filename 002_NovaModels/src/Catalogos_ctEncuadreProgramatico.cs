/*
 * Maps a row with a short key, a project string and a framing string, tied through a non-nullable
 * IdModalidadEstudio to exactly one Catalogos_ctModalidadEstudio.
 */
namespace Nova.Models
{
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctEncuadreProgramatico
{

    public short IdEncuadreProgramatico { get; set; }

    public short IdModalidadEstudio { get; set; }

    public string Proyecto { get; set; }

    public string EncuadreProgramatico { get; set; }



    public virtual Catalogos_ctModalidadEstudio Catalogos_ctModalidadEstudio { get; set; }

}

}
