/*
 * Tracks a student's documents by CURP, one free-form string per document, such as the birth
 * certificate, secondary certificate and CURP document, plus observations.
 */
namespace Nova.Models
{
    public class stDocumentacionAlumnos
    {
        public string Curp { get; set; }
        public string ActaNacimiento { get; set; }
        public string CertSecundaria { get; set; }
        public string ConsEstudios { get; set; }
        public string CartaBuenaCond { get; set; }
        public string CertMedico { get; set; }
        public string Fotografias { get; set; }
        public string CertParcial { get; set; }
        public string Cad04 { get; set; }
        public string DocumentoCurp { get; set; }
        public string Observaciones { get; set; }
    }
}
