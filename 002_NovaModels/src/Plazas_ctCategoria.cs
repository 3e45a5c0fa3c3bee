namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class Plazas_ctCategoria
    {
        public Plazas_ctCategoria()
        {
            this.GrupoRolAplicacionCategoria = new HashSet<GrupoRolAplicacionCategoria>();
            this.Plazas_ctCostoHoraJornada = new HashSet<Plazas_ctCostoHoraJornada>();
            this.Plazas_stDistribucionPlazaCategoria = new HashSet<Plazas_stDistribucionPlazaCategoria>();
        }
    
        public short IdCategoria { get; set; }
        public string Categoria { get; set; }
        public short IdRelacionConvenioLaboral { get; set; }
        public string Clave { get; set; }
        public string NombreEquivalencia { get; set; }
        public bool EsHomologado { get; set; }
        public short IdClasificacionLaboral { get; set; }
        public Nullable<short> OrdenEstructuraOrganica { get; set; }
        public string CategoriaAnteriorNova { get; set; }
        public string ClaveCategoriaAnteriorNova { get; set; }
        public Nullable<bool> EsUpdate { get; set; }
        public string SubCategoria { get; set; }
        public Nullable<int> Nivel { get; set; }
        public bool CalcularNominaDiasCalendario { get; set; }
    
        public virtual Catalogos_ctClasificacionLaboral Catalogos_ctClasificacionLaboral { get; set; }
        public virtual Convenios_stRelacionConvenioLaboral Convenios_stRelacionConvenioLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionCategoria> GrupoRolAplicacionCategoria { get; set; }
        public virtual ICollection<Plazas_ctCostoHoraJornada> Plazas_ctCostoHoraJornada { get; set; }
        public virtual ICollection<Plazas_stDistribucionPlazaCategoria> Plazas_stDistribucionPlazaCategoria { get; set; }
        public virtual Catalogos_ctJornadaLaboral Catalogos_ctJornadaLaboral { get; set; }
    }
}
