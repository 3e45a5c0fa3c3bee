/*
 * Result shapes for payroll queries, each carrying the worker id IdTrabajador.
 */
namespace Nova.Models
{
    public class DiasEconomicosDisfrutados : IncidenciaPermiso_stIncidenciaTrabajador
    {
        public int IdTrabajador { get; set; }
    }

    public class PuntualidadYAsistenciaPerdidas
    {
        public int IdTrabajador { get; set; }
        public int Meses { get; set; }
    }
}
