/*
 * Result of Identidad.PermisosSatelites: every field is a string, so ids arrive as decimal text
 * and flags as "True" or "False".
 */
using System.Web;
using System.Dynamic;

using Dapper;

namespace Seguridad
{
	public class UsuarioSatelite
	{
		public string IdUsuario { get; set; }
		public string IdModalidadEstudio { get; set; }
		public string EsSuperUsuario { get; set; }
		public string IdCampus { get; set; }
		public string Administrador { get; set; }
		public string Nombre { get; set; }
		public string IdRole { get; set; }
	}
}
