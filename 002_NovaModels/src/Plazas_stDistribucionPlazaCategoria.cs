namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Plazas_stDistribucionPlazaCategoria
    {
        public Plazas_stDistribucionPlazaCategoria()
        {
            this.Convenios_stConvenioLaboralTrabajadorCategoria = new HashSet<Convenios_stConvenioLaboralTrabajadorCategoria>();
        }
    
        public int IdDistribucionPlazaCategoria { get; set; }
        public short IdCategoria { get; set; }
        public short IdEstructuraOrganica { get; set; }
        public bool EsVacante { get; set; }
        public bool EsVigente { get; set; }
        public Nullable<bool> EsAutorizada { get; set; }
        public string Observacion { get; set; }
    
        public virtual Catalogos_ctEstructuraOrganica Catalogos_ctEstructuraOrganica { get; set; }
        public virtual ICollection<Convenios_stConvenioLaboralTrabajadorCategoria> Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual Plazas_ctCategoria Plazas_ctCategoria { get; set; }
    }
}
