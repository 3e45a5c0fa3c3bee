/*
 * Catalog row with names, a Clave and three flags, plus two collections that the constructor
 * starts as empty HashSets: ctNivelEstudio and stPortabilidadSolicitudes.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class ctSistemaEducativo
    {
        public ctSistemaEducativo()
        {
            this.ctNivelEstudio = new HashSet<ctNivelEstudio>();
            this.stPortabilidadSolicitudes = new HashSet<stPortabilidadSolicitudes>();
        }
    
        public short IdSistemaEducativo { get; set; }
        public string Nombre { get; set; }
        public string NombreLargo { get; set; }
        public string Clave { get; set; }
        public bool MostrarSistemaProcedencia { get; set; }
        public bool AplicaConvalidacion { get; set; }
        /// <summary>
        /// AplicaGeneracionMatricula is nullable, unlike the two bool flags above, so null is a
        /// third state that callers must handle.
        /// </summary>
        public Nullable<bool> AplicaGeneracionMatricula { get; set; }
    
        public virtual ICollection<ctNivelEstudio> ctNivelEstudio { get; set; }
        public virtual ICollection<stPortabilidadSolicitudes> stPortabilidadSolicitudes { get; set; }
    }
}
