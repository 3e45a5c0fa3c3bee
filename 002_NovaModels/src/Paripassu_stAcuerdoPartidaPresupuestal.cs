/*
 * Declares a partial entity class keyed by the int IdAcuerdoPartidaPresupuestal.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Paripassu_stAcuerdoPartidaPresupuestal
    {
        public int IdAcuerdoPartidaPresupuestal { get; set; }
    }
}
