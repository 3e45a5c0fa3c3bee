namespace Nova.Models
{
    using System;
    
    public partial class vwEstados : Estados
    {
    }
}
