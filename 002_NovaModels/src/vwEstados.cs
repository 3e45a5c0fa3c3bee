namespace Nova.Models
{
    using System;
    
    // Localidades.cs devuelve esta vista como IEnumerable<Estados>
    public partial class vwEstados : Estados
    {
    }
}
