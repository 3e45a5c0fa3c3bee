/*
 * Entity for a deduction entered per worker category (IdConvenioLaboralTrabajadorCategoria), with
 * its period, start date, optional end date, amount, concept and optional payroll links.
 * MetadataType adds the validation rules declared in
 * Deducciones_stDeduccionesPersonalizadasMetaData. The three static helpers fill selection lists.
 * Each one opens its own bdNovaEntities context and loads a whole table into memory.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    using System.ComponentModel.DataAnnotations;

    [MetadataType(typeof(Deducciones_stDeduccionesPersonalizadasMetaData))]
    public partial class Deducciones_stDeduccionesPersonalizadas
    {
        public int IdDeduccionesPersonalizadas { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdDeduccion { get; set; }
        public short IdPeriodoNomina { get; set; }
        public System.DateTime FechaInicioDeduccion { get; set; }
        /// <summary>
        /// FechaTermino may be null, unlike FechaInicioDeduccion, so a record can exist without an
        /// end date.
        /// </summary>
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public bool EsVigente { get; set; }
        public decimal Importe { get; set; }
        public string Concepto { get; set; }
        /// <summary>
        /// These nullable keys are optional links to a template, payroll type, payroll and user,
        /// and each may be empty.
        /// </summary>
        public Nullable<short> IdPlantillaNomina { get; set; }
        public Nullable<short> IdTipoNomina { get; set; }
        public bool PorSistema { get; set; }
        public Nullable<int> IdNomina { get; set; }
        public Nullable<int> IdUsuario { get; set; }
    
        public virtual Catalogos_ctPeriodoNomina Catalogos_ctPeriodoNomina { get; set; }
        public virtual Deducciones_ctDeduccion Deducciones_ctDeduccion { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Nomina_ctPlantillaNomina Nomina_ctPlantillaNomina { get; set; }
        public virtual Nomina_ctTipoNomina Nomina_ctTipoNomina { get; set; }
        /// <summary>
        /// There is a second navigation to the same category type, so code must pick the right one
        /// of the two.
        /// </summary>
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
        public virtual Nomina_stNomina Nomina_stNomina { get; set; }

        /// <summary>
        /// ToList runs the query at once, so the returned list needs no further database access,
        /// and every row in the table is loaded.
        /// </summary>
        public static List<Deducciones_ctDeduccion> ObtenDeducciones_ctDeduccion()
        {
            var db = new bdNovaEntities();
            return db.Deducciones_ctDeduccion.ToList();
        }

        public static List<Catalogos_ctPeriodoNomina> ObtenCatalogos_ctPeriodoNomina()
        {
            var db = new bdNovaEntities();
            return db.Catalogos_ctPeriodoNomina.ToList();
        }
        
        public static List<Convenios_stConvenioLaboralTrabajadorCategoria> ObtenConvenios_stConvenioLaboralTrabajadorCategoria()
        {
            var db = new bdNovaEntities();
            // Include loads the related Convenios_stConvenioLaboralTrabajador with each category
            // in the same query, so it is available on the returned objects.
            return db.Convenios_stConvenioLaboralTrabajadorCategoria
                .Include("Convenios_stConvenioLaboralTrabajador")
                .ToList();
        }
    }
}
