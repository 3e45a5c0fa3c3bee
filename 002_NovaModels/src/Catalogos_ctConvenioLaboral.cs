/*
 * Maps a labor agreement row with a short key, a name, two legend strings and an optional link to
 * an agreement type. It also holds four collections of dependent rows, which the constructor
 * creates empty. A second partial declaration attaches a metadata class through MetadataType,
 * whose attributes then apply to these properties.
 */
namespace Nova.Models
{
	using System;
	using System.Collections.Generic;
	using System.Data.Entity;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	
    public partial class Catalogos_ctConvenioLaboral
    {

        public Catalogos_ctConvenioLaboral()
        {

            // All four collection properties get an empty set here; the single
            // Catalogos_ctConvenioLaboralTipo reference is left null until it is set or loaded.
            this.Capacitacion_PersonalPermitidoConvenioLaboral = new HashSet<Capacitacion_PersonalPermitidoConvenioLaboral>();
            this.Catalogos_ctPeriodoSalarioDiarioIntegrado = new HashSet<Catalogos_ctPeriodoSalarioDiarioIntegrado>();
            this.Convenios_stRelacionConvenioLaboral = new HashSet<Convenios_stRelacionConvenioLaboral>();
            this.GrupoRolAplicacionConvenioLaboral = new HashSet<GrupoRolAplicacionConvenioLaboral>();

        }


        public short IdConvenioLaboral { get; set; }

        public string ConvenioLaboral { get; set; }

        /// <summary>
        /// Nullable to match the int key of Catalogos_ctConvenioLaboralTipo; a null value means the
        /// agreement has no type, and the navigation below is then null as well.
        /// </summary>
        public Nullable<int> IdConvenioLaboralTipo { get; set; }

        public string LeyendaTipoContrato { get; set; }

        public string LeyendaTipoContratoOpcion { get; set; }



        public virtual ICollection<Capacitacion_PersonalPermitidoConvenioLaboral> Capacitacion_PersonalPermitidoConvenioLaboral { get; set; }

        /// <summary>
        /// The reference side of the link whose collection side is
        /// Catalogos_ctConvenioLaboralTipo.Catalogos_ctConvenioLaboral; it is virtual so the
        /// framework can override it.
        /// </summary>
        public virtual Catalogos_ctConvenioLaboralTipo Catalogos_ctConvenioLaboralTipo { get; set; }

        public virtual ICollection<Catalogos_ctPeriodoSalarioDiarioIntegrado> Catalogos_ctPeriodoSalarioDiarioIntegrado { get; set; }

        public virtual ICollection<Convenios_stRelacionConvenioLaboral> Convenios_stRelacionConvenioLaboral { get; set; }

        public virtual ICollection<GrupoRolAplicacionConvenioLaboral> GrupoRolAplicacionConvenioLaboral { get; set; }

    }

    [MetadataType(typeof(Catalogos_ctConvenioLaboralMetaData))]
    public partial class Catalogos_ctConvenioLaboral
    {

    }
}
