/*
 * A flat record that links a payroll template's perception to its budget item, its calculation
 * settings, its payroll and daily-salary periods, its labour agreement, and its budget project,
 * action and funding source. It holds data only.
 */
namespace Nova.Models
{
    public class vwPercepciones
    {
        public short IdPlantillaNominaPercepcion { get; set; }
        public short IdPlantillaNomina { get; set; }
        public short IdPercepcion { get; set; }
        public short IdPartidaPresupuestal { get; set; }
        public string PartidaPresupuestal { get; set; }
        public string Percepcion { get; set; }
        public string Clave { get; set; }
        /// <summary>
        /// EsCalculoPorSistema and EsGravable are plain bools, so they are always true or false.
        /// EsSDI and EsVariable below are nullable and can also be null.
        /// </summary>
        public bool EsCalculoPorSistema { get; set; }
        public bool EsGravable { get; set; }
        /// <summary>
        /// These flags have three states. Code that tests them has to handle null, for example with
        /// `== true`.
        /// </summary>
        public bool? EsSDI { get; set; }
        public bool? EsVariable { get; set; }
        public bool EsVigentePercepcion { get; set; }
        /// <summary>
        /// The termination date is nullable, so a perception may have no end date.
        /// </summary>
        public System.DateTime? FechaTerminoPercepcion { get; set; }
        /// <summary>
        /// The formula is stored as plain text. This class does not parse or evaluate it.
        /// </summary>
        public string Formula { get; set; }
        public string GrupoPercepcionDeduccion { get; set; }
        public string Plantilla { get; set; }
        /// <summary>
        /// EsVigentePeriodoNonima is used under the name it has.
        /// </summary>
        public bool EsVigentePeriodoNonima { get; set; }
        public short IdPeriodoNomina { get; set; }
        public string PeriodoNomina { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public short IdPeriodoSalarioDiarioIntegrado { get; set; }
        public string PeriodoSalarioDiarioIntegrado { get; set; }
        public short TotalQuincenas { get; set; }
        public short IdConvenioLaboral { get; set; }
        public string RelacionLaboral { get; set; }
        public string ConvenioLaboral { get; set; }
        public short IdProyectoAccionPresupuestal { get; set; }
        public short IdProyectoPresupuestal { get; set; }
        /// <summary>
        /// IdAccionPresupuestal is nullable while IdProyectoPresupuestal is not, so a row can have
        /// a project without an action.
        /// </summary>
        public short? IdAccionPresupuestal { get; set; }
        public string Accion { get; set; }
        public string ClavePresupuestal { get; set; }
        public string ProyectoPresupuestal { get; set; }
        public string ClasificacionAdministrativa { get; set; }
        public string Eje { get; set; }
        public string NumeroProyecto { get; set; }
        public string PartidaPresupuestalGenerica { get; set; }
        public string PartidaPresupuestalEspecifica { get; set; }
        /// <summary>
        /// The funding source is an identifier only and has no text column.
        /// </summary>
        public short IdFuenteFinanciamiento { get; set; }
        public string ClavePartida { get; set; }
    }
}
