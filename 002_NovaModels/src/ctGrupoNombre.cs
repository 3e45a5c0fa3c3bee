/*
 * Named group label with an int Nomenclatura and an optional successor key. It owns ctGrupoCampus
 * entries, which start empty.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctGrupoNombre
    {
        public ctGrupoNombre()
        {
            this.ctGrupoCampus = new HashSet<ctGrupoCampus>();
        }

        public short IdGrupoNombre { get; set; }
        public string Nombre { get; set; }
        public int Nomenclatura { get; set; }
        public bool? EsPreinscripcion { get; set; }
        /// <summary>
        /// The successor is only a nullable key, with no navigation property here.
        /// </summary>
        public short? IdGrupoNombreSucesor { get; set; }

        public virtual ICollection<ctGrupoCampus> ctGrupoCampus { get; set; }
    }
}
