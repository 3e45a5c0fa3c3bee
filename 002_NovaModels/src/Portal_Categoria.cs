/*
 * Portal category entity whose key is a short, not an int.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Portal_Categoria
    {
        public short IdCategoria { get; set; }
    }
}
