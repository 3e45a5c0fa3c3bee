/*
 * Named, ordered criterion that owns stGrupoCriterios entries, which start as an empty set.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctGrupoConceptoDistribucion
    {
        public ctGrupoConceptoDistribucion()
        {
            this.stGrupoCriterios = new HashSet<stGrupoCriterios>();
        }

        public short IdGrupoConceptoDistribucion { get; set; }
        public string Nombre { get; set; }
        public short Orden { get; set; }
        /// <summary>
        /// OrdenadoPor is a nullable bool, while TipoOrdenamiento, Tabla and Campo are free strings
        /// that no code here checks.
        /// </summary>
        public bool? OrdenadoPor { get; set; }
        public string TipoOrdenamiento { get; set; }
        public string Tabla { get; set; }
        public string Campo { get; set; }

        public virtual ICollection<stGrupoCriterios> stGrupoCriterios { get; set; }
    }
}
