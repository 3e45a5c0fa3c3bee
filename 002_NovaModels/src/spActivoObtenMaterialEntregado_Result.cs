namespace Nova.Models
{
    using System;
    
    public partial class spActivoObtenMaterialEntregado_Result
    {
    }
}
