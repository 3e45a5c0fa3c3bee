/*
 * Computes pay components for one worker-category record from the bdNovaEntities database.
 * getSueldoVigente builds a NominaParaContrato by scaling per-hour costs from
 * Plazas_ctCostoHoraJornada and reading a despensa amount from the vigente template. getSueldo,
 * getEficiencia and getAyudaDespensa share a pattern: they work out the current quincena, find the
 * matching Nomina_stNomina for the worker's labour relation and template group (falling back to
 * the latest one), wrap it in a Nomina_stNominaTrabajador, and dispatch on the relation name to a
 * calculator in Nova.Models.Calculos. All methods share the single context field.
 */
using Nova.Models.Calculos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    /// <summary>
    /// Result holder for getSueldoVigente. Each amount is rounded to two decimals before it is
    /// stored.
    /// </summary>
    public class NominaParaContrato
    {
        public decimal Sueldo { get; set; }
        public decimal AyudaParaDespensa { get; set; }
        public decimal MaterialDidactico { get; set; }
        public decimal Eficiencia { get; set; }
    }
    public class CalculadoraSueldo
    {

        /// <summary>
        /// One context per CalculadoraSueldo instance, created with the object and used by every
        /// method. Entities loaded by one call stay tracked for the later calls on the same
        /// instance.
        /// </summary>
        private bdNovaEntities db = new bdNovaEntities();
        /// <summary>
        /// Scans only the rows for idcategoria and returns the first one, in list order, whose
        /// validity window contains fecha and whose application date is on or before fecha's day.
        /// If no row qualifies, it returns null. When windows overlap, list order decides which row
        /// wins.
        /// </summary>
        private Plazas_ctCostoHoraJornada ObtenerCostoPorFecha(List<Plazas_ctCostoHoraJornada> tablaNomina, DateTime fecha, short idcategoria)
        {
            foreach (var p in tablaNomina.Where(a=>a.IdCategoria==idcategoria ).ToList())
            {
                DateTime dateInicio = Convert.ToDateTime(p.FechaInicio);
                DateTime dateTermino = Convert.ToDateTime(p.FechaTermino);
                DateTime dateAplicacion = Convert.ToDateTime(p.FechaAplicacion);
                // The start of the range compares full date and time; the end and the application
                // date are compared by day, so any time on the last day of validity is included.
                if ((fecha >= dateInicio && fecha.Date <= dateTermino.Date) && (fecha.Date >= dateAplicacion.Date))
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// Precondition: a worker row must exist for the id, a vigente despensa row must exist for
        /// its relation, and its Importe must be non-null. The worker's IdCategoria must have a
        /// cost row valid on fecha, since temp is dereferenced without a check.
        /// </summary>
        public NominaParaContrato getSueldoVigente(int IdConvenioLaboralTrabajadorCategoria , int horascargahoraria , DateTime fecha)
        {
            NominaParaContrato n = new NominaParaContrato();
            var trabajador = db.vwDatosAspirantesTrabajadoresHistorial.Where(a => a.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();
            // Takes the first template perception named exactly "AYUDA PARA DESPENSA" whose
            // template is vigente and belongs to the worker's labour relation.
            var buscaAyudaDespensa = db.Percepciones_stPlantillaNominaPercepciones.Where(s => (s.Percepciones_ctPercepcion.Percepcion == "AYUDA PARA DESPENSA") && (s.Nomina_ctPlantillaNomina.EsVigente) && s.Nomina_ctPlantillaNomina.IdRelacionConvenioLaboral == trabajador.IdRelacionConvenioLaboral).FirstOrDefault();
            // Math.Round with two digits uses banker's rounding, so 2.345 becomes 2.34 and 2.355
            // becomes 2.36.
            n.AyudaParaDespensa = Math.Round(buscaAyudaDespensa.Importe.Value, 2);
            // The whole cost table is read into memory with ToList before filtering by category
            // and date.
            var temp = ObtenerCostoPorFecha(db.Plazas_ctCostoHoraJornada.ToList(), fecha , trabajador.IdCategoria.Value);
                // Only the exact, case-sensitive text "ADMINISTRATIVO" takes the fixed 7 × 15
                // multiplier. Every other value, including null, scales by 2 × horascargahoraria.
                // For example, CostoPorHora 50 gives 50 × 7 × 15 = 5250 for ADMINISTRATIVO, and 50
                // × 2 × 20 = 2000 for another relation with 20 hours.
                if (trabajador.RelacionLaboral == "ADMINISTRATIVO")
                {
                    decimal sueldo = temp.CostoPorHora * 7 * 15;
                    n.Sueldo = Math.Round(sueldo, 2);
                }
                else
                {
                    decimal sueldo = temp.CostoPorHora * 2 * horascargahoraria;
                    n.Sueldo = Math.Round(sueldo, 2);
                }

                //CALCULA MATERIAL DIDACTICO
                if (trabajador.RelacionLaboral == "ADMINISTRATIVO")
                {
                    decimal MD = temp.CostoMaterialDidactico * 7 * 15;
                    n.MaterialDidactico = Math.Round(MD, 2);
                }
                else
                {
                    decimal MD = temp.CostoMaterialDidactico * 2 * horascargahoraria;
                    n.MaterialDidactico = Math.Round(MD, 2);
                }

                //CALCULA EFICIENCIA
                if (trabajador.RelacionLaboral == "ADMINISTRATIVO")
                {
                    decimal Efi = temp.CostoEficienciaJornada * 7 * 15;
                    n.Eficiencia = Math.Round(Efi, 2);
                }
                else
                {
                    decimal Efi = temp.CostoEficienciaJornada * 2 * horascargahoraria;
                    n.Eficiencia = Math.Round(Efi, 2);
                }
            return n;
        }
        /// <summary>
        /// Precondition: the worker row and at least one "SUELDO" nomina for its relation must
        /// exist. Returns the same nomTrabajador that the matching calculator ran on. If the
        /// relation name matches no case, it returns nom, a fresh object from the parameterless
        /// constructor.
        /// </summary>
        public Nomina_stNominaTrabajador getSueldo( int IdConvenioLaboralTrabajadorCategoria)
        {
       
            DateTime ahora = DateTime.Now;
            DateTime qnaini = DateTime.Now;
            DateTime qnafin = DateTime.Now;
            Nomina_stNominaTrabajador nom = new Nomina_stNominaTrabajador();

            // Splits the month into quincenas: days 1–15, or 16 to the last day. For example, on
            // day 20 of a 30-day month qnaini is the 16th and qnafin the 30th. Both are parsed at
            // midnight, so the exact-equality match below finds only stored dates with no time
            // part.
            if (ahora.Day > 15)
            {
                qnaini = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + "16");
                int ultimoDia = DateTime.DaysInMonth(qnaini.Year, qnaini.Month);
                qnafin = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + ultimoDia.ToString());
            }
            else
            {
                qnaini = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + "01");
                qnafin = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + "15");
            }

            var trabajador = db.vwDatosAspirantesTrabajadoresHistorial.Where(s => s.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

            Nomina_stNomina nomina = new Nomina_stNomina();

            nomina = db.Nomina_stNomina.Where(x => x.FechaInicio == qnaini && x.FechaTermino == qnafin &&
                                       x.Nomina_ctPlantillaNomina.IdRelacionConvenioLaboral == trabajador.IdRelacionConvenioLaboral && 
                                       x.Nomina_ctPlantillaNomina.Nomina_ctPlantillaGrupo.PlantillaGrupo=="SUELDO").FirstOrDefault();

            // If no nomina covers the current quincena exactly, falls back to the one with the
            // latest FechaTermino for the same relation and group, whatever its period.
            if (nomina == null)
            {
                nomina = db.Nomina_stNomina.Where(x => x.Nomina_ctPlantillaNomina.IdRelacionConvenioLaboral ==
                                                  trabajador.IdRelacionConvenioLaboral && x.Nomina_ctPlantillaNomina.Nomina_ctPlantillaGrupo.PlantillaGrupo == "SUELDO")
                                                  .OrderByDescending(s => s.FechaTermino).FirstOrDefault();
            }

            // Builds the worker's nomina entry from the chosen IdNomina. The switch reads the
            // relation name through this object's Nomina navigation, not through the nomina
            // variable.
            var nomTrabajador = new Nomina_stNominaTrabajador(nomina.IdNomina, IdConvenioLaboralTrabajadorCategoria, false, false, true, false, 0, 0);

            // The case labels must match RelacionConvenioLaboral text exactly, including case and
            // spacing. Each case hands nomTrabajador to one calculator and returns it after
            // CalcularSueldo.
            switch (nomTrabajador.Nomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral)
            {
                case "ADMINISTRATIVO-CONFIANZA":
                    NominaConfianza baseConfianza = new Nova.Models.Calculos.NominaConfianza(nomTrabajador);
                    baseConfianza.CalcularSueldo();
                    return nomTrabajador;
           
                case "ADMINISTRATIVO-BASE":
                    NominaBase nBase = new Nova.Models.Calculos.NominaBase(nomTrabajador);
                    nBase.CalcularSueldo();
                    return nomTrabajador;
                case "DOCENTE-CONTRATO":
               
                    NominaDocenteInterino nDocInterino = new Nova.Models.Calculos.NominaDocenteInterino(nomTrabajador);
                    nDocInterino.CalcularSueldo();
                    return nomTrabajador;

                case "DOCENTE-BASE":
               
                    NominaDocenteBase nDocBase = new Nova.Models.Calculos.NominaDocenteBase(nomTrabajador);
                    nDocBase.CalcularSueldo();
                    return nomTrabajador;

                case "DOCENTE-DEFINITIVO SPD":
                 
                    NominaDocenteDefinitivo nDocDef = new Nova.Models.Calculos.NominaDocenteDefinitivo(nomTrabajador);
                    nDocDef.CalcularSueldo();
                    return nomTrabajador;

                case "MANDO MEDIO-SUPERIOR":
             
                    NominaMandosMedios nMandMedios = new Nova.Models.Calculos.NominaMandosMedios(nomTrabajador);
                    nMandMedios.CalcularSueldo();
                    return nomTrabajador;

                case "ADMINISTRATIVO-CONTRATO":
                 
                    NominaInterinoAdministrativa nMandInterAdm = new Nova.Models.Calculos.NominaInterinoAdministrativa(nomTrabajador);
                    nMandInterAdm.CalcularSueldo();
                    return nomTrabajador;
            }

            return nom;
        }

        /// <summary>
        /// Uses the same quincena and "SUELDO" nomina lookup as getSueldo. Only
        /// "ADMINISTRATIVO-CONTRATO" returns a result, via CalcularEficiencia. The other six listed
        /// relations throw "no hay calculo de eficiencia", and unlisted ones return the empty nom.
        /// </summary>
        public Nomina_stNominaTrabajador getEficiencia(int IdConvenioLaboralTrabajadorCategoria)
        {
          
            DateTime ahora = DateTime.Now;
            DateTime qnaini = DateTime.Now;
            DateTime qnafin = DateTime.Now;
            Nomina_stNominaTrabajador nom = new Nomina_stNominaTrabajador();
         

            // Same quincena split as getSueldo: days 1–15, or 16 to the end of the month, both at
            // midnight.
            if (ahora.Day > 15)
            {
                qnaini = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + "16");
                int ultimoDia = DateTime.DaysInMonth(qnaini.Year, qnaini.Month);
                qnafin = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + ultimoDia.ToString());
            }
            else
            {
                qnaini = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + "01");
                qnafin = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + "15");
            }

            var trabajador = db.vwDatosAspirantesTrabajadoresHistorial.Where(s => s.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();

            Nomina_stNomina nomina = new Nomina_stNomina();

            nomina = db.Nomina_stNomina.Where(x => x.FechaInicio == qnaini && x.FechaTermino == qnafin &&
                                       x.Nomina_ctPlantillaNomina.IdRelacionConvenioLaboral == trabajador.IdRelacionConvenioLaboral && 
                                       x.Nomina_ctPlantillaNomina.Nomina_ctPlantillaGrupo.PlantillaGrupo=="SUELDO").FirstOrDefault();

            // Falls back to the latest "SUELDO" nomina for the relation when none matches the
            // current quincena exactly.
            if (nomina == null)
            {
                nomina = db.Nomina_stNomina.Where(x => x.Nomina_ctPlantillaNomina.IdRelacionConvenioLaboral ==
                                                  trabajador.IdRelacionConvenioLaboral && x.Nomina_ctPlantillaNomina.Nomina_ctPlantillaGrupo.PlantillaGrupo == "SUELDO")
                                                  .OrderByDescending(s => s.FechaTermino).FirstOrDefault();
            }

            var nomTrabajador = new Nomina_stNominaTrabajador(nomina.IdNomina, IdConvenioLaboralTrabajadorCategoria, false, false, true, false, 0, 0);

            switch (nomTrabajador.Nomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral)
            {
                case "ADMINISTRATIVO-CONFIANZA":
                    NominaConfianza baseConfianza = new Nova.Models.Calculos.NominaConfianza(nomTrabajador);
                    // Callers must expect this exception for every relation except
                    // ADMINISTRATIVO-CONTRATO.
                    throw new Exception("no hay calculo de eficiencia");

                case "ADMINISTRATIVO-BASE":
                    NominaBase nBase = new Nova.Models.Calculos.NominaBase(nomTrabajador);
                    throw new Exception("no hay calculo de eficiencia");
                case "DOCENTE-CONTRATO":

                    NominaDocenteInterino nDocInterino = new Nova.Models.Calculos.NominaDocenteInterino(nomTrabajador);
                    throw new Exception("no hay calculo de eficiencia");

                case "DOCENTE-BASE":

                    NominaDocenteBase nDocBase = new Nova.Models.Calculos.NominaDocenteBase(nomTrabajador);
                    throw new Exception("no hay calculo de eficiencia");

                case "DOCENTE-DEFINITIVO SPD":

                    NominaDocenteDefinitivo nDocDef = new Nova.Models.Calculos.NominaDocenteDefinitivo(nomTrabajador);
                    throw new Exception("no hay calculo de eficiencia");

                case "MANDO MEDIO-SUPERIOR":

                    NominaMandosMedios nMandMedios = new Nova.Models.Calculos.NominaMandosMedios(nomTrabajador);
                    throw new Exception("no hay calculo de eficiencia");

                // The only relation with an efficiency calculation. It returns the nomTrabajador
                // after CalcularEficiencia has run on it.
                case "ADMINISTRATIVO-CONTRATO":

                    NominaInterinoAdministrativa nMandInterAdm = new Nova.Models.Calculos.NominaInterinoAdministrativa(nomTrabajador);
                    nMandInterAdm.CalcularEficiencia();
                    return nomTrabajador;
            }

            return nom;
        }

        /// <summary>
        /// Same flow as getSueldo, but it looks up nominas whose template group is "AYUDA PARA
        /// DESPENSA" and calls CalcularAyudaDespensa on each of the seven relation types.
        /// </summary>
        public Nomina_stNominaTrabajador getAyudaDespensa(int IdConvenioLaboralTrabajadorCategoria)
        {
        
            DateTime ahora = DateTime.Now;
            DateTime qnaini = DateTime.Now;
            DateTime qnafin = DateTime.Now;
            Nomina_stNominaTrabajador nom = new Nomina_stNominaTrabajador();

            // Quincena boundaries are computed as in getSueldo. A despensa nomina must start and
            // end exactly on them to be picked first.
            if (ahora.Day > 15)
            {
                qnaini = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + "16");
                int ultimoDia = DateTime.DaysInMonth(qnaini.Year, qnaini.Month);
                qnafin = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + ultimoDia.ToString());
            }
            else
            {
                qnaini = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + "01");
                qnafin = DateTime.Parse(ahora.Year.ToString() + "-" + ahora.Month.ToString() + "-" + "15");
            }
            var trabajador = db.vwDatosAspirantesTrabajadoresHistorial.Where(s => s.IdConvenioLaboralTrabajadorCategoria == IdConvenioLaboralTrabajadorCategoria).FirstOrDefault();


            Nomina_stNomina nomina = new Nomina_stNomina();

            nomina = db.Nomina_stNomina.Where(x => x.FechaInicio == qnaini && x.FechaTermino == qnafin &&
                                       x.Nomina_ctPlantillaNomina.IdRelacionConvenioLaboral == trabajador.IdRelacionConvenioLaboral && x.Nomina_ctPlantillaNomina.Nomina_ctPlantillaGrupo.PlantillaGrupo=="AYUDA PARA DESPENSA").FirstOrDefault();
            // Falls back to the despensa nomina with the latest FechaTermino for the worker's
            // relation. If none exists, nomina stays null before IdNomina is read.
            if (nomina == null)
            {
                nomina = db.Nomina_stNomina.Where(x => x.Nomina_ctPlantillaNomina.IdRelacionConvenioLaboral ==
                                                 trabajador.IdRelacionConvenioLaboral && x.Nomina_ctPlantillaNomina.Nomina_ctPlantillaGrupo.PlantillaGrupo == "AYUDA PARA DESPENSA")
                                                 .OrderByDescending(s => s.FechaTermino).FirstOrDefault();
            }

            var nomTrabajador = new Nomina_stNominaTrabajador(nomina.IdNomina, IdConvenioLaboralTrabajadorCategoria, false, false, true, false, 0, 0);

            // The seven cases mirror getSueldo. An unmatched relation name returns the empty nom
            // instead of throwing.
            switch (nomTrabajador.Nomina.Nomina_ctPlantillaNomina.Convenios_stRelacionConvenioLaboral.RelacionConvenioLaboral)
            {
                case "ADMINISTRATIVO-CONFIANZA":
                    NominaConfianza baseConfianza = new Nova.Models.Calculos.NominaConfianza(nomTrabajador);
                    baseConfianza.CalcularAyudaDespensa();
                    return nomTrabajador;

                case "ADMINISTRATIVO-BASE":
                    NominaBase nBase = new Nova.Models.Calculos.NominaBase(nomTrabajador);
                    nBase.CalcularAyudaDespensa();
                    return nomTrabajador;
                case "DOCENTE-CONTRATO":

                    NominaDocenteInterino nDocInterino = new Nova.Models.Calculos.NominaDocenteInterino(nomTrabajador);
                    nDocInterino.CalcularAyudaDespensa();
                    return nomTrabajador;

                case "DOCENTE-BASE":

                    NominaDocenteBase nDocBase = new Nova.Models.Calculos.NominaDocenteBase(nomTrabajador);
                    nDocBase.CalcularAyudaDespensa();
                    return nomTrabajador;

                case "DOCENTE-DEFINITIVO SPD":

                    NominaDocenteDefinitivo nDocDef = new Nova.Models.Calculos.NominaDocenteDefinitivo(nomTrabajador);
                    nDocDef.CalcularAyudaDespensa();
                    return nomTrabajador;

                case "MANDO MEDIO-SUPERIOR":

                    NominaMandosMedios nMandMedios = new Nova.Models.Calculos.NominaMandosMedios(nomTrabajador);
                    nMandMedios.CalcularAyudaDespensa();
                    return nomTrabajador;

                case "ADMINISTRATIVO-CONTRATO":

                    NominaInterinoAdministrativa nMandInterAdm = new Nova.Models.Calculos.NominaInterinoAdministrativa(nomTrabajador);
                    nMandInterAdm.CalcularAyudaDespensa();
                    return nomTrabajador;
            }

            return nom;
        }

    }

}
