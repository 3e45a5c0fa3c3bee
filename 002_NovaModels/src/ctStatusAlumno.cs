/*
 * Student-status catalog row. It belongs to one ctStatusAlumnoGrupal and holds three collections
 * that the constructor starts as empty HashSets.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class ctStatusAlumno
    {
        public ctStatusAlumno()
        {
            this.ctAlumnos = new HashSet<ctAlumnos>();
            this.Acreditacion_stAlumnosStatusBitacora = new HashSet<Acreditacion_stAlumnosStatusBitacora>();
            this.stPortabilidadStatusAlumnoAcceso = new HashSet<stPortabilidadStatusAlumnoAcceso>();
        }
    
        public short IdStatusAlumno { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// IdStatusAlumnoGrupal is required and pairs with the ctStatusAlumnoGrupal navigation
        /// below. IdStatusAlumnoRef and IdStatusAlumnoGrupalEvaluacion are nullable and have no
        /// navigation property in this class.
        /// </summary>
        public short IdStatusAlumnoGrupal { get; set; }
        public Nullable<short> IdStatusAlumnoRef { get; set; }
        public string NombreCorto { get; set; }
        /// <summary>
        /// AplicaCambioSemestre is nullable, so null must be handled apart from false.
        /// </summary>
        public Nullable<bool> AplicaCambioSemestre { get; set; }
        public Nullable<short> IdStatusAlumnoGrupalEvaluacion { get; set; }
    
        public virtual ICollection<ctAlumnos> ctAlumnos { get; set; }
        public virtual ICollection<Acreditacion_stAlumnosStatusBitacora> Acreditacion_stAlumnosStatusBitacora { get; set; }
        public virtual ctStatusAlumnoGrupal ctStatusAlumnoGrupal { get; set; }
        public virtual ICollection<stPortabilidadStatusAlumnoAcceso> stPortabilidadStatusAlumnoAcceso { get; set; }
    }
}
