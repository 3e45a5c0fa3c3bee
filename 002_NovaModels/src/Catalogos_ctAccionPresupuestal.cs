/*
 * Budget action catalog entry with a short id, action name and key, plus the project links that
 * use it. Its validation attributes come from the separate metadata class named in the attribute.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    [MetadataType(typeof(Catalogos_ctAccionesMetaData))]
    public class Catalogos_ctAccionPresupuestal
    {
        public Catalogos_ctAccionPresupuestal()
        {
            this.Presupuesto_stProyectoAccionPresupuestal = new HashSet<Presupuesto_stProyectoAccionPresupuestal>();
        }
        public short IdAccionPresupuestal { get; set; }
        public string Accion { get; set; }
        public string Clave { get; set; }

        public virtual ICollection<Presupuesto_stProyectoAccionPresupuestal> Presupuesto_stProyectoAccionPresupuestal { get; set; }

    }
}
