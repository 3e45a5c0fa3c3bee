/*
 * Maps a funding source row with a short key, a required source type, a description, a year and an
 * optional validity flag. Its MetadataType attribute names Catalogos_ctFuentesMetaData, whose
 * attributes apply to these properties. It also holds two collections of requisition rows, which
 * the constructor creates empty.
 */
namespace Nova.Models
{
	using System;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
[MetadataType(typeof(Catalogos_ctFuentesMetaData))]
public partial class Catalogos_ctFuenteFinanciamiento
{

    public Catalogos_ctFuenteFinanciamiento()
    {

        this.ServicioRequisicionesEventosDetalle = new HashSet<ServicioRequisicionesEventosDetalle>();
        this.ServiciosRequisicionServicios = new HashSet<ServiciosRequisicionServicios>();

    }


    public short IdFuenteFinanciamiento { get; set; }

    /// <summary>
    /// Required key that backs the Catalogos_ctTipoFuente navigation, so every funding source has a
    /// type.
    /// </summary>
    public short IdTipoFuente { get; set; }

    public string Descripcion { get; set; }

    public short Año { get; set; }

    /// <summary>
    /// A nullable bool has three states: true, false and null, so a null value is neither valid nor
    /// invalid.
    /// </summary>
    public Nullable<bool> Vigente { get; set; }



    public virtual Catalogos_ctTipoFuente Catalogos_ctTipoFuente { get; set; }

    public virtual ICollection<ServicioRequisicionesEventosDetalle> ServicioRequisicionesEventosDetalle { get; set; }

    public virtual ICollection<ServiciosRequisicionServicios> ServiciosRequisicionServicios { get; set; }

}

}
