/*
 * A flat row that joins a project, a year and a worker, with the person's name parts and a budget
 * line. For that line it gives the ceiling, the programmed amount and the split into state and
 * federal amounts.
 */
namespace Nova.Models
{
    public class Poa_PrespuestoFederalEstatal
    {
        public int IdPrespuestoFederalEstatal { get; set; }
        public short IdProyectos { get; set; }
        public short Año { get; set; }
        public int Numero { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public string Partida { get; set; }
        public string CapituloInterno { get; set; }
        public decimal TechoPresupuestal { get; set; }
        public decimal PresupuestoProgramado { get; set; }
        public decimal Estatal { get; set; }
        public decimal Federal { get; set; }
    }
}
