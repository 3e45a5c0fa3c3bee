/*
 * Record linked to one ctPersonal through IdPersonal. Its own key, IdPersonalCompetencia, is a
 * short, unlike the int keys of its sibling records.
 */
namespace Nova.Models {
    using System;
    
    public partial class stPersonalCompetencia
    {
        public short IdPersonalCompetencia { get; set; }
        public int IdPersonal { get; set; }
        public string Nombre { get; set; }
        public string NivelPuntaje { get; set; }
        public Nullable<int> Anio { get; set; }
        public string Institucion { get; set; }
    
        public virtual ctPersonal ctPersonal { get; set; }
    }
}
