/*
 * A rule attached to a sub-process by IdSubProceso. It holds a condition and its parameters as
 * text, a nullable completion flag, a validation message and a linked menu entry.
 */
using System;

namespace Nova.Models
{
    public class stSubProcesosReglas
    {
        public short IdSubProcesoRegla { get; set; }
        public short IdSubProceso { get; set; }
        public string Condicion { get; set; }
        public string CondicionParametros { get; set; }
        public Nullable<bool> EsCompletado { get; set; }
        public string Descripcion { get; set; }
        public string MensajeValidacion { get; set; }
        public string LinkMenuAsociado { get; set; }
    }
}
