/*
 * Record for one ctPersonal through IdPersonal. CicloEscolar is stored as text rather than as an
 * Id, so it links to no other record here.
 */
namespace Nova.Models {
    public partial class stPersonalSeguimiento
    {
        public int IdPersonalSeguimiento { get; set; }
        public int IdPersonal { get; set; }
        public string Propuesta { get; set; }
        public string Institucion { get; set; }
        public string CicloEscolar { get; set; }
        public string Comentarios { get; set; }
    
        public virtual ctPersonal ctPersonal { get; set; }
    }
}
