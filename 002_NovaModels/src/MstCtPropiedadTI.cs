/*
 * Property catalog entity tied to one device by IdDispositivo. Its constructor makes the value
 * collection empty, so values can be added right away.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class MstctPropiedadTI
    {
        public MstctPropiedadTI()
        {
            this.MstPropiedadDispositivo = new HashSet<MstPropiedadDispositivo>();
        }
    
    
        public int IdPropiedadTI { get; set; }
        public string Propiedad { get; set; }
        public int IdDispositivo { get; set; }
    
        public virtual MstctDispositivo MstctDispositivo { get; set; }
        public virtual ICollection<MstPropiedadDispositivo> MstPropiedadDispositivo { get; set; }
    }
}
