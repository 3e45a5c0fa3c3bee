/*
 * Entity class linking one Presupuesto_stProyectoAccionPresupuestal to a budget line item.
 * IdPartidaPresupuestal is nullable, so a link can exist without a
 * Catalogos_ctPartidaPresupuestal.
 */
using System;

namespace Nova.Models
{
    public class Presupuesto_stProyectoAccionPartida
    {

        public short IdProyectoAccionPresupuestalPartida { get; set; }

        public short IdProyectoAccionPresupuestal { get; set; }

        public Nullable<short> IdPartidaPresupuestal { get; set; }


        public virtual Catalogos_ctPartidaPresupuestal Catalogos_ctPartidaPresupuestal { get; set; }

        public virtual Presupuesto_stProyectoAccionPresupuestal Presupuesto_stProyectoAccionPresupuestal { get; set; }
    }
}
