/*
 * Flat row for a didactic material request, with the requester and centre, justification texts,
 * requested title, requested versus authorized quantities and costs.
 */
using System;

namespace Nova.Models
{
    public class vwAulasDidacticas
    {
        public int IdSolicitud { get; set; }
        public System.DateTime FechaSolicitud { get; set; }
        /// <summary>
        /// FechaAtencion may be null, while FechaSolicitud always holds a date.
        /// </summary>
        public Nullable<System.DateTime> FechaAtencion { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Modalidad { get; set; }
        public string CentroEducativo { get; set; }
        public string Porque { get; set; }
        public string Como { get; set; }
        public string Resultados { get; set; }
        public string VistoBueno { get; set; }

        public short IdModalidad { get; set; }
        public int IdAsignaturaTitulo { get; set; }
        public int CantidadSolicitada { get; set; }
        public int CantidadAutorizada { get; set; }
        /// <summary>
        /// EsAutorizada is text rather than bool, so checks must compare strings instead of testing
        /// a flag.
        /// </summary>
        public string EsAutorizada { get; set; }
        public string Titulo { get; set; }
        public string Asignatura { get; set; }
        public string TipoMaterial { get; set; }
        public int IdConvocatoria { get; set; }
        public int IdTrabajador { get; set; }
        public string Convocatoria { get; set; }
        /// <summary>
        /// Both costs are nullable decimals, and arithmetic on them yields null when either operand
        /// is null.
        /// </summary>
        public Nullable<decimal> CostoUnitario { get; set; }
        public Nullable<decimal> CostoEntregado { get; set; }
        public string Region { get; set; }
    }
}
