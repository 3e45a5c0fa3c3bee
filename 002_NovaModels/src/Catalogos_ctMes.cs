/*
 * Maps a month row with a short key, a name, an order and an abbreviation, and links the month to
 * seven collections of dependent rows in the quincena, perception, planning, budget and payroll
 * areas. The constructor creates each collection empty, so new instances can take related rows
 * without null checks.
 */
namespace Nova.Models
{
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations.Schema;
	
public partial class Catalogos_ctMes
{

    public Catalogos_ctMes()
    {

        // Each of the seven collection properties gets its own empty HashSet here.
        this.Catalogos_ctQuincenaMes = new HashSet<Catalogos_ctQuincenaMes>();
        this.Percepciones_stPercepcionesCalendarizadas = new HashSet<Percepciones_stPercepcionesCalendarizadas>();
        this.Poa_Calendario = new HashSet<Poa_Calendario>();
        this.Poa_ComprasConsolidadas = new HashSet<Poa_ComprasConsolidadas>();
        this.Poa_EstructuraProgramaticaEstatalActividadAñoMetas = new HashSet<Poa_EstructuraProgramaticaEstatalActividadAñoMetas>();
        this.Poa_Presupuesto = new HashSet<Poa_Presupuesto>();
        this.Nomina_stNomina = new HashSet<Nomina_stNomina>();

    }


    public short IdMes { get; set; }

    public string Mes { get; set; }

    /// <summary>
    /// Orden is a string, so sorting on it compares text, not numbers: "10" sorts before "2" unless
    /// the values are padded, as in "02".
    /// </summary>
    public string Orden { get; set; }

    /// <summary>
    /// No length limit is enforced in this class.
    /// </summary>
    public string Abreviatura { get; set; }



    public virtual ICollection<Catalogos_ctQuincenaMes> Catalogos_ctQuincenaMes { get; set; }

    public virtual ICollection<Percepciones_stPercepcionesCalendarizadas> Percepciones_stPercepcionesCalendarizadas { get; set; }

    public virtual ICollection<Poa_Calendario> Poa_Calendario { get; set; }

    public virtual ICollection<Poa_ComprasConsolidadas> Poa_ComprasConsolidadas { get; set; }

    public virtual ICollection<Poa_EstructuraProgramaticaEstatalActividadAñoMetas> Poa_EstructuraProgramaticaEstatalActividadAñoMetas { get; set; }

    public virtual ICollection<Poa_Presupuesto> Poa_Presupuesto { get; set; }

    public virtual ICollection<Nomina_stNomina> Nomina_stNomina { get; set; }

}

}
