/*
 * An organisational-structure entry keyed by a short id, with a parent id, contact data, an
 * optional campus equivalence, optional coordinates, a study-mode id and a validity flag. It links
 * to Convenios_stConvenioLaboralTrabajadorCategoria, GrupoRolAplicacionEstructura and
 * Plazas_stDistribucionPlazaCategoria rows, each held in a set the constructor creates empty.
 */
namespace Seguridad
{
    using System;
    using System.Collections.Generic;
    
    public class Catalogos_ctEstructuraOrganica
    {
        public Catalogos_ctEstructuraOrganica()
        {
            this.Convenios_stConvenioLaboralTrabajadorCategoria = new HashSet<Convenios_stConvenioLaboralTrabajadorCategoria>();
            this.GrupoRolAplicacionEstructura = new HashSet<GrupoRolAplicacionEstructura>();
            this.Plazas_stDistribucionPlazaCategoria = new HashSet<Plazas_stDistribucionPlazaCategoria>();
        }
    
        public short IdEstructuraOrganica { get; set; }
        public string EstructuraOrganica { get; set; }
        /// <summary>
        /// Not nullable, so every entry carries some parent id value.
        /// </summary>
        public short IdEstructuraOrganicaPadre { get; set; }
        public Nullable<short> IdCampusEquivalencia { get; set; }
        public string Telefono { get; set; }
        public string Direccion { get; set; }
        public string CorreoElectronico { get; set; }
        /// <summary>
        /// Optional coordinates; either one can be null independently of the other.
        /// </summary>
        public Nullable<decimal> Longitud { get; set; }
        public Nullable<decimal> Latitud { get; set; }
        public short IdModalidadEstudio { get; set; }
        public bool EsVigente { get; set; }
    
        public virtual ICollection<Convenios_stConvenioLaboralTrabajadorCategoria> Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
        public virtual ICollection<GrupoRolAplicacionEstructura> GrupoRolAplicacionEstructura { get; set; }
        public virtual ICollection<Plazas_stDistribucionPlazaCategoria> Plazas_stDistribucionPlazaCategoria { get; set; }
    }
}
