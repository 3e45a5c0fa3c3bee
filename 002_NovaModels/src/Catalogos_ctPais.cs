/*
 * Maps a country row with a short key, a name, three code strings and a phone prefix string.
 */
namespace Nova.Models
{
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctPais
{

    public short IdPais { get; set; }

    public string Pais { get; set; }

    public string ISOA2 { get; set; }

    public string ISOA3 { get; set; }

    public string N3 { get; set; }

    public string PrefijoTelefono { get; set; }

}

}
