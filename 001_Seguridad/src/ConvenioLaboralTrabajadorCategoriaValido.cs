/*
 * Plain data pairing IdKardex with IdConvenioLaboralTrabajadorCategoria and an optional
 * FechaTerminoUltimoConvenio date.
 */
using System;
using System.Web;

namespace Seguridad
{
	public class ConvenioLaboralTrabajadorCategoriaValido
	{
		public int IdKardex { get; set; }
		public int IdConvenioLaboralTrabajadorCategoria { get; set; }
		public DateTime? FechaTerminoUltimoConvenio { get; set; }
	}
}
