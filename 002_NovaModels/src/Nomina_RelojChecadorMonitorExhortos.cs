/*
 * Holds only the integer key of a time clock exhort-monitor record.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorMonitorExhortos
    {
        public int IdRelojChecadorMonitorExhortos { get; set; }
    }
}
