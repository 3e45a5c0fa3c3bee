/*
 * A lookup entity keyed by a short IdKardexNivelEstudio, with an optional EsCedulaProfesional flag
 * and an optional Orden. It holds the Kardex_GradoAcademico rows at this level.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Kardex_NivelEstudio
    {
        public Kardex_NivelEstudio()
        {
            this.Kardex_GradoAcademico = new HashSet<Kardex_GradoAcademico>();
        }
    
        public short IdKardexNivelEstudio { get; set; }
        public string KardexNivelEstudio { get; set; }
        /// <summary>
        /// This is a nullable bool, so it has three states: true, false or unset. Readers must
        /// handle null separately from false.
        /// </summary>
        public Nullable<bool> EsCedulaProfesional { get; set; }
        public Nullable<short> Orden { get; set; }
    
        public virtual ICollection<Kardex_GradoAcademico> Kardex_GradoAcademico { get; set; }
    }
}
