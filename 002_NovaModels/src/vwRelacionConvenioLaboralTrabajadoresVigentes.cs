/*
 * Row joining a worker to one labour agreement assignment: the category, agreement, distribution
 * slot and organic structure ids, the worker's names, the cancel and commission flags, and the
 * creation, start and end dates. The creation and agreement start dates are always set, while
 * FechaTermino and FechaTerminoConvenio are nullable, unlike
 * vwIdConvenioLaboralTrabajadorCategoria, where FechaTerminoConvenio is required.
 */
namespace Nova.Models
{
    using System;
    
    public partial class vwRelacionConvenioLaboralTrabajadoresVigentes
    {
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public short IdCategoria { get; set; }
        public short IdConvenioLaboral { get; set; }
        public short IdConvenioLaboralTrabajador { get; set; }
        public int IdDistribucionPlazaCategoria { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public int IdTrabajador { get; set; }
        public string ApellidoMaterno { get; set; }
        public string ApellidoPaterno { get; set; }
        public string Categoria { get; set; }
        public string ConvenioLaboral { get; set; }
        public bool EsCancelado { get; set; }
        public bool EsComisionado { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public System.DateTime FechaInicioConvenio { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public Nullable<System.DateTime> FechaTerminoConvenio { get; set; }
        public string Nombre { get; set; }
        public string RelacionLaboral { get; set; }
        public int UserId { get; set; }
    }
}
