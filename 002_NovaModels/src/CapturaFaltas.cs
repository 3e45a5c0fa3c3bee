/*
 * Plain carrier of one worker's identifiers, name parts, category, organizational placement,
 * physical location, commission flag (an int) and status. It holds no logic and no navigation
 * properties.
 */
using Nova.Libraries;
using System.Web;
using System.Web.Mvc;

namespace Nova.Models
{
    public class CapturaFaltas
    {
        public int IdTrabajador { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdConvenioLaboralTrabajador { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Categoria { get; set; }
        public string EstructuraOrganica { get; set; }
        public string UbicacionFisica { get; set; }
        public int EsComisionado { get; set; }
        public string EstatusTrabajador { get; set; }
      
    }
}
