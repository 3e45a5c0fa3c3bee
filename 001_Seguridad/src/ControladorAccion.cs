/*
 * Links one Controlador to one Accion through IdControlador and IdAccion, and carries the menu and
 * help data for that pair. Its two collections gather the AccesoRolAplicacion rows and the
 * per-user exclusion rows that point at this pair.
 */
namespace Seguridad
{
    using System;
    using System.Collections.Generic;
    
    public class ControladorAccion
    {
        /// <summary>
        /// Starts both sets as empty HashSets so items can be added at once. These classes do not
        /// override Equals, so a HashSet compares entries by reference: two separate objects with
        /// the same ids both stay in the set.
        /// </summary>
        public ControladorAccion()
        {
            this.AccesoRolAplicacion = new HashSet<AccesoRolAplicacion>();
            this.ControladorAccionUsuarioKardexExcluido = new HashSet<ControladorAccionUsuarioKardexExcluido>();
        }
    
        public int IdControladorAccion { get; set; }
        public int IdControlador { get; set; }
        public int IdAccion { get; set; }
        public bool EsMenu { get; set; }
        public bool EsVigente { get; set; }
        /// <summary>
        /// A null IdPadre means no parent is set for this entry.
        /// </summary>
        public Nullable<int> IdPadre { get; set; }
        public string TextoMenu { get; set; }
        public string CssClass { get; set; }
        public string Etiquetas { get; set; }
        public string AyudaTema { get; set; }
        public string AyudaTexto { get; set; }

        public virtual ICollection<AccesoRolAplicacion> AccesoRolAplicacion { get; set; }
        public virtual Accion Accion { get; set; }
        public virtual Controlador Controlador { get; set; }
        public virtual ICollection<ControladorAccionUsuarioKardexExcluido> ControladorAccionUsuarioKardexExcluido { get; set; }
    }
}
