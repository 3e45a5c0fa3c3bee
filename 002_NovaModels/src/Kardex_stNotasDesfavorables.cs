/*
 * Entity for a note recorded against a trabajador, holding the note text, its date, the UserId
 * that wrote it and a creation timestamp.
 */
namespace Nova.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Web;

    /// <summary>
    /// MetadataType makes the data annotations declared on Kardex_stNotasDesfavorablesMetadata,
    /// such as validation and display attributes, apply to these properties.
    /// </summary>
    [MetadataType(typeof(Kardex_stNotasDesfavorablesMetadata))]
    

    public class Kardex_stNotasDesfavorables
    {
        public int IdTrabajadorNotaDesfavorable { get; set; }
        public int IdTrabajador { get; set; }
        public string NotaDesfavorable { get; set; }
        public System.DateTime FechaNotaDesfavorable { get; set; }
        public int UserId { get; set; }
        public System.DateTime FechaCreacion { get; set; }

        public virtual Kardex_ctTrabajador Kardex_ctTrabajador { get; set; }
    }
}
