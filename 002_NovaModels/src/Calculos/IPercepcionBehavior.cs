/*
 * Declares one void Calcular method over two model objects and an Ajuste flag.
 */
using System.Web;

namespace Nova.Models.Calculos
{
    public interface IPercepcionBehavior
    {
        void Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria,
                        Nomina_stNominaTrabajador NominaTrabajador, bool Ajuste);
    }
}
