/*
 * Ties one Accion to one Controlador and carries menu data and help text. It also holds the
 * AccesoRolAplicacion and ControladorAccionUsuarioKardexExcluido rows that point to it, and the
 * constructor starts both of those sets empty.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    
    public class ControladorAccion
    {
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
        /// IdPadre may be null, and no navigation property follows it, so reaching the parent means
        /// looking up another ControladorAccion by this id.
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
