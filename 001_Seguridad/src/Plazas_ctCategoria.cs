/*
 * Defines a category with its name, Clave and equivalence name, the short ids of its
 * relación-convenio pair and its clasificación laboral, and optional order, level and sub-category
 * data. Its three collections hold the group scope rows, hourly cost periods and plaza
 * distributions that refer to it by the short IdCategoria.
 */
namespace Seguridad
{
    using System;
    using System.Collections.Generic;
    
    public class Plazas_ctCategoria
    {
        /// <summary>
        /// Starts the three child sets empty so rows can be attached right away.
        /// </summary>
        public Plazas_ctCategoria()
        {
            this.GrupoRolAplicacionCategoria = new HashSet<GrupoRolAplicacionCategoria>();
            this.Plazas_ctCostoHoraJornada = new HashSet<Plazas_ctCostoHoraJornada>();
            this.Plazas_stDistribucionPlazaCategoria = new HashSet<Plazas_stDistribucionPlazaCategoria>();
        }
    
        /// <summary>
        /// IdCategoria is a short, and each child class here stores it as a short too, so keys stay
        /// within 32767 positive values.
        /// </summary>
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
        /// <summary>
        /// EsUpdate is a nullable bool, so it has three states: true, false and null.
        /// </summary>
        public Nullable<bool> EsUpdate { get; set; }
        public string SubCategoria { get; set; }
        public Nullable<int> Nivel { get; set; }

        public virtual Catalogos_ctClasificacionLaboral Catalogos_ctClasificacionLaboral { get; set; }
        public virtual Convenios_stRelacionConvenioLaboral Convenios_stRelacionConvenioLaboral { get; set; }
        public virtual ICollection<GrupoRolAplicacionCategoria> GrupoRolAplicacionCategoria { get; set; }
        public virtual ICollection<Plazas_ctCostoHoraJornada> Plazas_ctCostoHoraJornada { get; set; }
        public virtual ICollection<Plazas_stDistribucionPlazaCategoria> Plazas_stDistribucionPlazaCategoria { get; set; }
    }
}
