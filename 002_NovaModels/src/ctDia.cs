/*
 * Named record with an abbreviation that owns stHorarioDetalle entries. The set starts empty so
 * entries can be added without a null check.
 */
namespace Nova.Models
{
    using System.Collections.Generic;

    public class ctDia
    {
        public ctDia()
        {
            this.stHorarioDetalle = new HashSet<stHorarioDetalle>();
        }

        public short IdDia { get; set; }
        public string Nombre { get; set; }
        public string Abreviatura { get; set; }

        public virtual ICollection<stHorarioDetalle> stHorarioDetalle { get; set; }
    }
}
