/*
 * Record of a course taken by a person in the kardex, with start and end dates, an academic status
 * and the empresa that gave it. It also carries an optional attached file, a cotejo check and
 * links to the convenio category and personal data.
 */
namespace Nova.Models
{
    using System;
    
    public class Kardex_stTrabajadorFormacionAcademica
    {
        public int IdTrabajadorFormacionAcademica { get; set; }
        public int IdKardex { get; set; }
        public short IdCurso { get; set; }
        public System.DateTime FechaInicio { get; set; }
        public System.DateTime FechaTermino { get; set; }
        public short IdEstatusAcademico { get; set; }
        /// <summary>
        /// The file bytes live inline in the row, so loading the entity loads the whole file.
        /// </summary>
        public byte[] ArchivoAdjunto { get; set; }
        /// <summary>
        /// EsCotejado and IdUsuarioCotejo are nullable, so a record can exist before anyone checks
        /// it, and null stays distinct from false.
        /// </summary>
        public Nullable<bool> EsCotejado { get; set; }
        public Nullable<int> IdUsuarioCotejo { get; set; }
        public short IdEmpresa { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
    
        public virtual Capacitacion_ctCurso Capacitacion_ctCurso { get; set; }
        public virtual Capacitacion_ctEmpresa Capacitacion_ctEmpresa { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
    }
}
