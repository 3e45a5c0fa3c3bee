/*
 * Names one topic of a plan subject under a long id and references that stPlanEstudioAsignatura.
 */
namespace Nova.Models
{
    public class stAsignaturaTemas
    {
        public long IdAsignaturaTemas { get; set; }
        public int IdPlanEstudioAsignatura { get; set; }
        public string Nombre { get; set; }
    
        public virtual stPlanEstudioAsignatura stPlanEstudioAsignatura { get; set; }
    }
}
