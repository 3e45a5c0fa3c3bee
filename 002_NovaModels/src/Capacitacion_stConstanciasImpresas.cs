/*
 * Records one printing of a participant's certificate: the print time, observations and the
 * IdKardexResponsable person. It navigates to the certificate and twice to
 * Kardex_ctDatosPersonales.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    [MetadataType(typeof(Capacitacion_stConstanciasImpresasMetaData))]
    public partial class Capacitacion_stConstanciasImpresas
    {
        public int IdConstanciasImpresas { get; set; }
        public int IdConstanciaParticipante { get; set; }
        public System.DateTime FechaImpresionConstancia { get; set; }
        public string Observaciones { get; set; }
        public int IdKardexResponsable { get; set; }

        public virtual Capacitacion_stConstanciasParticipantes Capacitacion_stConstanciasParticipantes { get; set; }
        /// <summary>
        /// These are two navigations of the same type, and the code shown ties neither of them to
        /// IdKardexResponsable.
        /// </summary>
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales1 { get; set; }
    }
}
