/*
 * Plain data holder for one project row: number, name, narrative summary, objective element type,
 * tree and parent element ids, and year.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    public class DenominacionProyecto
    {
        public int Numero { get; set; }
        public string Proyecto { get; set; }
        public string ResumenNarrativo { get; set; }
        public string TipoElementoObjetivos { get; set; }
        public int IdProyectoArbol { get; set; }
        public int IdPadreElementoObjetivos { get; set; }
        public short Año { get; set; }
    }
}
