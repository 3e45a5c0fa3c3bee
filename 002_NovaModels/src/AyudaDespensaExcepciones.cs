/*
 * Returns true only when the worker's category name, reached through the plaza distribution link,
 * exactly matches one of four fixed names; the array lookup compares case- and accent-sensitively.
 */
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public static class AyudaDespensaExcepciones
    {
        public static bool Calcular(Convenios_stConvenioLaboralTrabajadorCategoria ConvenioLaboralTrabajadorCategoria) {
            bool Ayuda = false;
            string[] Categorias = { "COORDINADOR DE TÉCNICOS ESPECIALIZADOS", "SUPERVISOR", "INGENIERO EN SISTEMAS", "SECRETARIA DE DIRECTOR DE ÁREA" };
            if (Categorias.Contains(ConvenioLaboralTrabajadorCategoria.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.Categoria))
                Ayuda = true;
            return Ayuda;
        }
    }
}
