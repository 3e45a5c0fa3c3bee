/*
 * Static lookups for pension forms: the workers who hold pensions, the financial institutions and
 * the pension types. Each call builds its own context and returns rows already read into memory.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Nova.Models
{
    public class Pension
    {

        private static bdNovaEntities db = new bdNovaEntities();

        /// <summary>
        /// Creates its own context for each call, as the other two lookups also do.
        /// </summary>
        public static IEnumerable ObtenNombreTrabajadorPensiones()
        {
            bdNovaEntities _context = new bdNovaEntities();
            // Inner joins drop any pension whose worker or personal data is missing. A worker with
            // several pensions appears once per pension. The name is the first name and both
            // surnames, joined by single spaces.
            var trabajador =

                from a in _context.Pensiones_stPensionesTrabajador
                join b in _context.Kardex_ctTrabajador on a.IdTrabajador equals b.IdTrabajador
                join c in _context.Kardex_ctDatosPersonales on b.IdKardex equals c.IdKardex
                select new
                {
                    a.IdTrabajador,
                    Nombre = c.Nombre + " " + c.ApellidoPaterno + " " + c.ApellidoMaterno

                };
            return trabajador.ToList();
        }

        public static List<Catalogos_ctInstitucionFinanciera> ObtenBanco()
        {
            // The context is created inline, and ToList loads every row before returning.
            return new bdNovaEntities().Catalogos_ctInstitucionFinanciera.Select(InstitucionFinanciera => InstitucionFinanciera).ToList();
        }
        public static List<Pensiones_ctTipoPension> ObtenPension()
        {
            return new bdNovaEntities().Pensiones_ctTipoPension.Select(TipoPension => TipoPension).ToList();
        }

    }
}
