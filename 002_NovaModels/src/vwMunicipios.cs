namespace Nova.Models
{
    using System;
    
    public partial class vwMunicipios : Municipios
    {
    }
}
