/*
 * Links an agreement category id to a worker, with a cancel flag, a required agreement end date, a
 * status group and labour relation text.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwIdConvenioLaboralTrabajadorCategoria
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public int IdTrabajador { get; set; }
        public bool EsCancelado { get; set; }
        public System.DateTime FechaTerminoConvenio { get; set; }
        public string GrupoEstatusTrabajador { get; set; }
        public string RelacionLaboral { get; set; }
    }
}
