using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using Dapper;
using Nova.Libraries;

namespace Nova.Models
{
    public class EstructuraOrganicaParcial
    {

        public Int16 IdEstructuraOrganica { get; set; }
        public string EstructuraOrganica { get; set; }
        public Int16 IdProyectosAño { get; set; }
       
    }

    public class Arbol
    {
        /// <summary>
        /// This field is never read by Nodo, which uses the list passed in as its parameter.
        /// </summary>
        private bdNovaEntities bd = new bdNovaEntities();


        /// <summary>
        /// Recursively appends nested ul/li markup for the children of idpadre. Only current
        /// entries with IdModalidadEstudio 0 are included, and the "SINDICATO" branch is left out.
        /// Names are HTML-encoded before being written into the markup.
        /// </summary>
        public void Nodo(Int16 idpadre, ref string html, List<Catalogos_ctEstructuraOrganica> bd)
        {
            var hijos = bd.Where(g => g.IdEstructuraOrganicaPadre == idpadre && g.IdModalidadEstudio == 0
            && g.EstructuraOrganica != "SINDICATO" && g.EsVigente).ToList();
            // A leaf writes no empty ul, so the recursion stops at nodes with no qualifying
            // children.
            if (hijos.Count > 0)
            {
                html = html + "<ul>"; 
                foreach (var item in hijos)
                {
                    html = html + "<li id='" + item.IdEstructuraOrganica.ToString() + "'>" + HttpUtility.HtmlEncode(item.EstructuraOrganica);
                  
                    // Depth-first: a child's subtree is closed inside its own li before the next
                    // sibling starts. A cycle in the parent links would recurse without end.
                    Nodo(item.IdEstructuraOrganica, ref html, bd);
                    html = html + "</li>";
                }
                html = html + "</ul>"; 

            }
            
        }
    }

    public class EstructuraOrganicaParcialProyectoAño
    {

        public Int16 IdEstructuraOrganica { get; set; }
        public Int16 IdEstructuraOrganicaPadre { get; set; }
        public string EstructuraOrganica { get; set; }

    }
}
