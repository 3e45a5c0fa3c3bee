/*
 * Ties a group name to a campus, turno, ciclo value and plan, with a Vigente flag. It owns
 * stHorario entries, which start as an empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctGrupoCampus
    {
        public ctGrupoCampus()
        {
            this.stHorario = new HashSet<stHorario>();
        }

        public short IdGrupoCampus { get; set; }
        public short IdGrupoNombre { get; set; }
        public short IdCampus { get; set; }
        public short IdTurno { get; set; }
        public bool Vigente { get; set; }
        public short IdValorCiclo { get; set; }
        /// <summary>
        /// IdPlanEstudio is an int here, while ctConvalidacion holds a short property of the same
        /// name.
        /// </summary>
        public int IdPlanEstudio { get; set; }

        public virtual ctGrupoNombre ctGrupoNombre { get; set; }
        public virtual ctPlanEstudio ctPlanEstudio { get; set; }
        public virtual ctTurno ctTurno { get; set; }
        public virtual ctValorCiclo ctValorCiclo { get; set; }
        public virtual ICollection<stHorario> stHorario { get; set; }
    }
}
