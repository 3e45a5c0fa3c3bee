/*
 * Holds required-field rules for a payroll template, namely its name, labor-relationship parameter
 * and payroll period. It also has static lookups for the catalogs a template form needs:
 * agreements, labor relationships, payroll periods, payment methods and payroll types.
 * GetConvenio2 joins each relationship-agreement row to the names of its agreement and its
 * relationship. The other lookups each load one whole table through a short-lived context.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Nova.Models
{
    public class Nomina_ctPlantillaNominaMetaData
    {
        [Required(ErrorMessage = "La plantilla es un campo obligatorio")]
        public object Plantilla { get; set; }

        [Required(ErrorMessage = "El parámetro relacion laboral es un campo obligatorio")]
        public object IdParametroRelacionLaboral { get; set; }

        [Required(ErrorMessage = "El período de nómina es un campo obligatorio")]
        public object IdPeriodoNomina { get; set; }

    }


    public class PlantillasNomina
    {
        /// <summary>
        /// Static context; the lookup methods each open their own instead.
        /// </summary>
        private static bdNovaEntities db = new bdNovaEntities();



        /// <summary>
        /// Named shape with the same three members as the rows that GetConvenio2 yields. That
        /// method builds anonymous objects, so its rows are not of this type.
        /// </summary>
        public class RelacionConvenioLaboral
        {
            public short IdRelacionConvenioLaboral { get; set; }
            public string ConvenioLaboral { get; set; }
            public string RelacionLaboral { get; set; }
        }

        public static System.Collections.IEnumerable GetConvenio2()
        {

            bdNovaEntities _context = new bdNovaEntities();
            // The two navigation properties become joins in the generated SQL. AsEnumerable does
            // not run the query: it runs each time the caller enumerates the result, using this
            // context, which stays open.
            var lista =

                from r in _context.Convenios_stRelacionConvenioLaboral
                select new
                {
                    r.IdRelacionConvenioLaboral,
                    r.Catalogos_ctConvenioLaboral.ConvenioLaboral,
                    r.Catalogos_ctRelacionLaboral.RelacionLaboral

                };

            return lista.AsEnumerable();
        }

        public static System.Collections.Generic.List<Catalogos_ctConvenioLaboral> ObtenConvenioLaboral()
        {
            // ToList reads all rows before the context is disposed, so the returned list is
            // complete. The same holds for the four lookups below.
            using (var db = new bdNovaEntities())
                return db.Catalogos_ctConvenioLaboral.Select(ConvenioLaboral => ConvenioLaboral).ToList();
        }
        public static System.Collections.Generic.List<Catalogos_ctRelacionLaboral> ObtenRelacionLaboral()
        {
            using (var db = new bdNovaEntities())
                return db.Catalogos_ctRelacionLaboral.Select(RelacionLaboral => RelacionLaboral).ToList();
        }

        public static System.Collections.Generic.List<Catalogos_ctPeriodoNomina> ObtenPeriodoNomina()
        {
            using (var db = new bdNovaEntities())
                return db.Catalogos_ctPeriodoNomina.Select(PeriodoNomina => PeriodoNomina).ToList();
        }

        public static System.Collections.Generic.List<Catalogos_ctFormaDePago> ObtenFormaPago()
        {
            using (var db = new bdNovaEntities())
                return db.Catalogos_ctFormaDePago.Select(FormaDePago => FormaDePago).ToList();
        }





        public static System.Collections.Generic.List<Nomina_ctTipoNomina> ObtenTipoNomina()
        {
            using (var db = new bdNovaEntities())
                return db.Nomina_ctTipoNomina.Select(TipoNomina => TipoNomina).ToList();
        }
    }
}
