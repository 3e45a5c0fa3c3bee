/*
 * Entity for one credential report: its type, date, study modality, the total reported as a short,
 * and two worker-category ids, the second for who filed it. The two navigations of the same worker
 * type are not paired with their Id fields in this class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;

namespace Nova.Models
{
    public class Credenciales_Reporte
    {
        public long IdCredencialesReporte { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public System.DateTime FechaReporte { get; set; }
        public short IdTipoReporte { get; set; }
        public short TotalReportadas { get; set; }
        public short IdModalidadEstudio { get; set; }
        public int IdConvenioLaboralTrabajadorCategoriaReporto { get; set; }
    
        public virtual Catalogos_ctModalidadEstudio Catalogos_ctModalidadEstudio { get; set; }
        public virtual Credenciales_TipoReporte Credenciales_TipoReporte { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria1 { get; set; }
    }
}
