/*
 * Defines the consolidated-purchase record keyed by year, month and partida, and attaches
 * required-field validation to it through a separate metadata class, so the entity's own
 * properties carry no attributes.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    /// <summary>
    /// MetadataType makes DataAnnotations read the attributes declared on same-named properties of
    /// ComprasConsolidadasMetaData as if they were on this class.
    /// </summary>
    [MetadataType(typeof(ComprasConsolidadasMetaData))]
    public class Poa_ComprasConsolidadas
    {
        #region Propiedades
        public int IdComprasConsolidadas { get; set; }
        public short Año { get; set; }
        public short IdMes { get; set; }
        public int IdPartidas { get; set; }
        #endregion

        #region Relaciones
        public virtual Catalogos_ctMes Catalogos_ctMes { get; set; }
        public virtual Poa_Partidas Poa_Partidas { get; set; }
        #endregion

    }

    public class ComprasConsolidadasMetaData
    {
        [Required(ErrorMessage = "Campo año requerido")]
        [Display(Name = "Año")]
        public object Año { get; set; }

        [Required(ErrorMessage = "Campo mes requerido")]
        [Display(Name = "Mes")]
        public object IdMes { get; set; }

        [Required(ErrorMessage = "Campo partida requerido")]
        [Display(Name = "Partida")]
        public object IdPartidas { get; set; }
    }
}
