namespace Nova.Models
{
    using System;
    
    public partial class Pensiones_stPensionesTrabajador
    {
        public int IdPensionTrabajador { get; set; }
        public int IdTrabajador { get; set; }
        public bool AplicaSoloSueldo { get; set; }
    }
}
