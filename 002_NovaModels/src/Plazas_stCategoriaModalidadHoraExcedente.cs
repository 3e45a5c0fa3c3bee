/*
 * Declares a partial entity class keyed by the int IdCategoriaModalidadHoraExcedente.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Plazas_stCategoriaModalidadHoraExcedente
    {
        public int IdCategoriaModalidadHoraExcedente { get; set; }
    }
}
