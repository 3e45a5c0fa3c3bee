/*
 * Entity holding the key that links a portal article to a category.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Portal_ArticulosCategoria
    {
        public int IdArticuloCategoria { get; set; }
    }
}
