/*
 * A sub-process step within a process, placed by Orden, with an optional parent step and
 * completion flag.
 */
using System;

namespace Nova.Models
{
    public class stSubProcesos
    {
        public short IdSubProceso { get; set; }
        public short IdProcesos { get; set; }
        public short Orden { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public string ImagenUrl { get; set; }
        /// <summary>
        /// Null when the step has no parent sub-process.
        /// </summary>
        public short? IdSubProcesoPadre { get; set; }
        public Nullable<bool> EsCompletado { get; set; }
    }
}
