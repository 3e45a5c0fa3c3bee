/*
 * Describes one physical structure on a campus: type, state, material and status ids, a name, and
 * an optional building id. It references each catalog entity and collects the stHorarioDetalle
 * rows linked to it.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    
    public class stEstructuraCampus
    {
        public stEstructuraCampus()
        {
            // The collection starts as an empty HashSet, so schedule details can be added at once
            // without a null check. Assigning through the setter can still replace it with null.
            this.stHorarioDetalle = new HashSet<stHorarioDetalle>();
        }
    
        public short IdEstructuraCampus { get; set; }
        public short IdEstructura { get; set; }
        public short IdCampus { get; set; }
        public short IdTipoEstructura { get; set; }
        public short IdEstadoEstructura { get; set; }
        public short IdMaterialEstructura { get; set; }
        public short IdStatusEstructura { get; set; }
        public string Nombre { get; set; }
        public Nullable<short> IdEdificio { get; set; }
    
        public virtual ctEstadoEstructura ctEstadoEstructura { get; set; }
        public virtual ctEstructura ctEstructura { get; set; }
        public virtual ctMaterialEstructura ctMaterialEstructura { get; set; }
        public virtual ctStatusEstructura ctStatusEstructura { get; set; }
        public virtual ctTipoEstructura ctTipoEstructura { get; set; }
        public virtual ICollection<stHorarioDetalle> stHorarioDetalle { get; set; }
    }
}
