/*
 * Maps a row of three decimal values; the class declares no key and no navigation properties.
 */
namespace Nova.Models
{
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctCesantiaYVejez
{

    public decimal LimiteInferior { get; set; }

    public decimal LimiteSuperior { get; set; }

    public decimal Porcentaje { get; set; }

}

}
