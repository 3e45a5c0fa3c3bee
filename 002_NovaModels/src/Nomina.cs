/*
 * Simple id and text pairs for payroll lists: ISR groups, fortnight of month and payroll
 * templates.
 */
using System.Web;

namespace Nova.Models
{
    public class IsrGrupoString
    {
        public short IdIsrGrupo { get; set; }
        public string IsrGrupo { get; set; }
    }
    public class QuincenaMesString
    {
        public short IdQuincenaMes { get; set; }
        public string QuincenaMes { get; set; }
    }
    public class PlantillaNomina
    {
        public short IdPlantillaNomina { get; set; }
        public string Plantilla { get; set; }
    }
}
