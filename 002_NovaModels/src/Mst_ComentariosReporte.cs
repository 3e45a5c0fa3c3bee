/*
 * Comment entity on a report, holding its text, date, the IdConvenioLaboralTrabajadorCategoria
 * key, a short report status and a Publico flag. Navigation properties reach the status, the
 * report and the record behind that key. Validation for these fields comes from
 * MstComentariosReporteMetaData.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Mst_ComentariosReporte
    {
        public int IdComentarioReporte { get; set; }
        public string ComentarioReporte { get; set; }
        public System.DateTime FechaComentarioReporte { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdEstatusReporte { get; set; }
        public bool Publico { get; set; }
        public int IdReporte { get; set; }
    
        public virtual Mst_EstatusReporte Mst_EstatusReporte { get; set; }
        public virtual Mst_Reporte Mst_Reporte { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
