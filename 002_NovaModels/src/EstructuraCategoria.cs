/*
 * Plain row for an organisational-structure tree: ID and ParentID link nodes, along with category
 * and structure names, optional plaza data and optional vacancy and validity flags.
 */
using System;
using System.Web;

namespace Nova.Models
{
    public class EstructuraCategoria
    {
        public int ID { get; set; }
        /// <summary>
        /// ParentID points to another row's ID, which is how the rows form a hierarchy.
        /// </summary>
        public int ParentID { get; set; }
        public int IdEstructuraOrganica { get; set; }
        public string Categoria { get; set; }
        public int IdEstructuraOrganicaPadre { get; set; }
        public string EstructuraOrganica { get; set; }
        public Nullable<int> IdDistribucionPlazaCategoria { get; set; }
        public Nullable<bool> EsVacante  { get; set; }
        public Nullable<bool> EsVigente { get; set; }

    }
}
