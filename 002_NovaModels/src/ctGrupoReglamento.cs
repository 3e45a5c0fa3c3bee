/*
 * Group rule for one modalidad, holding capacity limits, an Alerta flag and a Vigente flag. It
 * owns stGrupoCriterios entries, which start as an empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctGrupoReglamento
    {
        public ctGrupoReglamento()
        {
            this.stGrupoCriterios = new HashSet<stGrupoCriterios>();
        }

        public short IdGrupoReglamento { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// No code here checks that CapacidadMinima is at most CapacidadMaxima, or relates
        /// CapacidadMaximaAspirantes to either limit.
        /// </summary>
        public short CapacidadMinima { get; set; }
        public short CapacidadMaxima { get; set; }
        public bool Alerta { get; set; }
        public short IdModalidadEstudio { get; set; }
        public bool Vigente { get; set; }
        public short CapacidadMaximaAspirantes { get; set; }

        public virtual ctModalidadEstudio ctModalidadEstudio { get; set; }
        public virtual ICollection<stGrupoCriterios> stGrupoCriterios { get; set; }
    }
}
