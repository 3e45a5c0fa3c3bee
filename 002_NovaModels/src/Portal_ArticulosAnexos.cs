/*
 * Entity holding the key of an attachment to a portal article.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Portal_ArticulosAnexos
    {
        public int IdArticuloAnexo { get; set; }
    }
}
