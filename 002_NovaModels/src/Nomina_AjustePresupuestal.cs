/*
 * Holds only the integer key of a budget adjustment record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_AjustePresupuestal
    {
        public int IdNominaAjustePresupuestal { get; set; }
    }
}
