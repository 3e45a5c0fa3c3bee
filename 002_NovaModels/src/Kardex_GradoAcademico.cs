/*
 * An entity that ties an IdKardex to a short IdKardexNivelEstudio, with text fields, an optional
 * NumeroCedulaProfesional and AñoTermino, and a collection of Kardex_stGradoAcademicoFotografia
 * rows.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class Kardex_GradoAcademico
    {
        public Kardex_GradoAcademico()
        {
            // The photo collection starts empty, so rows can be attached before saving without a
            // null check.
            this.Kardex_stGradoAcademicoFotografia = new HashSet<Kardex_stGradoAcademicoFotografia>();
        }
    
        public int IdKardexGradoAcademico { get; set; }
        public int IdKardex { get; set; }
        public short IdKardexNivelEstudio { get; set; }
        public string NivelEstudioDescripcion { get; set; }
        /// <summary>
        /// This is a nullable long, so leading zeros in the number are not kept, and null means no
        /// number was given.
        /// </summary>
        public Nullable<long> NumeroCedulaProfesional { get; set; }
        public string AbreviaturaProfesion { get; set; }
        public string NombreInstiitucionEscolar { get; set; }
        public Nullable<int> AñoTermino { get; set; }
    
        public virtual Kardex_NivelEstudio Kardex_NivelEstudio { get; set; }
        public virtual ICollection<Kardex_stGradoAcademicoFotografia> Kardex_stGradoAcademicoFotografia { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
