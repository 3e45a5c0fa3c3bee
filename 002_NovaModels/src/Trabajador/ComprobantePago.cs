/*
 * Holds one payroll receipt for a worker: text labels for its period, group, payroll type and
 * report, its UUID, a cancellation flag, the worker's full name, and the receipt itself as raw PDF
 * bytes.
 */
using System;

namespace Nova.Models.Trabajador
{
    public class ComprobantePago
    {
        public long IdNominaTrabajador { get; set; }
        public string QuincenaMes { get; set; }
        public string MesNomina { get; set; }
        public string Periodo { get; set; }
        public string GrupoPagoNomina { get; set; }
        public string TipoNomina { get; set; }
        public string EtiquetaReporte { get; set; }
        public string UUID { get; set; }
        public bool EsCancelado { get; set; }
        public string NombreCompleto { get; set; }
        public string Nomina { get; set; }
        /// <summary>
        /// This is an int, while the matching Año in the payroll row classes is a short, so values
        /// copied between them need a conversion.
        /// </summary>
        public int Año { get; set; }
        public Byte[] PDFFile { get; set; }
    }
}
