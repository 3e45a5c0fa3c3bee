/*
 * Portal article type: a short key and its descriptive name.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Portal_TipoArticulo
    {
        public short IdTipoArticulo { get; set; }
        public string TipoArticulo { get; set; }
    }
}
