/*
 * Entity class pairing a budget project with an optional budget action, keyed by a short ID. It
 * owns the Presupuesto_stProyectoAccionPartida rows that attach line items to that pair.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{

    public class Presupuesto_stProyectoAccionPresupuestal
    {

        public Presupuesto_stProyectoAccionPresupuestal()
        {
            // Starts empty so line-item links can be added without a null check.
            this.Presupuesto_stProyectoAccionPartida = new HashSet<Presupuesto_stProyectoAccionPartida>();
        }


        public short IdProyectoAccionPresupuestal { get; set; }

        public short IdProyectoPresupuestal { get; set; }

        /// <summary>
        /// Nullable, so a project can be recorded before any action is assigned to it.
        /// </summary>
        public Nullable<short> IdAccionPresupuestal { get; set; }


        public virtual Catalogos_ctAccionPresupuestal Catalogos_ctAccionPresupuestal { get; set; }

        public virtual Catalogos_ctProyectoPresupuestal Catalogos_ctProyectoPresupuestal { get; set; }

        public virtual ICollection<Presupuesto_stProyectoAccionPartida> Presupuesto_stProyectoAccionPartida { get; set; }
    }
}
