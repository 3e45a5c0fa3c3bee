/*
 * Contract for a deduction calculation that takes a worker's labor-agreement category and their
 * payroll record.
 */
using System.Web;

namespace Nova.Models.Calculos
{
    public interface IDeduccionBehavior
    {
        void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria,
                        Nomina_stNominaTrabajador NominaTrabajador);
    }
}
