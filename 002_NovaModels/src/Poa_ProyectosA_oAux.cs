/*
 * Declares flat result rows that put project-year, tree, area budget and state programmatic
 * structure data into single objects. None of them has navigation properties or validation rules,
 * and none computes anything. Every value is whatever the code that fills the row assigns.
 */
namespace Nova.Models
{
    public partial class Poa_ProyectosAñoArbolesAux
    {
        public short IdProyectosAño { get; set; }
        public short IdProyectos { get; set; }
        public int Numero { get; set; }
        public string Proyecto { get; set; }
        public int IdProyectoArbol { get; set; }
        public string DescripcionElementoObjetivos { get; set; }
        public string DescripcionElementoProblemas { get; set; }
        public short Año { get; set; }
        /// <summary>
        /// These two are int while the EsCerrado flags below are bool, so code that reads them
        /// compares numbers, not true or false.
        /// </summary>
        public int EsArbolObjetivos { get; set; }
        public int EsArbolProblemas { get; set; }
        public int IdEstructuraOrganica { get; set; }

        public bool EsCerradoArbolProblemas { get; set; }
        public bool EsCerradoArbolObjetivos { get; set; }
    }

    public partial class Poa_ProyectosAñoAux
    {
        /// <summary>
        /// This empty constructor does the same as the default one, since there are no collections
        /// to set up.
        /// </summary>
        public Poa_ProyectosAñoAux()
        {
        }

        public short IdProyectosAño { get; set; }
        public short Año { get; set; }
        public bool EsCerradoArbolObjetivos { get; set; }
        public bool EsCerradoArbolProblemas { get; set; }
        public short IdProyectos { get; set; }
        public short IdPeriodoSexenal { get; set; }
        /// <summary>
        /// ConteoAreas has no counterpart on Poa_ProyectosAño, so the query that fills the row must
        /// supply it.
        /// </summary>
        public int ConteoAreas { get; set; }
        public string Proyecto { get; set; }
        /// <summary>
        /// The start and end years are strings, unlike the short Año, so sorting or comparing them
        /// is textual.
        /// </summary>
        public string AñoInicial { get; set; }
        public string AñoFinal { get; set; }
    }

    public partial class ProyectosAñoAreaPresupuestoAux
    {
        /// <summary>
        /// Año is int here but short on the entity types.
        /// </summary>
        public int Año { get; set; }
        public string Proyecto { get; set; }
        public string EstructuraOrganica { get; set; }
        public string Usuario { get; set; }
        public string TipoElementoObjetivos { get; set; }
        public decimal Presupuesto { get; set; }

        public int IdPadreElementoObjetivos { get; set; }
        public int IdMir { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string ResumenNarrativo { get; set; }
    }

    public partial class ProyectosAñoAreaPresupuestoPOAAux
    {
        /// <summary>
        /// Shares its first ten properties with ProyectosAñoAreaPresupuestoAux and adds state
        /// programmatic structure columns. The two types are unrelated, so a change to one has to
        /// be copied to the other.
        /// </summary>
        public int Año { get; set; }
        public string Proyecto { get; set; }
        public string EstructuraOrganica { get; set; }
        public string Usuario { get; set; }
        public string TipoElementoObjetivos { get; set; }
        public decimal Presupuesto { get; set; }
        public int IdPadreElementoObjetivos { get; set; }
        public int IdMir { get; set; }
        public int IdConvenioLaboralTrabajadorCategoria { get; set; }
        public string ResumenNarrativo { get; set; }
        public string ProyectoEstatal { get; set; }
        public string Actividad { get; set; }
        public string Programa { get; set; }
        public string Subprograma { get; set; }
        public int IdEstructuraProgramaticaEstatal { get; set; }
        public int IdEstructuraProgramaticaEstatalActividadAño { get; set; }

    }
}
