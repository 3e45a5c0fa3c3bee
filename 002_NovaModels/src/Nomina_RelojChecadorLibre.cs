namespace Nova.Models
{
    using System;
    
    public partial class Nomina_RelojChecadorLibre
    {
        public int IdRelojChecadorLibre { get; set; }
    }
}
