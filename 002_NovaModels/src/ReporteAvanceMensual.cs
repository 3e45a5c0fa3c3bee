/*
 * A row of a monthly progress report: the project and its summary, programmed and achieved values
 * with their progress, an observation, the owning kardex and user, the organic structure and the
 * element type.
 */
using System.Web;

namespace Nova.Models
{
    public class ReporteAvanceMensual
    {
        public int NumeroProyecto { get; set; }
        public string ResumenNarrativo { get; set; }
        public decimal Programado { get; set; }

        public decimal Realizado { get; set; }

        public string Observacion { get; set; }

        public int IdKardex { get; set; }

        public string EstructuraOrganica { get; set; }

        public string NombreUsuario { get; set; }

        /// <summary>
        /// An int, not a bool like the EsAutorizado flags on the entity rows, so whatever fills it
        /// supplies a number.
        /// </summary>
        public int EsAutorizado { get; set; }

        public string TipoElementoObjetivos { get; set; }
        public decimal Avance { get; set; }
    }
}
