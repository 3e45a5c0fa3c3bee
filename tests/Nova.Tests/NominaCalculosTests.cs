/*
 * Unit tests for the payroll calculators and date helpers. Each test builds a
 * Nomina_stNominaTrabajador object graph in memory, runs one calculator's Calcular, and checks the
 * lists and variables that the calculator fills. The factories Convenio, Nomina, NominaAguinaldo,
 * Falta, NominaFaltas, NominaCredito and NominaPension share fixed ids: worker 7,
 * convenio-categoría 5, category 9, and percepción template rows numbered from 1 in the order
 * their names are passed. Sueldo's non-public CalcularDiferenciasCreditos is called through
 * reflection. Two tests switch the thread culture and restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading;
using Nova.Libraries;
using Nova.Models;
using Nova.Models.Calculos.Percepciones;
using Nova.Models.IncidenciaPermiso;
using Nova.Models.Nomina;
using Xunit;

namespace Nova.Tests
{
    public class NominaCalculosTests
    {
        // Trabajador 7 en la categoría 5, con la plantilla de la nómina que se le pase
        static Convenios_stConvenioLaboralTrabajadorCategoria Convenio(string categoria = "SUPERVISOR")
        {
            // Several calculators match on these ids. Tests pass convenio 5 and category 9 again
            // in variables and cost rows so those rows are found.
            return new Convenios_stConvenioLaboralTrabajadorCategoria
            {
                IdConvenioLaboralTrabajadorCategoria = 5,
                Convenios_stConvenioLaboralTrabajador = new Convenios_stConvenioLaboralTrabajador
                {
                    IdTrabajador = 7,
                    Kardex_ctTrabajador = new Kardex_ctTrabajador { IdTrabajador = 7, EsCuotaSindical = true }
                },
                Plazas_stDistribucionPlazaCategoria = new Plazas_stDistribucionPlazaCategoria
                {
                    Plazas_ctCategoria = new Plazas_ctCategoria { IdCategoria = 9, Categoria = categoria }
                }
            };
        }

        /// <summary>
        /// Builds a payroll for worker 7 covering the given period, with one template row per
        /// percepción name.
        /// </summary>
        static Nomina_stNominaTrabajador Nomina(DateTime inicio, DateTime termino, params string[] percepciones)
        {
            var nt = new Nomina_stNominaTrabajador { Nomina_stNomina = new Nomina_stNomina { FechaInicio = inicio, FechaTermino = termino } };
            // Template row ids start at 1, so percepciones[0] is IdPlantillaNominaPercepcion 1.
            // Rows added later to ListaPercepcionesTrabajadores use those ids to point at a
            // specific percepción.
            short id = 1;
            foreach (var p in percepciones)
                nt.PlantillaNominaPercepciones.Add(new Percepciones_stPlantillaNominaPercepciones { IdPlantillaNominaPercepcion = id++, Percepciones_ctPercepcion = new Percepciones_ctPercepcion { Percepcion = p } });
            return nt;
        }

        [Fact]
        public void ObtenerQuincenaNumeraLasQuincenasDelAño()
        {
            // The 15th still falls in the first quincena of the month and the 16th starts the
            // second.
            Assert.Equal("01", IncidenciaPermisoTrabajadorProcesoEstatus.ObtenerQuincena(new DateTime(2024, 1, 15)));
            Assert.Equal("02", IncidenciaPermisoTrabajadorProcesoEstatus.ObtenerQuincena(new DateTime(2024, 1, 16)));
            // 20 March is in the second half of month 3, giving 06. 31 December gives the last
            // quincena, 24.
            Assert.Equal("06", IncidenciaPermisoTrabajadorProcesoEstatus.ObtenerQuincena(new DateTime(2024, 3, 20)));
            Assert.Equal("24", IncidenciaPermisoTrabajadorProcesoEstatus.ObtenerQuincena(new DateTime(2024, 12, 31)));
        }

        [Fact]
        public void AyudaDespensaSoloParaLasCategoriasExceptuadas()
        {
            // The category name is compared exactly, so the unaccented spelling and a lowercase
            // name are both excluded.
            Assert.True(AyudaDespensaExcepciones.Calcular(Convenio("SECRETARIA DE DIRECTOR DE ÁREA")));
            Assert.False(AyudaDespensaExcepciones.Calcular(Convenio("SECRETARIA DE DIRECTOR DE AREA")));
            Assert.False(AyudaDespensaExcepciones.Calcular(Convenio("supervisor")));
        }

        [Fact]
        public void FechasYNombresDeDiasYMeses()
        {
            // The day is written without a leading zero and the month in lowercase Spanish.
            Assert.Equal("5 de marzo de 2024", new FormatoFechaMesTexto().FormatoFechaTextoMes(new DateTime(2024, 3, 5)));
            Assert.Equal("Miércoles", Dias.Nombre(3));
            // Numbers outside the weekday range return "Desconocido" rather than throwing.
            Assert.Equal("Desconocido", Dias.Nombre(8));
            Assert.Equal("Do", Dias.AbreviaturaDiaSemana(DayOfWeek.Sunday));
            Assert.Equal("FEBRERO", Meses.GetNombreMes(2));

            var cultura = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Formatos da el mes en español aunque el hilo traiga otra cultura
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // The en-US culture shows that the Spanish name does not depend on the thread
                // culture.
                Assert.Equal("Marzo", Formatos.getMesName(3));
                // The culture is set again before getMes so that it also runs under en-US.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                // The expected text is taken from the es-MX abbreviation, whatever that culture's
                // exact spelling is.
                Assert.Equal(new CultureInfo("es-MX").DateTimeFormat.GetAbbreviatedMonthName(3), Formatos.getMes(3));

                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
                // Meses.Nombre returns uppercase names, and 14 falls outside 1–12.
                Assert.Equal("MARZO", Meses.Nombre(3));
                Assert.Equal("Desconocido", Meses.Nombre(14));
            }
            finally { Thread.CurrentThread.CurrentCulture = cultura; }

            // Enero y marzo (que termina el 31) tienen 31 días; febrero no
            Assert.Equal(2, Meses.NumeroDeMesesCon31Dias(new DateTime(2023, 1, 15), new DateTime(2023, 3, 31)));
            // The range ends on 30 March, so March is not counted.
            Assert.Equal(0, Meses.NumeroDeMesesCon31Dias(new DateTime(2023, 3, 1), new DateTime(2023, 3, 30)));
            // Febrero se completa a 30 días
            Assert.Equal(2, Meses.SumarDiasSiEsFebreroa30(new DateTime(2023, 2, 16), new DateTime(2023, 2, 28)));
            // 2024 is a leap year, so 29 February needs only 1 day to reach 30, while 2023 needs
            // 2.
            Assert.Equal(1, Meses.SumarDiasSiEsFebreroa30(new DateTime(2024, 2, 16), new DateTime(2024, 2, 29)));
        }

        [Fact]
        public void PremioAntiguedadSePagaEnLaQuincenaDelAniversario()
        {
            // The worker joined on 20 January 2014. The years of service are passed in, and the
            // ten- and fifteen-year prizes are 5000 and 7000.
            Func<DateTime, DateTime, int, Nomina_stNominaTrabajador> calcula = (inicio, termino, años) =>
            {
                var nt = Nomina(inicio, termino, "PREMIO DE ANTIGUEDAD");
                nt.ParametrosRelacionLaboral = new Catalogos_ctParametrosRelacionLaboral { Premio10 = 5000m, Premio15 = 7000m };
                nt.TrabajadorAntiguedad.Lista.Add(new Antiguedad { IdTrabajador = 7, FechaIngreso = new DateTime(2014, 1, 20), Years = años });
                // The null is cast to string to choose that Calcular overload.
                new PremioAntiguedad().Calcular(Convenio(), nt, (string)null);
                return nt;
            };

            // The 16–31 January period contains the 20 January anniversary and the worker has 10
            // years, so Premio10 is paid once.
            var pagada = calcula(new DateTime(2024, 1, 16), new DateTime(2024, 1, 31), 10).ListaPercepcionesTrabajadores;
            Assert.Single(pagada);
            Assert.Equal(5000m, pagada[0].Importe);
            Assert.Equal(5, pagada[0].IdConvenioLaboralTrabajadorCategoria);

            // Fuera de la quincena del aniversario o en un año que no es de premio, nada
            Assert.Empty(calcula(new DateTime(2024, 2, 1), new DateTime(2024, 2, 15), 10).ListaPercepcionesTrabajadores);
            // 11 years is not a prize year, so even the anniversary quincena adds nothing.
            Assert.Empty(calcula(new DateTime(2024, 1, 16), new DateTime(2024, 1, 31), 11).ListaPercepcionesTrabajadores);
        }

        [Fact]
        public void QuinquenioPorAñosDeAntiguedad()
        {
            // Returns the quinquennium for a given number of years, based on a 3750 salary already
            // calculated in the quincena.
            Func<int, decimal> importe = años =>
            {
                var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), "SUELDO", "QUINQUENIO");
                nt.ParametrosRelacionLaboral = new Catalogos_ctParametrosRelacionLaboral { EsCalcularQuinquenio = true, AñosQuinquenio = 5, PorcentajeQuinquenio = 0.02m };
                nt.Plazas_ctCostoHoraJornadaVigentes.Add(new Plazas_ctCostoHoraJornada { IdCategoria = 9, CostoPorHora = 30m, Plazas_ctCategoria = new Plazas_ctCategoria { Catalogos_ctJornadaLaboral = new Catalogos_ctJornadaLaboral { HorasMinimo = 8 } } });
                // El sueldo ya calculado de la quincena manda sobre el costo por hora
                nt.ListaPercepcionesTrabajadores.Add(new PercepcionesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, IdPlantillaNominaPercepcion = 1, Importe = 3750m });
                nt.QuinquenioTrabajadorAntiguedad.Lista.Add(new Antiguedad { IdTrabajador = 7, Years = años });
                return new Quinquenio().ImporteQuinquenioTrabajador(Convenio(), nt);
            };

            // 4 years is below AñosQuinquenio 5, so nothing is paid.
            Assert.Equal(0m, importe(4));
            Assert.Equal(750m, importe(10));      // 3750 * 0.02 * 10
            // 3750 * 0.025 * 25 = 2343.75, so at 25 years the 0.02 rate from the parameters is not
            // used.
            Assert.Equal(2343.75m, importe(25));  // desde 21 años: 0.025 por año
        }

        [Fact]
        public void ApoyoCulturaDeporteSeProrrateaEntre15Dias()
        {
            // The template amount is 300 per quincena. 10 days worked out of 15 gives 300 * 10 /
            // 15 = 200.
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), "APOYO PARA LA CULTURA Y EL DEPORTE");
            nt.PlantillaNominaPercepciones[0].Importe = 300m;
            // The calculator reads the relación-laboral template, so it receives the same rows.
            nt.PlantillaNominaPercepcionesRelacionLaboral.AddRange(nt.PlantillaNominaPercepciones);
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "DIASLABORADOS", Importe = 10 });

            new ApoyoCulturaDeporte().Calcular(Convenio(), nt);
            Assert.Equal(200m, Assert.Single(nt.ListaPercepcionesTrabajadores).Importe);

            // En el cálculo de incapacidades va a su propia lista y no se repite
            new ApoyoCulturaDeporte().Calcular(Convenio(), nt, "INCAPACIDADES");
            // Running the calculation twice must leave a single row in the CCT/IMSS list.
            new ApoyoCulturaDeporte().Calcular(Convenio(), nt, "INCAPACIDADES");
            Assert.Equal(200m, Assert.Single(nt.ListaPercepcionesTrabajadoresCCTIMSS).Importe);
        }

        [Fact]
        public void PercepcionPersonalizadaEnIncapacidadesSeProrrateaPorDiasLaborados()
        {
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15));
            nt.DiasNomina = 15;
            nt.Nomina_stNomina.IdPlantillaNomina = 3;
            // The personalised percepción is found through IdPercepcion 40 and template 3 of this
            // payroll.
            nt.PlantillaNominaPercepcionesRelacionLaboral.Add(new Percepciones_stPlantillaNominaPercepciones { IdPlantillaNominaPercepcion = 1, IdPercepcion = 40, Percepciones_ctPercepcion = new Percepciones_ctPercepcion { IdPercepcion = 40, Percepcion = "GASTO ADMINISTRATIVO" } });
            // It has been in force since January, so the whole March quincena falls inside it.
            nt.PercepcionPersonalizada.Add(new Percepciones_stPercepcionesPersonalizadas { IdPercepcion = 40, IdPlantillaNomina = 3, IdConvenioLaboralTrabajadorCategoria = 5, FechaInicioPercepcion = new DateTime(2024, 1, 1), Importe = 1500m });
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "DIASLABORADOS", Importe = 10 });

            new PercepcionPersonalizada().Calcular(Convenio(), nt, "INCAPACIDADES", "GASTO ADMINISTRATIVO");

            // 1500 en 10 de los 15 días de la nómina
            Assert.Equal(1000m, Assert.Single(nt.ListaPercepcionesTrabajadoresCCTIMSS).Importe);
        }

        [Fact]
        public void GuarderiaAjustaDesdeLaFechaDeAplicacionDelHijo()
        {
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), "GUARDERIA", "AJUSTE");
            nt.PlantillaNominaPercepciones[0].Importe = 900m;
            // AJUSTE is marked as non-variable.
            nt.PlantillaNominaPercepciones[1].Percepciones_ctPercepcion.EsVariable = false;
            // 900 over 15 payroll days gives 60 per day, the rate used for the adjustment.
            nt.DiasNomina = 15;
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "DIASLABORADOS", Importe = 15 });
            nt.Plazas_ctCategoria.Add(new Plazas_ctCategoria { CalcularNominaDiasCalendario = true });
            // Guardería concedida desde enero; el hijo se aplica el 25 de febrero
            nt.PercepcionesConcedidas.Add(new Percepciones_stPercepcionesConcedidas { IdTrabajador = 7, FechaInicio = new DateTime(2024, 1, 1), Percepciones_ctPercepcion = new Percepciones_ctPercepcion { Percepcion = "GUARDERIA" } });
            // Only an authorised child counts. The application date, not the birth date, starts
            // the adjustment.
            nt.TrabajadoresVigentesKardex_stDatosFamiliares.Add(new Kardex_stDatosFamiliares { IdKardexFamiliares = 11, EsAutorizado = true, Kardex_ctParentesco = new Kardex_ctParentesco { Parentesco = "HIJO" }, FechaNacimiento = new DateTime(2022, 5, 10), FechaAplicacion = new DateTime(2024, 2, 25) });

            new Guarderia().Calcular(Convenio(), nt, (string)null);

            // 900 de la quincena y el ajuste de 5 días (del 25 de febrero al 1 de marzo) a 60 diarios
            Assert.Equal(new[] { 900m, 300m }, nt.ListaPercepcionesTrabajadores.Select(p => p.Importe));
        }

        [Fact]
        public void AnticipoAguinaldoEsEl30PorCientoYNoFallaSinDiasEfectivos()
        {
            var nt = Nomina(new DateTime(2024, 8, 1), new DateTime(2024, 8, 15), "ANTICIPO DE AGUINALDO");
            nt.PlantillaNominaPercepciones[0].Calcular = true;
            // The anticipo is calculated in quincena 15 of a BASE relación-laboral payroll.
            nt.Nomina_stNomina.Catalogos_ctQuincenaMes = new Catalogos_ctQuincenaMes { QuincenaMes = "15" };
            nt.Nomina_stNomina.Nomina_ctPlantillaNomina = new Nomina_ctPlantillaNomina { Plantilla = "SUELDO", Convenios_stRelacionConvenioLaboral = new Convenios_stRelacionConvenioLaboral { Catalogos_ctRelacionLaboral = new Catalogos_ctRelacionLaboral { RelacionLaboral = "BASE" } } };
            // The worker must appear in TrabajadoresConAnticipoAguinaldo to receive the anticipo.
            nt.TrabajadoresConAnticipoAguinaldo.Add(new Percepciones_stPercepcionesConcedidas { IdTrabajador = 7 });
            nt.ParametrosRelacionesLaborales.Add(new Catalogos_ctParametrosRelacionLaboral { DiasAguinaldo = 40, Convenios_stRelacionConvenioLaboral = new Convenios_stRelacionConvenioLaboral { RelacionConvenioLaboral = "BASE" } });
            // 7500 en 15 días efectivos son 500 diarios; 40 días de aguinaldo al 30 %: 6000
            nt.ListaAguinaldoTrabajadores.Add(new AguinaldoTrabajadores { IdTrabajador = 7, RelacionConvenioLaboral = "BASE", DiasEfectivosLaborados = 15, SueldoBrutoQuinquenioDiario = 7500m });
            // Un renglón sin días efectivos no aporta nada
            nt.ListaAguinaldoTrabajadores.Add(new AguinaldoTrabajadores { IdTrabajador = 7, RelacionConvenioLaboral = "BASE", DiasEfectivosLaborados = 0 });

            // The zero-day row must be skipped without a division error.
            new AguinaldoAnticipo().Calcular(Convenio(), nt, (string)null);

            // Rounded to two decimals, since the daily division may leave extra digits.
            Assert.Equal(6000m, Math.Round(Assert.Single(nt.ListaPercepcionesTrabajadores).Importe, 2));
        }

        [Fact]
        public void EstimuloAntiguedadDocenteA35AñosPaga70Dias()
        {
            var convenio = Convenio();
            // A homologated category is needed for the docente stimulus.
            convenio.Plazas_stDistribucionPlazaCategoria.Plazas_ctCategoria.EsHomologado = true;
            // The stimulus is template row 1 and the day-shift salary row 2, which is the row
            // added below.
            var nt = Nomina(new DateTime(2024, 1, 16), new DateTime(2024, 1, 31), "ESTÍMULO DE ANTIGUEDAD", "SUELDO JORNADA");
            nt.TrabajadorAntiguedad.Lista.Add(new Antiguedad { IdTrabajador = 7, FechaIngreso = new DateTime(1989, 1, 20), Years = 35 });
            // 8250 de sueldo de jornada en la quincena: 550 diarios
            nt.ListaPercepcionesTrabajadores.Add(new PercepcionesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, IdPlantillaNominaPercepcion = 2, Importe = 8250m });

            new EstimuloAntiguedadDocente().Calcular(convenio, nt, (string)null);

            Assert.Equal(2, nt.ListaPercepcionesTrabajadores.Count);
            // Index 1 is the new stimulus row; index 0 is the salary row added before the
            // calculation.
            Assert.Equal(38500m, nt.ListaPercepcionesTrabajadores[1].Importe);   // 550 * 70
        }

        [Fact]
        public void AyudaDespensaSinRenglonOrdinarioNoFalla()
        {
            // Nómina de partes proporcionales: el único renglón de despensa es de esa plantilla
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), "AYUDA PARA DESPENSA");
            // The only despensa row belongs to the proportional-parts template, as does the
            // payroll, so no ordinary row exists.
            nt.PlantillaNominaPercepciones[0].Nomina_ctPlantillaNomina = new Nomina_ctPlantillaNomina { Plantilla = "PARTES PROPORCIONALES" };
            nt.Nomina_stNomina.Nomina_ctPlantillaNomina = new Nomina_ctPlantillaNomina { Plantilla = "PARTES PROPORCIONALES", Convenios_stRelacionConvenioLaboral = new Convenios_stRelacionConvenioLaboral { RelacionConvenioLaboral = "BASE" } };

            new AyudaDespensa().Calcular(Convenio(), nt);

            // No row is added and no exception is thrown.
            Assert.Empty(nt.ListaPercepcionesTrabajadores);
        }

        [Fact]
        public void ValesDespensaYLosDeSpdSePaganUnaVezATrabajadoresExceptuados()
        {
            // The same scenario runs for each of the two listed worker ids.
            foreach (var trabajador in new[] { 3247, 3480 })
            {
                var convenio = Convenio();
                // Only the worker id changes; convenio 5 and category 9 stay the same.
                convenio.Convenios_stConvenioLaboralTrabajador.IdTrabajador = trabajador;
                var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), "VALES DE DESPENSA");
                nt.PlantillaNominaPercepciones[0].Calcular = true;
                nt.PlantillaNominaPercepciones[0].Percepciones_ctPercepcion.EsVariable = false;
                nt.Plazas_ctCostoHoraJornadaVigentes.Add(new Plazas_ctCostoHoraJornada { IdCategoria = 9, CostoValesDespensa = 10m });
                nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "DIASLABORADOS", Importe = 15 });

                new ValesDespensa().Calcular(convenio, nt, (string)null);
                // The SPD calculator runs after the ordinary one on the same payroll, and together
                // they must not pay the vouchers twice.
                new ValesDespensaSpd().Calcular(convenio, nt, (string)null);

                // Una sola vez: 10 * 7 * 15
                Assert.Equal(1050m, Assert.Single(nt.ListaPercepcionesTrabajadores).Importe);
            }
        }

        // Nómina de aguinaldo de la segunda quincena de diciembre con la plantilla indicada y la UMA en 100
        static Nomina_stNominaTrabajador NominaAguinaldo(string plantilla)
        {
            // Second December quincena, with AGUINALDO as row 1 and AGUINALDO EXENTO as row 2.
            var nt = Nomina(new DateTime(2023, 12, 16), new DateTime(2023, 12, 31), "AGUINALDO", "AGUINALDO EXENTO");
            foreach (var p in nt.PlantillaNominaPercepciones)
            {
                p.Calcular = true;
                // Each row gets an empty template object.
                p.Nomina_ctPlantillaNomina = new Nomina_ctPlantillaNomina();
            }
            nt.Nomina_stNomina.Catalogos_ctQuincenaMes = new Catalogos_ctQuincenaMes { QuincenaMes = "24" };
            nt.Nomina_stNomina.Nomina_ctPlantillaNomina = new Nomina_ctPlantillaNomina { Plantilla = plantilla };
            // With a UMA of 100, 30 UMA equals 3000.
            nt.ctUMA = new Catalogos_ctUnidadMedidaActualizacion { Monto = 100m };
            nt.ParametrosRelacionesLaborales.Add(new Catalogos_ctParametrosRelacionLaboral { DiasAguinaldo = 40, Convenios_stRelacionConvenioLaboral = new Convenios_stRelacionConvenioLaboral { RelacionConvenioLaboral = "BASE" } });
            return nt;
        }

        static TrabajadorNominaParaAguinaldo QuincenaAguinaldo(decimal importe)
        {
            return new TrabajadorNominaParaAguinaldo { IdTrabajador = 7, RelacionConvenioLaboral = "BASE", FechaInicio = new DateTime(2023, 12, 16), FechaTermino = new DateTime(2023, 12, 31), DiasEfectivosLaborados = 15, Importe = importe };
        }

        [Fact]
        public void AguinaldoExentoNoPasaDelAguinaldoYSinExentoTodoEsGravado()
        {
            // A SUELDO payroll reads its quincenas from TrabajadorNominaParaAguinaldo.
            var nt = NominaAguinaldo("SUELDO");
            // Una sola quincena: 1500 en 15 días son 100 diarios; sus 16 días naturales a 40/365 dan 175.34
            nt.TrabajadorNominaParaAguinaldo.Add(QuincenaAguinaldo(1500m));
            new Aguinaldo().Calcular(Convenio(), nt, (string)null);
            // Todo es exento (menos de 30 UMA), y el exento es el aguinaldo, no las 30 UMA (3000)
            Assert.Equal(175.34m, Math.Round(Assert.Single(nt.ListaPercepcionesTrabajadores).Importe, 2));

            // This template reads the GastoAdmivo list instead, and its single row is treated
            // differently.
            nt = NominaAguinaldo("AGUINALDO GASTO ADMINISTRATIVO");
            // 7500 de gasto administrativo en 15 días: 500 diarios; 16 días naturales a 40/365 dan 876.71
            nt.TrabajadorNominaParaAguinaldoGastoAdmivo.Add(QuincenaAguinaldo(7500m));
            new Aguinaldo().Calcular(Convenio(), nt, (string)null);
            // Sin renglón exento, el aguinaldo entero es gravado: no se le quitan las 30 UMA (3000)
            Assert.Equal(876.71m, Math.Round(Assert.Single(nt.ListaPercepcionesTrabajadores).Importe, 2));
        }

        // Falta del trabajador 7 en el convenio-categoría indicado, categoría de plaza 9
        static IncidenciaPermiso_stIncidenciaTrabajador Falta(long id, int convenio, DateTime inicio, DateTime termino, short horas = 0)
        {
            // Every fault is a full-day FALTA INJUSTIFICADA unless hours are given. All are
            // reported in quincena 05 of 2024, matching NominaFaltas.
            return new IncidenciaPermiso_stIncidenciaTrabajador
            {
                IdIncidenciaTrabajador = id, IdConvenioLaboralTrabajadorCategoria = convenio, FechaInicio = inicio, FechaTermino = termino, Horas = horas,
                QuincenaParaNomina = "05", AñoParaNomina = 2024,
                Catalogos_ctTipoIncidencia = new Catalogos_ctTipoIncidencia { Incidencia = "FALTA INJUSTIFICADA", Catalogos_ctTipoIncidenciaPermiso = new Catalogos_ctTipoIncidenciaPermiso { TipoIncidenciaPermiso = "INCIDENCIA" } },
                Convenios_stConvenioLaboralTrabajadorCategoria = new Convenios_stConvenioLaboralTrabajadorCategoria
                {
                    IdConvenioLaboralTrabajadorCategoria = convenio,
                    Convenios_stConvenioLaboralTrabajador = new Convenios_stConvenioLaboralTrabajador { IdTrabajador = 7 },
                    Plazas_stDistribucionPlazaCategoria = new Plazas_stDistribucionPlazaCategoria { IdCategoria = 9 }
                }
            };
        }

        /// <summary>
        /// Payroll for 1–15 March 2024 in quincena 05, with 15 days paid and worked, and a cost of
        /// 50 per hour on an 8-hour minimum shift: 400 per day.
        /// </summary>
        static Nomina_stNominaTrabajador NominaFaltas(string plantilla, params string[] deducciones)
        {
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15));
            nt.Nomina_stNomina.Año = 2024;
            nt.Nomina_stNomina.Catalogos_ctQuincenaMes = new Catalogos_ctQuincenaMes { QuincenaMes = "05" };
            nt.Nomina_stNomina.Nomina_ctPlantillaNomina = new Nomina_ctPlantillaNomina { Plantilla = plantilla };
            nt.DiasPagados = 15;
            short id = 1;
            foreach (var d in deducciones)
                nt.PlantillaNominaDeducciones.Add(new Deducciones_stPlantillaNominaDeducciones { IdPlantillaNominaDeduccion = id, IdDeduccion = (short)(100 + id++), Deducciones_ctDeduccion = new Deducciones_ctDeduccion { Deduccion = d } });
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "DIASLABORADOS", Importe = 15 });
            nt.Plazas_ctCostoHoraJornadaTodos.Add(new Plazas_ctCostoHoraJornada { IdCategoria = 9, CostoPorHora = 50m, FechaInicio = new DateTime(2024, 1, 1), FechaTermino = new DateTime(2024, 12, 31), Plazas_ctCategoria = new Plazas_ctCategoria { Catalogos_ctJornadaLaboral = new Catalogos_ctJornadaLaboral { HorasMinimo = 8 } } });
            return nt;
        }

        [Fact]
        public void FaltasBaseCuentaLosDiasDeTodasLasFaltas()
        {
            var nt = NominaFaltas("BASE", "FALTA SUELDO");
            // One fault of one day and another spanning two days.
            nt.IncidenciaTrabajador.Add(Falta(1, 5, new DateTime(2024, 3, 4), new DateTime(2024, 3, 4)));
            nt.IncidenciaTrabajador.Add(Falta(2, 5, new DateTime(2024, 3, 6), new DateTime(2024, 3, 7)));

            new Nova.Models.Calculos.Deducciones.FaltasBase().Calcular(Convenio(), nt);

            // 1 + 2 días: 8 h * 50 * 3 = 1200, y el total de faltas de la quincena es 3
            Assert.Equal(1200m, Assert.Single(nt.ListaDeduccionesTrabajadores).Importe);
            Assert.Equal(3m, Assert.Single(nt.ListaVariablesNominaTrabajador, v => v.Concepto == "TOTAL_FALTAS_QNA").Importe);
            // The three fault days come off DiasPagados: 15 − 3 = 12.
            Assert.Equal(12, nt.DiasPagados);
        }

        [Fact]
        public void FaltasBaseEnDosCategoriasSeDescuentanUnaVez()
        {
            var nt = NominaFaltas("BASE", "FALTA SUELDO");
            nt.IncidenciaTrabajador.Add(Falta(1, 5, new DateTime(2024, 3, 4), new DateTime(2024, 3, 4)));
            // Faults under convenio 5 and convenio 6 each count once, even though the calculation
            // runs for convenio 5.
            nt.IncidenciaTrabajador.Add(Falta(2, 6, new DateTime(2024, 3, 6), new DateTime(2024, 3, 6)));

            new Nova.Models.Calculos.Deducciones.FaltasBase().Calcular(Convenio(), nt);

            // Dos faltas de un día, 400 cada una: 800 en total y 2 días menos, no el doble
            Assert.Equal(800m, nt.ListaDeduccionesTrabajadores.Sum(d => d.Importe));
            Assert.Equal(2m, Assert.Single(nt.ListaVariablesNominaTrabajador, v => v.Concepto == "TOTAL_FALTAS_QNA").Importe);
            // 15 − 2 = 13 days paid.
            Assert.Equal(13, nt.DiasPagados);
        }

        [Fact]
        public void FaltasDocentesContratoSoloDescuentaLasFaltasDeSuCategoria()
        {
            var nt = NominaFaltas("SUELDO DOCENTES", "FALTA SUELDO", "FALTA AYUDA PARA MATERIAL DIDÁCTICO DOCENTE");
            nt.PlantillaNominaPercepciones.Add(new Percepciones_stPlantillaNominaPercepciones { IdPlantillaNominaPercepcion = 1, Percepciones_ctPercepcion = new Percepciones_ctPercepcion { Percepcion = "SUELDO" } });
            // A salary of 8000 in template row 1, with 20 weekly hours in HorasSemanaMes.
            nt.ListaPercepcionesTrabajadores.Add(new PercepcionesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, IdPlantillaNominaPercepcion = 1, Importe = 8000m });
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "HorasSemanaMes", Importe = 20 });
            // 2 hours under convenio 5 and 3 under convenio 6. Only the first belongs to the
            // category being calculated.
            nt.IncidenciaTrabajador.Add(Falta(1, 5, new DateTime(2024, 3, 4), new DateTime(2024, 3, 4), 2));
            nt.IncidenciaTrabajador.Add(Falta(2, 6, new DateTime(2024, 3, 6), new DateTime(2024, 3, 6), 3));

            new Nova.Models.Calculos.Deducciones.FaltasDocentesContrato().Calcular(Convenio(), nt);

            // Solo las 2 horas de la categoría 5: 8000 * 2 / 20 / 2 = 400
            Assert.Equal(400m, Assert.Single(nt.ListaDeduccionesTrabajadores).Importe);
            // El total de faltas de la quincena cuenta días, como en las otras reglas, no las 20 horas
            Assert.Equal(1m, Assert.Single(nt.ListaVariablesNominaTrabajador, v => v.Concepto == "TOTAL_FALTAS_QNA").Importe);
        }

        [Fact]
        public void FaltasBaseConAyudaTransporteSinSuDeduccion()
        {
            var nt = NominaFaltas("BASE", "FALTA SUELDO");
            // A transport allowance with no matching FALTA deduction in the template.
            nt.PlantillaNominaPercepciones.Add(new Percepciones_stPlantillaNominaPercepciones { IdPlantillaNominaPercepcion = 1, Importe = 300m, Percepciones_ctPercepcion = new Percepciones_ctPercepcion { Percepcion = "AYUDA PARA TRANSPORTE" } });
            nt.IncidenciaTrabajador.Add(Falta(1, 5, new DateTime(2024, 3, 4), new DateTime(2024, 3, 4)));

            new Nova.Models.Calculos.Deducciones.FaltasBase().Calcular(Convenio(), nt);

            // The allowance must neither stop the calculation nor add a second deduction.
            Assert.Equal(400m, Assert.Single(nt.ListaDeduccionesTrabajadores).Importe);
        }
    

        // Nómina ordinaria del 1 al 15 de marzo que calcula créditos, con 8000 de neto disponible tras la pensión
        static Nomina_stNominaTrabajador NominaCredito(params string[] percepciones)
        {
            // Payroll template ORDINARIA with credit calculation turned on, in quincena 05.
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), percepciones);
            nt.Nomina_stNomina.Nomina_ctPlantillaNomina = new Nomina_ctPlantillaNomina { Plantilla = "ORDINARIA", AplicaCalculoCreditos = true };
            nt.Nomina_stNomina.Catalogos_ctQuincenaMes = new Catalogos_ctQuincenaMes { QuincenaMes = "05" };
            nt.DiasPagados = 15;
            // The net left after pension is stored as a variable that the credit calculation
            // reads.
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "SUELDO REMANENTE PENSION", Importe = 8000m });
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "DIASLABORADOS", Importe = 15 });
            return nt;
        }

        [Fact]
        public void CreditoPorPorcentajeDelSueldoBruto()
        {
            // Crédito que no es INFONAVIT, de 10% del sueldo bruto de 10000, con 8000 de neto disponible
            var nt = NominaCredito();
            // 10 % of 10000 is 1000, which fits inside the 8000 net.
            nt.SueldoBruto = 10000m;
            nt.CreditosTrabajador.Add(new Creditos_stCreditoTrabajador
            {
                IdCreditoTrabajador = 3,
                IdTrabajador = 7,
                Porcentaje = 10m,
                Catalogos_ctTipoCredito = new Catalogos_ctTipoCredito { TipoCredito = "CRÉDITO NÓMINA", Deducciones_ctDeduccion = new Deducciones_ctDeduccion { Deduccion = "CRÉDITO" } },
                Creditos_ctCreditoTipoDescuento = new Creditos_ctCreditoTipoDescuento { CreditoTipoDescuento = "QUINCENAL" }
            });

            // The first run goes through the public Credito calculator.
            new Nova.Models.Calculos.Deducciones.Credito().Calcular(Convenio(), nt);

            Assert.Equal(1000m, Assert.Single(nt.ListaCreditosTrabajador).Importe);
            // The credit was applied in full, so nothing is left in the not-applied list.
            Assert.Empty(nt.ListaCreditosTrabajadorNoAplicados);

            // En las diferencias de créditos de Sueldo también es el 10 %, no 10 veces el bruto
            nt.ListaCreditosTrabajador.Clear();
            // The same credit is then calculated by Sueldo's private method, called through
            // reflection. The null is its third argument.
            typeof(Sueldo).GetMethod("CalcularDiferenciasCreditos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new Sueldo(), new object[] { Convenio(), nt, null });
            Assert.Equal(1000m, Assert.Single(nt.ListaCreditosTrabajador).Importe);
        }

        [Fact]
        public void CreditoDevueltoQueTerminoAntesDeLaUmiVigenteUsaLaUmiHistorica()
        {
            // INFONAVIT mensual de 2 veces la UMI, terminado el 20 de enero; la UMI de enero es 100 y desde febrero 110
            var nt = NominaCredito("DEVOLUCIÓN");
            // DEVOLUCIÓN is fixed, so the refund is written as a percepción.
            nt.PlantillaNominaPercepciones[0].Percepciones_ctPercepcion.EsVariable = false;
            nt.Nomina_stNomina.Año = 2024;
            // The current UMI runs from February. January's value of 100 is found in the history.
            nt.ctUMI = new Catalogos_ctUnidadMixtaInfonavit { Monto = 110m, FechaInicio = new DateTime(2024, 2, 1), FechaTermino = new DateTime(2024, 12, 31) };
            nt.ctUMIHistorial.Add(new Catalogos_ctUnidadMixtaInfonavit { Monto = 100m, FechaInicio = new DateTime(2023, 2, 1), FechaTermino = new DateTime(2024, 1, 31) });
            nt.CreditosTrabajador.Add(new Creditos_stCreditoTrabajador
            {
                IdCreditoTrabajador = 3,
                IdTrabajador = 7,
                VecesSalarioMinimo = 2m,
                EsParaDevolucion = true,
                FechaTermino = new DateTime(2024, 1, 20),
                Catalogos_ctTipoCredito = new Catalogos_ctTipoCredito { TipoCredito = "INFONAVIT" },
                Creditos_ctCreditoTipoDescuento = new Creditos_ctCreditoTipoDescuento { CreditoTipoDescuento = "MENSUAL" }
            });

            // The credit ended on 20 January and is marked for refund, so the calculation goes
            // back to periods priced with the older UMI.
            new Nova.Models.Calculos.Deducciones.Credito().Calcular(Convenio(), nt);

            // 12 días de enero a 100 y los otros 29 a 110: 100 * 2 / 2 / 15 * 12 + 110 * 2 / 2 / 15 * 29 + 3.75
            Assert.Equal(296.42m, Assert.Single(nt.ListaPercepcionesTrabajadores).Importe);
        }

        // Nómina de sueldo (sin CCT) del 1 al 15 de marzo con 10000 de percepciones y las pensiones del trabajador 7
        static Nomina_stNominaTrabajador NominaPension(params Pensiones_stPensionesTrabajador[] pensiones)
        {
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15));
            // Template SUELDO with pension calculation, BASE relación laboral, ORDINARIA payroll
            // and NORMAL calculation type.
            nt.Nomina_stNomina.Nomina_ctPlantillaNomina = new Nomina_ctPlantillaNomina { Plantilla = "SUELDO", AplicaCalculoPension = true, Convenios_stRelacionConvenioLaboral = new Convenios_stRelacionConvenioLaboral { RelacionConvenioLaboral = "BASE" } };
            nt.Nomina_stNomina.Nomina_ctTipoNomina = new Nomina_ctTipoNomina { TipoNomina = "ORDINARIA" };
            nt.Nomina_stNomina.Nomina_ctTipoCalculo = new Nomina_ctTipoCalculo { TipoCalculo = "NORMAL" };
            nt.DiasNomina = 15;
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "DIASLABORADOS", Importe = 15 });
            // 10000 of percepciones is the base for the percentages.
            nt.ListaPercepcionesTrabajadores.Add(new PercepcionesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Importe = 10000m });
            foreach (var p in pensiones)
                p.IdTrabajador = 7;
            nt.PensionesTrabajadores.AddRange(pensiones);
            // The same objects go into both pension lists.
            nt.PensionesTrabajador.AddRange(pensiones);
            // The helper runs the calculation, so each test only reads the results.
            new Nova.Models.Calculos.Deducciones.Pension().Calcular(Convenio(), nt);
            return nt;
        }

        /// <summary>
        /// Returns the net left after all pensions, stored as a single variable.
        /// </summary>
        static decimal RemanentePension(Nomina_stNominaTrabajador nt) => Assert.Single(nt.ListaVariablesNominaTrabajador, v => v.Concepto == "SUELDO REMANENTE PENSION").Importe;

        [Fact]
        public void PensionPorcentajeYCuotaFijaDescuentanCadaUnaLoSuyo()
        {
            // 30 % de 10000, luego 500 fijos, luego 10 % de lo que queda (6500)
            var nt = NominaPension(
                new Pensiones_stPensionesTrabajador { IdPensionTrabajador = 1, Porcentaje = 0.3m, EsAplicado = true, FechaInicio = new DateTime(2024, 1, 1) },
                new Pensiones_stPensionesTrabajador { IdPensionTrabajador = 2, CuotaFija = 500m, EsAplicado = true, FechaInicio = new DateTime(2024, 1, 2) },
                new Pensiones_stPensionesTrabajador { IdPensionTrabajador = 3, Porcentaje = 0.1m, EsAplicado = true, FechaInicio = new DateTime(2024, 1, 3) });

            // The pensions are discounted in the order given. The third takes 10 % of 10000 − 3000
            // − 500 = 6500.
            Assert.Equal(new[] { 3000m, 500m, 650m }, nt.ListaPensionesTrabajador.Select(p => p.Importe));
            // 10000 − 3000 − 500 − 650 = 5850.
            Assert.Equal(5850m, RemanentePension(nt));
        }

        [Fact]
        public void PensionNoAplicadaQueEmpiezaDespuesDeLaNominaNoSubeElRemanente()
        {
            // Empieza el 6 de marzo: sin ajuste, y el 30 % de 10000 deja 7000
            var nt = NominaPension(new Pensiones_stPensionesTrabajador { IdPensionTrabajador = 1, Porcentaje = 0.3m, EsAplicado = false, FechaInicio = new DateTime(2024, 3, 6) });

            // The 30 % is still charged in full.
            Assert.Equal(3000m, Assert.Single(nt.ListaPensionesTrabajador).Importe);
            // The remainder is 10000 − 3000, with no adjustment for the later start.
            Assert.Equal(7000m, RemanentePension(nt));
        }

        [Fact]
        public void SueldoDiferenciasCreditosDejaElDescuentoEnLaListaDeCreditos()
        {
            // 10000 de percepciones menos 1500 de ISR; crédito de 500 fijos con 2000 de saldo
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), "SUBSIDIO PARA EL EMPLEO ENTREGADO");
            nt.Nomina_stNomina.Nomina_ctPlantillaNomina = new Nomina_ctPlantillaNomina { Plantilla = "SUELDO", AplicaCalculoCreditos = true };
            nt.Nomina_stNomina.Catalogos_ctQuincenaMes = new Catalogos_ctQuincenaMes { QuincenaMes = "05" };
            nt.DiasPagados = 15;
            nt.PlantillaNominaDeducciones.Add(new Deducciones_stPlantillaNominaDeducciones { IdPlantillaNominaDeduccion = 1, Deducciones_ctDeduccion = new Deducciones_ctDeduccion { Deduccion = "ISR" } });
            // ISR of 1500 is taken off the 10000 percepción before the credit, leaving 8500.
            nt.ListaDeduccionesTrabajadores.Add(new DeduccionesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, IdPlantillaNominaDeduccion = 1, Importe = 1500m });
            nt.ListaPercepcionesTrabajadores.Add(new PercepcionesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, IdPlantillaNominaPercepcion = 9, Importe = 10000m });
            nt.CreditosTrabajador.Add(new Creditos_stCreditoTrabajador
            {
                IdCreditoTrabajador = 3,
                IdTrabajador = 7,
                CuotaFija = 500m,
                Saldo = 2000m,
                Catalogos_ctTipoCredito = new Catalogos_ctTipoCredito { TipoCredito = "CRÉDITO NÓMINA", Deducciones_ctDeduccion = new Deducciones_ctDeduccion { Deduccion = "CRÉDITO" } },
                Creditos_ctCreditoTipoDescuento = new Creditos_ctCreditoTipoDescuento { CreditoTipoDescuento = "QUINCENAL" }
            });

            // CalcularDiferenciasCreditos is non-public, so it is called through reflection.
            var calcula = typeof(Sueldo).GetMethod("CalcularDiferenciasCreditos", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            calcula.Invoke(new Sueldo(), new object[] { Convenio(), nt, null });

            var credito = Assert.Single(nt.ListaCreditosTrabajador);
            Assert.Equal(500m, credito.Importe);
            // The balance drops by the amount charged: 2000 − 500.
            Assert.Equal(1500m, credito.Saldo);

            // Con el remanente que dejó la pensión (8000), ese es el neto disponible
            nt.ListaCreditosTrabajador.Clear();
            // With the 8000 pension remainder present, that amount is used as the available net.
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "SUELDO REMANENTE PENSION", Importe = 8000m });
            calcula.Invoke(new Sueldo(), new object[] { Convenio(), nt, null });
            // 500 still fits, so the same installment is charged.
            Assert.Equal(500m, Assert.Single(nt.ListaCreditosTrabajador).Importe);
        }

        [Fact]
        public void SueldoDocenteInterinoNoSumaHorasDeOtraCargaConLaMismaFechaDeInicio()
        {
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), "SUELDO DOCENTE");
            // SUELDO DOCENTE is fixed, so its amount comes from hours times cost.
            nt.PlantillaNominaPercepciones[0].Percepciones_ctPercepcion.EsVariable = false;
            nt.Plazas_ctCostoHoraJornadaVigentes.Add(new Plazas_ctCostoHoraJornada { IdCategoria = 9, CostoPorHora = 100m });
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "DIASLABORADOS", Importe = 15 });
            nt.ctCicloescolar.Add(new ctCicloescolar { IdCicloEscolar = 1, Nombre = "2023-2024" });
            // The worker has a schedule, so hours come from the schedule rows rather than from
            // Nomina_DocentesHorasPago.
            nt.HorariosVigenteAnteriorTrabajador.TieneHorario = true;
            // Dos cargas que empiezan el mismo día: 10 horas hasta el 10 de marzo y 5 horas hasta junio
            nt.HorariosVigenteAnteriorTrabajador.NominaHorariosDocentesDetalle.Add(new NominaHorariosDocentesDetalle { IdCicloEscolar = 1, TipoHoras = "HORAS CLASE", Horas = 10, Aplicado = false, FechaInicioPago = new DateTime(2024, 2, 1), FechaFinalPago = new DateTime(2024, 3, 10) });
            // Both rows belong to cycle 1, are not yet applied and start on the same day.
            nt.HorariosVigenteAnteriorTrabajador.NominaHorariosDocentesDetalle.Add(new NominaHorariosDocentesDetalle { IdCicloEscolar = 1, TipoHoras = "HORAS CLASE", Horas = 5, Aplicado = false, FechaInicioPago = new DateTime(2024, 2, 1), FechaFinalPago = new DateTime(2024, 6, 30) });

            new SueldoDocenteInterino().Calcular(Convenio(), nt);

            // (10 + 5) horas * 2 * 100, no el doble
            Assert.Equal(3000m, Assert.Single(nt.ListaPercepcionesTrabajadores).Importe);
        }

        [Fact]
        public void SueldoDocenteInterinoSinHorarioPagaSusHorasDePago()
        {
            var nt = Nomina(new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), "SUELDO DOCENTE", "AYUDA PARA MATERIAL DIDÁCTICO DOCENTE");
            nt.PlantillaNominaPercepciones[0].Percepciones_ctPercepcion.EsVariable = false;
            nt.PlantillaNominaPercepciones[1].Importe = 12.5m;
            nt.Plazas_ctCostoHoraJornadaVigentes.Add(new Plazas_ctCostoHoraJornada { IdCategoria = 9, CostoPorHora = 100m });
            nt.ListaVariablesNominaTrabajador.Add(new VariablesNominaTrabajador { IdConvenioLaboralTrabajadorCategoria = 5, Concepto = "DIASLABORADOS", Importe = 15 });
            // No schedule, so the hours come from ListaNomina_DocentesHorasPago for convenio 5.
            nt.HorariosVigenteAnteriorTrabajador.TieneHorario = false;
            // 10 paid hours.
            nt.ListaNomina_DocentesHorasPago.Add(new Nomina_DocentesHorasPago { IdConvenioLaboralTrabajadorCategoria = 5, TotalHorasPago = 10 });

            new SueldoDocenteInterino().Calcular(Convenio(), nt);

            // 10 horas * 2 * 100 en los 15 días
            Assert.Equal(2000m, Assert.Single(nt.ListaPercepcionesTrabajadores).Importe);

            // La ayuda para material también sale de esas horas: 10 * 12.50 en los 15 días
            new AyudaMaterialDidacticoDocenteInterino().Calcular(Convenio(), nt);
            // The aid uses the same 10 hours at the template amount of 12.5, added after the
            // salary row.
            Assert.Equal(new[] { 2000m, 125m }, nt.ListaPercepcionesTrabajadores.Select(p => p.Importe));
        }
}
}
