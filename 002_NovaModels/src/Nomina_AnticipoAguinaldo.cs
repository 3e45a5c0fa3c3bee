/*
 * Links a bonus-advance record, by its key, to one worker.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Nomina_AnticipoAguinaldo
    {
        public int IdAnticipoAguinaldo { get; set; }
        public int IdTrabajador { get; set; }
    }
}
