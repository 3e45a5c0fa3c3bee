/*
 * Login record that Identidad matches by Nombre, carrying the superuser flag.
 */
using System.Web;

namespace Seguridad
{
	public class Kardex
	{
		public int IdKardex { get; set; }
		public string Nombre { get; set; }
		public bool EsSuperUsuario { get; set; }
		public int IdUsuarioKardex { get; set; }
	}
}
