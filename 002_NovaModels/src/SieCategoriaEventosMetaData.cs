/*
 * Makes CategoriaEvento required on SieCategoriaEventos and supplies its error message.
 */
using System;
using System.ComponentModel.DataAnnotations;





namespace Nova.Models
{
    public class SieCategoriaEventosMetaData
    {
        [Required(ErrorMessage = "CategoriaEvento es un campo obligatorio")]
        public Object CategoriaEvento { get; set; }

    }
}
