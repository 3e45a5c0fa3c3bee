/*
 * Part of a partial class; here it declares one int property.
 */
namespace Nova.Models
{
    using System;
    
    public partial class AuditoriaCatalogoConcepto2017
    {
        public int IdAuditoriaCatalogoConcepto { get; set; }
    }
}
