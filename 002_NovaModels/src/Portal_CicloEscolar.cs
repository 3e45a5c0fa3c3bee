/*
 * Entity holding the integer key of a portal school cycle.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Portal_CicloEscolar
    {
        public int IdPortalCicloEscolar { get; set; }
    }
}
