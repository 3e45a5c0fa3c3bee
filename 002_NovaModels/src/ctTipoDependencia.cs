/*
 * Catalog row with a short id and a Nombre. The ctServicioSocialEmpresa rows whose optional
 * IdTipoDependencia points here are collected in a set that starts empty.
 */
namespace Nova.Models
{
    using System.Collections.Generic;
    
    public partial class ctTipoDependencia
    {
        public ctTipoDependencia()
        {
            this.ctServicioSocialEmpresa = new HashSet<ctServicioSocialEmpresa>();
        }
    
        public short IdTipoDependencia { get; set; }
        public string Nombre { get; set; }
    
        public virtual ICollection<ctServicioSocialEmpresa> ctServicioSocialEmpresa { get; set; }
    }
}
