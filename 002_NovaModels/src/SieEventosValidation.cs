/*
 * Adds validation to the SieEventos partial class by pointing MetadataType at SieEventosMetaData.
 * Its properties make category, subcategory, description and derived effects required. These rules
 * apply only where the property names match those in SieEventos.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    [MetadataType(typeof(SieEventosMetaData))]
    public partial class SieEventos
    {
    }

    public class SieEventosMetaData
    {
        [Required(ErrorMessage = "CategoriaEvento es un campo obligatorio")]
        public Object IdCategoriaEvento { get; set; }

        [Required(ErrorMessage = "SubCategoriaEvento es un campo obligatorio")]
        public Object IdSubcategoriaEvento { get; set; }

        [Required(ErrorMessage = "Descripcion es un campo obligatorio")]
        public Object Descripcion { get; set; }

        [Required(ErrorMessage = "EfectosDerivados es un campo obligatorio")]
        public Object EfectosDerivados { get; set; }

    }
}
