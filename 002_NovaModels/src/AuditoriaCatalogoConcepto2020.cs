/*
 * Part of a partial class, and this part holds one int property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class AuditoriaCatalogoConcepto2020
    {
        public int IdAuditoriaCatalogoConcepto { get; set; }
    }
}
