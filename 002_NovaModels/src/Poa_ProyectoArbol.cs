/*
 * Describes one element that carries both an objectives description and a problems description for
 * the same project, year and worker. Each side has its own parent id and type id, and the class
 * also links to the related types, project and worker record.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Poa_ProyectoArbol
    {
        public Poa_ProyectoArbol()
        {
            // Empty HashSet, so Poa_Mir items can be added to a new element without a null check.
            this.Poa_Mir = new HashSet<Poa_Mir>();
        }

        public int IdProyectoArbol { get; set; }
        public string DescripcionElementoObjetivos { get; set; }
        public string DescripcionElementoProblemas { get; set; }
        public System.DateTime FechaActualizacion { get; set; }
        public System.DateTime FechaCreacion { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        /// <summary>
        /// Non-nullable, so every row stores a parent id for both sides.
        /// </summary>
        public int IdPadreElementoObjetivos { get; set; }
        public int IdPadreElementoProblemas { get; set; }
        public short IdProyectos { get; set; }
        public short IdTipoElementoObjetivos { get; set; }
        public short IdTipoElementoProblemas { get; set; }
        public short AñoArbol { get; set; }
        public bool EsActividadNueva { get; set; }
        public virtual ICollection<Poa_Mir> Poa_Mir { get; set; }
        public virtual Poa_Proyectos Poa_Proyectos { get; set; }
        public virtual Poa_TipoElementoObjetivos Poa_TipoElementoObjetivos { get; set; }
        public virtual Poa_TipoElementoProblemas Poa_TipoElementoProblemas { get; set; }
        public virtual Convenios_stConvenioLaboralTrabajadorCategoria Convenios_stConvenioLaboralTrabajadorCategoria { get; set; }
    }
}
