namespace Nova.Models
{
    using System;
    
    // Localidades.cs devuelve esta vista como IEnumerable<Municipios>
    public partial class vwMunicipios : Municipios
    {
    }
}
