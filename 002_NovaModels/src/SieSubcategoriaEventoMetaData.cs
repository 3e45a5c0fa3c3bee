/*
 * Makes SubCategoriaEvento required on SieSubcategoriaEvento and supplies its validation error
 * message.
 */
using System;
using System.ComponentModel.DataAnnotations;



namespace Nova.Models
{
    public class SieSubcategoriaEventoMetaData
    {
        [Required(ErrorMessage = "SubCategoriaEvento es un campo obligatorio")]
        public Object SubCategoriaEvento { get; set; }

    }
}
