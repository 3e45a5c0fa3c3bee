/*
 * Holds one certificate listing row where every member except the int key is a string, including
 * number, date, average and group, so no numeric or date checks apply here.
 */
namespace Nova.Models
{
    public class stCertificadosPeldeto
    {
        public int IdCertificadosPeldeto { get; set; }
        public string No { get; set; }
        public string Matricula { get; set; }
        public string Nombre { get; set; }
        public string Folio { get; set; }
        public string TipoCertificado { get; set; }
        public string FechaEmision { get; set; }
        public string Curp { get; set; }
        public string Genero { get; set; }
        public string Carrera { get; set; }
        public string Grupo { get; set; }
        public string Promedio { get; set; }
        public string Plantel { get; set; }
    }
}
