/*
 * Stores historical counts of men and women, both nullable, per campus, cycle, study plan, group
 * name, cycle value and statistic type.
 */
namespace Nova.Models
{
    using System;
    
    public class stEstadisticasHistorico
    {
        public int IdCampus { get; set; }
        public int IdCicloEscolar { get; set; }
        public int IdPlanEstudio { get; set; }
        public int IdGrupoNombre { get; set; }
        public Nullable<int> Hombres { get; set; }
        public Nullable<int> Mujeres { get; set; }
        public int TipoEstadistica { get; set; }
        public int IdValorCiclo { get; set; }
    }
}
