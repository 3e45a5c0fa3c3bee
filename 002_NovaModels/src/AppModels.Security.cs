/*
 * Entity classes for two role schemes: Rol and RolAplicacion join roles to applications by int
 * ids, while the Satelites_ classes tie an application to its items and roles by short ids and
 * record, per item and role, whether access is allowed. Each class pairs id properties with
 * navigation properties to the related objects, and setting one does not update the other.
 */
using System;
using System.Collections.Generic;

namespace Nova.Models
{
    public class Rol
    {
        /// <summary>
        /// Collections start empty, not null, so items can be added at once; with no Equals
        /// override here the HashSet compares by reference, so two objects with one id both stay.
        /// </summary>
        public Rol()
        {
            RolAplicacion = new HashSet<RolAplicacion>();
        }

        public int IdRol { get; set; }
        public string Rol1 { get; set; }

        public virtual ICollection<RolAplicacion> RolAplicacion { get; set; }
    }

    public class RolAplicacion
    {
        public RolAplicacion()
        {
            AccesoRolAplicacion = new HashSet<AccesoRolAplicacion>();
        }

        public int IdRolAplicacion { get; set; }
        /// <summary>
        /// IdRol and IdAplicacion match the Rol and Aplicacion navigations below, so each row joins
        /// one role to one application.
        /// </summary>
        public int IdRol { get; set; }
        public int IdAplicacion { get; set; }

        public virtual ICollection<AccesoRolAplicacion> AccesoRolAplicacion { get; set; }
        public virtual Aplicacion Aplicacion { get; set; }
        public virtual Rol Rol { get; set; }
    }

    public class Satelites_ctAplicacion
    {
        public Satelites_ctAplicacion()
        {
            Satelites_ctItems = new HashSet<Satelites_ctItems>();
            Satelites_ctRole = new HashSet<Satelites_ctRole>();
        }

        public short IdAplicacion { get; set; }
        public string Nombre { get; set; }
        public string Url { get; set; }
        public string Descripcion { get; set; }

        public virtual ICollection<Satelites_ctItems> Satelites_ctItems { get; set; }
        public virtual ICollection<Satelites_ctRole> Satelites_ctRole { get; set; }
    }

    public class Satelites_ctItems
    {
        public Satelites_ctItems()
        {
            Satelites_stItemPermisos = new HashSet<Satelites_stItemPermisos>();
        }

        public short IdItem { get; set; }
        public short IdAplicacion { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Nullable, unlike IdRolePadre on Satelites_ctRole, so an item may have no IdPadre value.
        /// </summary>
        public short? IdPadre { get; set; }
        public short Posicion { get; set; }
        public string Icono { get; set; }
        public bool Habilitado { get; set; }
        public string Url { get; set; }
        public bool LigaDesHabilitada { get; set; }
        public string Etiquetas { get; set; }
        public string Resumen { get; set; }

        public virtual Satelites_ctAplicacion Satelites_ctAplicacion { get; set; }
        public virtual ICollection<Satelites_stItemPermisos> Satelites_stItemPermisos { get; set; }
    }

    public class Satelites_ctRole
    {
        public short IdRole { get; set; }
        public short IdAplicacion { get; set; }
        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public bool? PeriodoPrueba { get; set; }
        public DateTime? FechaCaducidad { get; set; }
        public bool? Privado { get; set; }
        public short IdRolePadre { get; set; }
        public string Grupo { get; set; }

        public virtual Satelites_ctAplicacion Satelites_ctAplicacion { get; set; }
    }

    public class Satelites_stItemPermisos
    {
        public int ItemPermiso { get; set; }
        public short IdItem { get; set; }
        public short? IdPermiso { get; set; }
        /// <summary>
        /// No Satelites_ctRole navigation backs this id, so roles are found by IdRole; IdPermiso
        /// may be null.
        /// </summary>
        public short IdRole { get; set; }
        public bool AccesoPermitido { get; set; }

        public virtual Satelites_ctItems Satelites_ctItems { get; set; }
    }
}
