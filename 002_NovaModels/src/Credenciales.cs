/*
 * Tracks paid student credential orders through one shared SQL text, consultaOrdenes, which the
 * query methods either extend with and-conditions and an order clause or wrap as a derived table,
 * and then run with Dapper through Consulta. Status and day counts come from three things: the
 * joined Credenciales_Proceso row, the student photo and the Atendido flag. The rows feed the
 * report lists and the HTML reminder bodies built by Reporte. getEmailAdministradores reads
 * recipients through the bdNovaEntities context instead.
 */
using Dapper;
using Nova.Libraries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace Nova.Models
{
    /// <summary>
    /// Credenciales de estudiantes: órdenes pagadas del servicio de credencial (Aries) con su
    /// avance en Credenciales_Proceso (bdNova), reportes y correos de recordatorio.
    /// </summary>
    public class Credenciales
    {
        // Una orden pagada con el servicio de credencial; los días cuentan desde el pago, o desde
        // la impresión los de recolección. Se consulta desde bdNova como ImpresionHistorial.
        const string consultaOrdenes = @"select o.IdOrden, o.IdCampus, p.IdPagoServicio, Campus = c.NumeroNombre, IdModalidadEstudio = c.IdTipoCentro
                ,a.Curp, Alumno = a.Nombre + ' ' + a.ApPaterno + ' ' + isnull(a.ApMaterno, ''), o.Documento, Servicio = s.Nombre
                ,CicloEscolarAlumno = ca.Nombre, CicloEscolarOrden = co.Nombre, PlanEstudio = pe.Nombre
                ,DiasSinFoto = cast(case when f.Foto is null then datediff(day, o.FechaPago, getdate()) else 0 end as smallint)
                ,DiasSinCompletarDatos = cast(case when a.Matricula is null or a.IdTipoSanguineo is null then datediff(day, o.FechaPago, getdate()) else 0 end as smallint)
                ,DiasSinImprimir = cast(case when isnull(p.Atendido, 0) = 0 then datediff(day, o.FechaPago, getdate()) else 0 end as smallint)
                ,DiasSinRecorgerCredencial = cast(case when cp.IdCredencialesProceso is not null and cp.FechaRecoleccion is null then datediff(day, cp.FechaRegistro, getdate()) end as smallint)
                ,ParaEntrega = cast(case when cp.IdCredencialesProceso is not null and cp.FechaRecoleccion is null then 1 else 0 end as bit)
                ,Estatus = case when cp.FechaRecoleccion is not null then 'ENTREGADA' when cp.IdCredencialesProceso is not null then 'PARA ENTREGA'
                                when isnull(p.Atendido, 0) = 1 then 'ATENDIDA' when f.Foto is null then 'SIN FOTOGRAFÍA' else 'POR IMPRIMIR' end
            from bdCtlEscSeg.dbo.ptOrdenes o
            inner join bdCtlEscSeg.dbo.stPagosServicios p on p.IdOrden = o.IdOrden and p.IdCampus = o.IdCampus
            inner join bdCtlEscSeg.dbo.ctPagoServicio s on s.IdPagoServicio = p.IdPagoServicio
            inner join bdCtlEscSeg.dbo.ctCampus c on c.IdCampus = o.IdCampus
            inner join bdCtlEscSeg.dbo.ctAlumnos a on a.Curp = o.Curp
            inner join bdCtlEscSeg.dbo.ctCicloescolar co on co.IdCicloEscolar = o.IdCicloEscolar
            left join bdCtlEscSeg.dbo.ctCicloescolar ca on ca.IdCicloEscolar = a.IdCicloEscolar
            left join bdCtlEscSeg.dbo.ctPlanEstudio pe on pe.IdPlanEstudio = a.IdPlanEstudio
            left join bdCtlEscSeg.dbo.stAlumnosFotos f on f.Curp = a.Curp
            left join Credenciales_Proceso cp on cp.IdOrden = o.IdOrden and cp.IdCampus = o.IdCampus
            where s.Nombre like '%CREDENCIAL%' and o.FechaPago is not null ";

        /// <summary>
        /// Appended right after consultaOrdenes, whose where clause ends in a space, so this
        /// fragment starts with and and ends with a space for the next piece. It has no order by,
        /// which lets getCredencialesReporteGral use the pair as a derived table, where SQL Server
        /// rejects ORDER BY without TOP.
        /// </summary>
        const string cicloVigente = "and o.IdCicloEscolar = bdCtlEscSeg.dbo.fnObtenCicloEscolarVigente(c.IdTipoCentro) ";

        /// <summary>
        /// Opens a new DapperQuery per call, runs the text with the given parameter object and
        /// closes it, and ToList fills the whole list before Close. A null parametros runs the text
        /// with no parameters.
        /// </summary>
        static List<T> Consulta<T>(string sql, object parametros = null)
        {
            DapperQuery dq = new DapperQuery("bdNovaEntities");
            List<T> lista = dq.connection.Query<T>(sql, parametros).ToList();
            dq.Close();
            return lista;
        }

        /// <summary>
        /// Órdenes de la modalidad por imprimir o por entregar (las recolectadas no).
        /// </summary>
        public List<OrdenesCredenciales> getCredencialesParaImpresion(long IdModalidad)
        {
            // The left join leaves FechaRecoleccion null both for orders with an uncollected
            // Credenciales_Proceso row and for orders with none. The list therefore mixes SIN
            // FOTOGRAFÍA, POR IMPRIMIR, ATENDIDA and PARA ENTREGA rows from every cycle.
            return Consulta<OrdenesCredenciales>(consultaOrdenes + "and c.IdTipoCentro = @IdModalidad and cp.FechaRecoleccion is null order by c.NumeroNombre, o.IdOrden", new { IdModalidad });
        }

        public OrdenesCredenciales getCredencial(int IdOrden, short IdCampus)
        {
            // Returns null when the order and campus pair has no paid credential order, and only
            // the first row if the left joins yield several.
            return Consulta<OrdenesCredenciales>(consultaOrdenes + "and o.IdOrden = @IdOrden and o.IdCampus = @IdCampus", new { IdOrden, IdCampus }).FirstOrDefault();
        }

        /// <summary>
        /// Todas las órdenes de credencial del ciclo escolar vigente de cada modalidad, con su estatus.
        /// </summary>
        public static List<OrdenesCredenciales> getEstatusCredencialCicloVigente()
        {
            // Estatus takes the first CASE branch that matches. An order paid 10 days ago, marked
            // Atendido 1 but without a photo, shows ATENDIDA with DiasSinFoto 10 and
            // DiasSinImprimir 0. Collected orders stay in the list as ENTREGADA.
            return Consulta<OrdenesCredenciales>(consultaOrdenes + cicloVigente + "order by c.NumeroNombre, o.IdOrden");
        }

        /// <summary>
        /// Totales por centro educativo del ciclo vigente (columnas libres para la hoja de Excel).
        /// </summary>
        public static List<dynamic> getCredencialesReporteGral()
        {
            // PorImprimir also counts SIN FOTOGRAFÍA rows, and ATENDIDA rows count only in
            // Pagadas. One SIN FOTOGRAFÍA, two POR IMPRIMIR, one PARA ENTREGA and one ENTREGADA
            // order give Pagadas 5, SinFotografia 1, PorImprimir 3, ParaEntrega 1, Entregadas 1.
            return Consulta<dynamic>(@"select t.Campus, Pagadas = count(*)
                    ,SinFotografia = sum(case when t.Estatus = 'SIN FOTOGRAFÍA' then 1 else 0 end)
                    ,PorImprimir = sum(case when t.Estatus in ('SIN FOTOGRAFÍA', 'POR IMPRIMIR') then 1 else 0 end)
                    ,ParaEntrega = sum(case when t.Estatus = 'PARA ENTREGA' then 1 else 0 end)
                    ,Entregadas = sum(case when t.Estatus = 'ENTREGADA' then 1 else 0 end)
                from (" + consultaOrdenes + cicloVigente + ") t group by t.Campus order by t.Campus");
        }

        /// <summary>
        /// Agrega como destinatarios a los administradores de credenciales: quienes registran
        /// material en Credenciales_Inventario.
        /// </summary>
        public void getEmailAdministradores(ref MailMessage mail)
        {
            // Addresses are made distinct, and blank ones are skipped and the rest trimmed before
            // adding. MailAddressCollection.Add throws FormatException on text it cannot parse,
            // which stops the remaining additions.
            using (bdNovaEntities bd = new bdNovaEntities())
            {
                var correos = bd.Credenciales_Inventario
                    .Select(i => i.Convenios_stConvenioLaboralTrabajadorCategoria.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.CorreoElectronico)
                    .Distinct().ToList();
                foreach (string correo in correos.Where(c => !string.IsNullOrWhiteSpace(c)))
                    mail.To.Add(correo.Trim());
            }
        }

        /// <summary>
        /// Correo de las credenciales impresas que el centro no ha recogido. El llamador manda
        /// formato = 1; no cambia el correo.
        /// </summary>
        public CredencialesEmailReporte EmailReporteSinRecoleccion(List<OrdenesCredenciales> credenciales, Seguridad.Convenios_stConvenioLaboralTrabajadorCategoria usuario, Convenios_stConvenioLaboralTrabajadorCategoria remitente, int formato)
        {
            // The header names the sender's unit and person, and Reporte adds the reporting user.
            // The rows come from the caller unfiltered. DiasSinRecorgerCredencial is null for
            // orders without an uncollected process row, so their days cell is empty.
            var personal = remitente.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales;
            string encabezado = "<p>Credenciales impresas sin recolectar en " + Html(remitente.Catalogos_ctEstructuraOrganica.EstructuraOrganica) + "</p>"
                + "<p>Responsable del centro: " + Html(personal.Nombre + " " + personal.ApellidoPaterno + " " + personal.ApellidoMaterno) + "</p>";
            return Reporte(encabezado, usuario, credenciales, "Días sin recoger", c => c.DiasSinRecorgerCredencial);
        }

        /// <summary>
        /// Correo de las credenciales pagadas del centro que aún no se imprimen.
        /// </summary>
        public CredencialesEmailReporte EmailReporteSinImpresion(Seguridad.Convenios_stConvenioLaboralTrabajadorCategoria usuario, short IdCampus)
        {
            // Spans every cycle of the campus and keeps any order not marked attended, whatever
            // its photo or Credenciales_Proceso state, sorted by order id.
            var credenciales = Consulta<OrdenesCredenciales>(consultaOrdenes + "and o.IdCampus = @IdCampus and isnull(p.Atendido, 0) = 0 order by o.IdOrden", new { IdCampus });
            string encabezado = "<p>Credenciales pagadas sin imprimir de " + Html(usuario.Catalogos_ctEstructuraOrganica.EstructuraOrganica) + "</p>";
            return Reporte(encabezado, usuario, credenciales, "Días sin imprimir", c => c.DiasSinImprimir);
        }

        /// <summary>
        /// Appends the header, the reporter line, the table header with the caller's column title,
        /// one row per order and the total. Data text goes through Html, while encabezado and
        /// columnaDias go in as given markup. A null surname concatenates as empty text. Count is
        /// cast to short, which wraps above 32767 in the default unchecked context.
        /// </summary>
        static CredencialesEmailReporte Reporte(string encabezado, Seguridad.Convenios_stConvenioLaboralTrabajadorCategoria usuario, List<OrdenesCredenciales> credenciales, string columnaDias, Func<OrdenesCredenciales, short?> dias)
        {
            var personal = usuario.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales;
            StringBuilder correo = new StringBuilder(encabezado);
            correo.Append("<p>Reporta: " + Html(personal.Nombre + " " + personal.ApellidoPaterno + " " + personal.ApellidoMaterno) + "</p>");
            correo.Append("<table border=\"1\"><tr><th>Centro educativo</th><th>Documento</th><th>CURP</th><th>Alumno</th><th>" + columnaDias + "</th></tr>");
            foreach (var c in credenciales)
                correo.Append("<tr><td>" + Html(c.Campus) + "</td><td>" + Html(c.Documento) + "</td><td>" + Html(c.Curp) + "</td><td>" + Html(c.Alumno) + "</td><td>" + dias(c) + "</td></tr>");
            correo.Append("</table><p>Total: " + credenciales.Count + "</p>");
            return new CredencialesEmailReporte { Email = correo.ToString(), TotalReporte = (short)credenciales.Count };
        }

        /// <summary>
        /// WebUtility.HtmlEncode turns characters such as &lt;, &gt; and &amp; into entities, so
        /// names holding them show as text and leave the table markup intact.
        /// </summary>
        static string Html(string texto) => WebUtility.HtmlEncode(texto);
    }
}
