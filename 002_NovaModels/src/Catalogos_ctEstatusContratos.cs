/*
 * Maps a contract status row with a short key, a name and an optional int order, plus the
 * Kardex_SolicitudEvaluaciones rows that carry it.
 */
namespace Nova.Models
{
	using System;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctEstatusContratos
{

    public Catalogos_ctEstatusContratos()
    {

        this.Kardex_SolicitudEvaluaciones = new HashSet<Kardex_SolicitudEvaluaciones>();

    }


    public short IdEstatusContratos { get; set; }

    public string EstatusContratos { get; set; }

    /// <summary>
    /// Nullable, so a row may have no order value at all.
    /// </summary>
    public Nullable<int> Orden { get; set; }



    public virtual ICollection<Kardex_SolicitudEvaluaciones> Kardex_SolicitudEvaluaciones { get; set; }

}

}
