/*
 * Tests for the candidate-hiring controllers and models, run without a database. Encrypted link
 * tokens built with UrlEncryptor are checked two ways: a valid one must get as far as opening the
 * SQL connection, and an empty or altered one must fail earlier with 403. The scheduling tests
 * write a bdNovaEntities holding the in-memory Citas set into SeleccionController's private db
 * field, so CrearCita and GetAvailableHours query one fixed booking. Other tests check which
 * CandidatoController actions the AutorizeMvc filter stops without a session, and how PrimeraMayus
 * handles letter case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using Nova.Attributes;
using Nova.Controllers.IngresoPersonal;
using Nova.Controllers.Sindicato;
using Nova.Controllers.Suplencia;
using Nova.Models;
using Xunit;
using IngresoPersonal = Nova.Models.IngresoPersonal.IngresoPersonal;

namespace Nova.Tests
{
    public class IngresoPersonalTests
    {
        [Fact]
        public void LaLigaQueArmaCandidatoSeLeeHastaLaBase()
        {
            // Como en ReenviaEmail; aquí no hay base: el token se lee y EF llega a abrir la conexión al servidor.
            var token = new UrlEncryptor(new { IdKardexSolicitudEvaluacion = 42L }).EncryptedQueryString;
            // A well-formed token for id 42 decrypts, and the query then fails only when EF tries
            // to open the connection. The model still reports that failure as a 403 HttpException.
            var error = Assert.Throws<HttpException>(() => IngresoPersonal.ObtenKardexSolicitudEvaluaciones(token));
            Assert.Equal(403, error.GetHttpCode());
            // The inner EntityException wrapping a SqlException shows that token decoding
            // succeeded and the failure came from the connection.
            var abrir = Assert.IsType<EntityException>(error.InnerException);
            Assert.IsType<SqlException>(abrir.InnerException);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("abc")]
        [InlineData("Y2pBM0xnSUFBUkV6TmhaZFcxQWtEU1lCSmdRRUdENEVHbGhkWFhCTllRPT0")]
        public void UnTokenVacioOAlteradoSeRechazaCon403(string token)
        {
            // Null, empty, non-token and tampered strings must all end in 403 before any data
            // access.
            var error = Assert.Throws<HttpException>(() => new SeleccionController().Index(token));
            Assert.Equal(403, error.GetHttpCode());
            // The method that threw the inner exception must not belong to an Entity Framework
            // type, so rejection happens while decoding the token and no query is attempted.
            Assert.DoesNotContain("System.Data.Entity", error.InnerException.TargetSite.DeclaringType.Namespace);
        }

        [Fact]
        public void CitaFueraDeHorarioOYaTomadaSeRechaza()
        {
            // 24 March 2025 is a Monday, so the rejections below come from the hour and booking
            // rules, not the day of the week.
            var lunes = new DateTime(2025, 3, 24);
            var c = new SeleccionController();
            // The only stored booking is worker request 1 at 10:00 on that Monday in cycle
            // 2025-2026.
            var bd = new bdNovaEntities { Kardex_CitasContratacion = new Citas(
                new Kardex_CitasContratacion { IdKardexSolicitudEvaluacion = 1, CicloEscolar = "2025-2026", FechaCita = lunes, HoraCita = new TimeSpan(10, 0, 0) }) };
            // DeclaredOnly requires the private db field to be declared on SeleccionController
            // itself. Once it is replaced, the controller reads from the in-memory Citas set.
            typeof(SeleccionController).GetField("db", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).SetValue(c, bd);
            // agenda builds a DTO for the given request id and time and passes null as CrearCita's
            // second argument. Mensaje asserts that the result is a failure and returns its
            // message.
            Func<long, int, int, string> agenda = (id, hora, minuto) => Mensaje(c.CrearCita(new Kardex_CitasContratacionDto
            { IdKardexSolicitudEvaluacion = id, CicloEscolar = "2025-2026", FechaCita = lunes, HoraCita = new TimeSpan(hora, minuto, 0) }, null));

            // Request 1 already has a booking, so even a free hour such as 12:00 is refused.
            Assert.StartsWith("Ya tienes una cita", agenda(1, 12, 0));
            // 10:00 is already held by request 1, so request 2 cannot take it.
            Assert.StartsWith("Ya existe una cita reservada", agenda(2, 10, 0));
            // 8:59 and 17:00 are both outside the allowed window, so that window starts no earlier
            // than 9:00 and ends before 17:00.
            Assert.StartsWith("La hora de la cita debe estar entre", agenda(2, 8, 59));
            Assert.StartsWith("La hora de la cita debe estar entre", agenda(2, 17, 0));
            // Una hora libre sin el token de la liga no agenda
            Assert.Equal(403, Assert.Throws<HttpException>(() => agenda(2, 11, 0)).GetHttpCode());
        }

        [Fact]
        public void AccionesDelPersonalPidenSesionYLasDelAspiranteNo()
        {
            // Contexto.Nuevo is called once before any action context is built.
            Contexto.Nuevo();
            // These staff actions must produce HttpUnauthorizedResult when there is no session.
            foreach (var accion in new[] { "Index", "ListaPersonalSindicato", "ReenviaEmail", "ExpedienteElectronico", "ImprimirOficioPresentacion", "ImprimirResultadoEvaluacion" })
            {
                var ctx = Contexto.Accion(new CandidatoController(), accion);
                new AutorizeMvc().OnActionExecuting(ctx);
                Assert.IsType<HttpUnauthorizedResult>(ctx.Result);
            }
            // Applicant-facing actions must leave Result null, meaning the filter lets them run.
            foreach (var accion in new[] { "DatosPersonales", "PreguntasAdicionalesContrato", "PreguntasEncuestaSatisfaccion", "ImprimirPreguntasAdicionalesContrato" })
            {
                var ctx = Contexto.Accion(new CandidatoController(), accion);
                new AutorizeMvc().OnActionExecuting(ctx);
                Assert.Null(ctx.Result);
            }
        }

        [Fact]
        public void PrimeraMayusDejaSoloLaPrimeraLetra()
        {
            var c = new SolicitudSuplenciaController();
            // Every letter after the first is lowercased, accented capitals included.
            Assert.Equal("Juan pérez", c.PrimeraMayus("JUAN PÉREZ"));
            Assert.Equal("A", c.PrimeraMayus("A"));
            // An empty string throws instead of returning empty, because the method reads the
            // first character.
            Assert.Throws<ArgumentOutOfRangeException>(() => c.PrimeraMayus(""));
        }

        [Fact]
        public void HorasOcupadasIncluyenLasReservadasUnaVez()
        {
            var lunes = new DateTime(2025, 3, 24);
            var c = new SeleccionController();
            var bd = new bdNovaEntities { Kardex_CitasContratacion = new Citas(
                new Kardex_CitasContratacion { IdKardexSolicitudEvaluacion = 1, CicloEscolar = "2025-2026", FechaCita = lunes, HoraCita = new TimeSpan(10, 0, 0) }) };
            typeof(SeleccionController).GetField("db", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).SetValue(c, bd);
            // Data is cast to a list of one-string tuples holding "HH:mm" texts.
            var horas = (List<Tuple<string>>)c.GetAvailableHours("2025-03-24").Data;
            // The booked 10:00 slot appears exactly once.
            Assert.Equal(new[] { "10:00" }, horas.Select(h => h.Item1));
        }

        /// <summary>
        /// JsonResult.Data is an anonymous object, so its success and message properties are read
        /// through reflection.
        /// </summary>
        static string Mensaje(JsonResult r)
        {
            Assert.False((bool)r.Data.GetType().GetProperty("success").GetValue(r.Data));
            return (string)r.Data.GetType().GetProperty("message").GetValue(r.Data);
        }

        // Citas en memoria en lugar de la tabla (el patrón de dobles de prueba de EF6).
        class Citas : DbSet<Kardex_CitasContratacion>, IQueryable<Kardex_CitasContratacion>
        {
            /// <summary>
            /// The rows are kept as a LINQ-to-Objects queryable over the array given to the
            /// constructor.
            /// </summary>
            readonly IQueryable<Kardex_CitasContratacion> filas;
            public Citas(params Kardex_CitasContratacion[] citas) { filas = citas.AsQueryable(); }
            /// <summary>
            /// These explicit IQueryable and IEnumerable members send every query and enumeration
            /// of the DbSet to the array, so no database provider is involved.
            /// </summary>
            Expression IQueryable.Expression => filas.Expression;
            Type IQueryable.ElementType => filas.ElementType;
            IQueryProvider IQueryable.Provider => filas.Provider;
            IEnumerator<Kardex_CitasContratacion> IEnumerable<Kardex_CitasContratacion>.GetEnumerator() => filas.GetEnumerator();
            IEnumerator IEnumerable.GetEnumerator() => filas.GetEnumerator();
        }
    }
}
