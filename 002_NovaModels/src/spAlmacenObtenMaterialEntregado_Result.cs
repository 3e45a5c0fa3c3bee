namespace Nova.Models
{
    using System;
    
    public partial class spAlmacenObtenMaterialEntregado_Result
    {
    }
}
