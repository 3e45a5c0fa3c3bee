/*
 * Holds one row of graduate title data. It covers identity and CURP, institution and career codes,
 * birth and exam data, title book and folio data, issue and registration dates, secondary and
 * high-school history, certification, average, and procedure numbers and statuses. Nearly every
 * member is a string or a nullable double, ids and dates included, so no format or range is
 * enforced here.
 */
namespace Nova.Models
{
    using System;
    
    public class stAlumnosTitulados
    {
        public Nullable<double> NP { get; set; }
        public string Curp { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Nombre { get; set; }
        public string IdEstado { get; set; }
        public string CscInstitucion { get; set; }
        public string IdAreaCarrera { get; set; }
        public string IdSubareaCarrera { get; set; }
        public string IdNivelCarrera { get; set; }
        public string CscCarrera { get; set; }
        public string TipoRegistro { get; set; }
        /// <summary>
        /// Sexo is a nullable number, not text.
        /// </summary>
        public Nullable<double> Sexo { get; set; }
        public string EntNacProf { get; set; }
        /// <summary>
        /// Birth and exam dates are held as text and must be parsed by whoever reads them.
        /// </summary>
        public string FecNacProf { get; set; }
        public string FecExaProf { get; set; }
        public string PaisRadProf { get; set; }
        public string NoLibroTitulacion { get; set; }
        public string CscLibro { get; set; }
        public string Nombre1 { get; set; }
        public string Matricula { get; set; }
        public string Carrera { get; set; }
        public string Plantel { get; set; }
        /// <summary>
        /// This is a second exam-date string besides FecExaProf, and nothing in this class keeps
        /// the two equal.
        /// </summary>
        public string FechaExaProf { get; set; }
        /// <summary>
        /// The issue date is split into separate day, month and year strings.
        /// </summary>
        public string DiaExpedicion { get; set; }
        public string MesExpedicion { get; set; }
        public string AñoExpedicion { get; set; }
        public string NomDirGral { get; set; }
        public string NoTitulo { get; set; }
        public string Foja { get; set; }
        public string DiaMesRegTitulo { get; set; }
        public string AñoRegTitulo { get; set; }
        public string NomSecundaria { get; set; }
        public string PeriodoSec { get; set; }
        public string EntSec { get; set; }
        public string NomInstitucion { get; set; }
        public string PeriodoBach { get; set; }
        public string EntBach { get; set; }
        public string FechaCertificacion { get; set; }
        public string NomCertificacion { get; set; }
        public Nullable<double> Promedio { get; set; }
        public string P { get; set; }
        public string Id_Acreditacion { get; set; }
        /// <summary>
        /// These names contain accented letters and doubled underscores, which C# accepts, so they
        /// must be spelled exactly wherever they are referenced.
        /// </summary>
        public string Opción_de_Titulación_Ver__2012 { get; set; }
        public string Folio_de_Acta { get; set; }
        /// <summary>
        /// These numbers are doubles, so values beyond about 15 significant digits lose precision.
        /// </summary>
        public Nullable<double> No__de_Trámite { get; set; }
        public Nullable<double> No__de_Expediente_DGP { get; set; }
        public string No__Cógido_de_Seguridad { get; set; }
        public Nullable<double> No__de_cédula { get; set; }
        public string No__Holograma { get; set; }
        public string Folio_Cancelado { get; set; }
        public Nullable<double> Calificacion_2 { get; set; }
        public string Portabilidad { get; set; }
        public Nullable<double> Calificacion_Pendiente_Submodulo { get; set; }
        public Nullable<double> Calificacion_Pendiente_Asignaturas { get; set; }
        public string Curso { get; set; }
        public string captura { get; set; }
        public string Estatus { get; set; }
        public string FechaConclusión { get; set; }
        public string Observaciones { get; set; }
        /// <summary>
        /// IdCicloEscolar is a string here, while other classes use a numeric type for it.
        /// </summary>
        public string IdCicloEscolar { get; set; }
    }
}
