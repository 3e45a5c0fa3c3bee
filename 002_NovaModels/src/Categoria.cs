/*
 * Builds lookup lists of identifier and display-text pairs from four tables. Each method creates
 * its own context, runs one query and materializes the rows with ToList before returning. Display
 * text is composed inside the query by joining navigation values with " | ", so related tables are
 * reached through the query itself. Results are anonymous objects exposed as a non-generic
 * IEnumerable, so callers read the properties by name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class Categoria
    {

        public static System.Collections.IEnumerable ParametroRelacionLaboral()
        {
            var db = new Nova.Models.bdNovaEntities();

            // Each display text joins the relation name, the agreement name and the vacation
            // premium days. For values A, B and 10 it reads "A | B | 10".
            return db.Catalogos_ctParametrosRelacionLaboral
                .Select(g => new
                {
                    g.IdParametroRelacionLaboral,
                    ParametroRelacionLaboral = g.Convenios_stRelacionConvenioLaboral.Catalogos_ctRelacionLaboral.RelacionLaboral + 
                    " | " + 
                    g.Convenios_stRelacionConvenioLaboral.Catalogos_ctConvenioLaboral.ConvenioLaboral + 
                    " | " + 
                    g.DiasPrimaVacacional.ToString()
                }).ToList();
        }
        public static System.Collections.IEnumerable ConveniosLaborales()
        {
            var db = new Nova.Models.bdNovaEntities();

            return db.Convenios_stRelacionConvenioLaboral
                .Select(g => new
                {
                    g.IdRelacionConvenioLaboral,
                    RelacionConvenioLaboral = g.Catalogos_ctRelacionLaboral.RelacionLaboral + 
                    " | " + 
                    g.Catalogos_ctConvenioLaboral.ConvenioLaboral
                }).ToList();
        }
        public static System.Collections.IEnumerable ClasificacionLaboral()
        {
            var db = new Nova.Models.bdNovaEntities();

            // This list has no composed text; it pairs each identifier with its classification
            // name as stored.
            return db.Catalogos_ctClasificacionLaboral
                .Select(g => new
                {
                    g.IdClasificacionLaboral,
                    g.ClasificacionLaboral
                }).ToList();
        }

        public static System.Collections.IEnumerable CostoHoraJornada()
        {
            var db = new Nova.Models.bdNovaEntities();

            // The text property is named Column1, so any caller binding this list must use that
            // name. It holds the category followed by the hourly cost, for example "X | 50".
            var VarCategoria = db.Plazas_ctCostoHoraJornada
                .Select(g => new
                {
                    g.IdCostoHoraJornada,
                    Column1 = g.Plazas_ctCategoria.Categoria + 
                    " | " + 
                    g.CostoPorHora.ToString()
                }).ToList();
            return VarCategoria;
        }
    }
}
