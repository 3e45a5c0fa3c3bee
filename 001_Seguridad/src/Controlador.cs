/*
 * Holds a controller's id and name, and its ControladorAccion entries, which the constructor
 * starts as an empty set.
 */
using System.Collections.Generic;
using System.Web;
using Dapper;

namespace Seguridad
{
	public class Controlador
	{
		public Controlador()
		{
			// The collection starts empty here, so a new instance can take entries without first
			// assigning the set.
			this.ControladorAccion = new HashSet<ControladorAccion>();
		}

		public int IdControlador { get; set; }
		public string Controlador1 { get; set; }

		public virtual ICollection<ControladorAccion> ControladorAccion { get; set; }
	}
}
