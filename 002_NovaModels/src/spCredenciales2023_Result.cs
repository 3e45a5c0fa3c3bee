namespace Nova.Models
{
    using System;
    
    public partial class spCredenciales2023_Result
    {
    }
}
