/*
 * Stores one certificate issued to a student by CURP. It holds cycle, campus, signer post and
 * name, start and end years as text, certificate and Rodac folios, a literal, total, replacement
 * and cancelled flags, period, registration date and validity period. Every member except the long
 * key may be null.
 */
namespace Nova.Models
{
    using System;
    
    public class stCertificadoAlumno
    {
        public long IdCertificadoAlumno { get; set; }
        public Nullable<int> IdCicloEscolar { get; set; }
        public Nullable<int> IdCampus { get; set; }
        public string PuestoFirma { get; set; }
        public string NombreFirma { get; set; }
        public string AnioInicio { get; set; }
        public string AnioFin { get; set; }
        public string Curp { get; set; }
        public Nullable<long> FolioCertificado { get; set; }
        public string Literal { get; set; }
        public Nullable<long> FolioRodac { get; set; }
        public Nullable<bool> EsCertificadoTotal { get; set; }
        public Nullable<bool> EsReposicion { get; set; }
        public Nullable<int> IdPeriodo { get; set; }
        public Nullable<System.DateTime> FechaRegistro { get; set; }
        public Nullable<bool> EsCancelado { get; set; }
        /// <summary>
        /// EsSNB is a nullable int, not a bool like the other Es flags.
        /// </summary>
        public Nullable<int> EsSNB { get; set; }
        public string PeriodoVigencia { get; set; }
    }
}
