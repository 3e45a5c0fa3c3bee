/*
 * Reads a worker's payroll receipts through Dapper in three steps: the years the worker has
 * payroll history, that year's stamped receipts, then one receipt's stored PDF. The receipt and
 * PDF queries read a table in a second database whose name comes from ObtenerNombreBaseDatos. Each
 * method opens its own DapperQuery, closes it in finally, and rethrows failures wrapped in a new
 * Exception with the original as inner exception.
 */
using Dapper;
using Nova.Libraries;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace Nova.Models.Trabajador
{
    public static class Comprobante
    {
        /// <summary>
        /// Shared static connection; the methods below each use their own instance.
        /// </summary>
        public static DapperQuery dp = new DapperQuery("bdNovaEntities");

        /// <summary>
        /// Returns the distinct years in the worker's payroll history, newest first, as plain ints
        /// mapped from the single Año column.
        /// </summary>
        internal static async Task<IEnumerable<int>> ObtenerAñosPagoTrabajadorAsync(int idTrabajador)
        {
            // Grouping by Año removes duplicate years, and only years at or above 2025 are
            // returned.
            string selectQuery = @"select Año from Nomina_stNominaTrabajadorHistorial 
                                        where Año>=2025 and IdTrabajador=@IdTrabajador 
                                        group by Año order by Año desc";
            var dq = new DapperQuery("bdNovaEntities");
            try
            {
                var parameters = new
                {
                    IdTrabajador = idTrabajador
                };
                var resultado = await SqlMapper.QueryAsync<int>(
                    dq.connection, selectQuery, parameters
                );

            if (resultado == null)
            {
                throw new Exception("No se encontraron registros para el trabajador");
            }

            return resultado;
        }
        catch (SqlException e)
        {
            throw new Exception($"Error de base de datos: {e.Message}", e);
        }
        catch (Exception e)
        {
            throw new Exception($"Error al tratar de obtener el campo años. ", e);
        }
        finally
        {
            // Runs on success and on every exception path, so the connection is released even when
            // the query or a rethrow fails.
            dq.Close();
        }
    }

    /// <summary>
    /// Takes a year from ObtenerAñosPagoTrabajadorAsync and returns one ComprobantePago per stamped
    /// payroll record, whose IdNominaTrabajador and UUID feed ObtenerComprobantePDF.
    /// </summary>
    internal static async Task<IEnumerable<ComprobantePago>> ObtenerDatosComprobantePagoTrabajadorAsync(int idTrabajador, int año)
    {
        // The database name is spliced into the SQL text rather than passed as a parameter,
        // because SQL Server parameters can only carry values, not object names.
        string bd = ObtenerNombreBaseDatos("bdNovaTimbrado");
        // Although b and c are left joined, the WHERE conditions on b.EsTimbrado, c.ErrorSistema
        // and c.EsCancelado drop rows without matches, so only stamped, non-cancelled, error-free
        // receipts remain. NombreCompleto is not grouped, so max() picks one value per group.
        string selectQuery = @"
                        select a.IdNominaTrabajador,QuincenaMes,MesNomina,Periodo='QUINCENA'+space(1)+QuincenaMes+space(1)+MesNomina
                                ,GrupoPagoNomina,TipoNomina,EtiquetaReporte
                                    ,c.UUID,c.EsCancelado,max(NombreCompleto) as NombreCompleto
                                            ,EtiquetaReporte +SPACE(1)+TipoNomina as Nomina
                                            from Nomina_stNominaTrabajadorHistorial a
                                            left join Nomina_DispersionTrabajador b on a.IdNominaTrabajador=b.IdNominaTrabajador
                                                left join " + bd + @".dbo.Nomina_stNominaXMLPDF c on c.IdNominaTrabajador=b.IdNominaTrabajador
                                                    where Año=@Año and EstatusNomina in ('NORMAL','RECALCULO')
                                                        and b.EsTimbrado=1  and (c.ErrorSistema=0 and c.EsCancelado=0)
                                                            and IdTrabajador=@IdTrabajador
                          group by QuincenaMes,MesNomina,GrupoPagoNomina,TipoNomina,EtiquetaReporte,a.IdNominaTrabajador
                          ,c.UUID,c.ErrorSistema,c.EsCancelado
                            order by QuincenaMes,EtiquetaReporte,TipoNomina";
        var dq = new DapperQuery("bdNovaEntities");
        try
        {
            var parameters = new
            {
                IdTrabajador = idTrabajador,
                Año = año
            };
            var resultado = await SqlMapper.QueryAsync<ComprobantePago>(
                dq.connection, selectQuery, parameters
            );

            // Unlike the years query, an empty result is also treated as no records.
            if (resultado == null || resultado.Count() == 0)
            {
                throw new Exception("No se encontraron registros para el trabajador");
            }
                
            return resultado;
        }
        catch (SqlException e)
        {
            throw new Exception($"Error de base de datos: {e.Message}", e);
        }
        catch (Exception e)
        {
            throw new Exception($"Error al tratar de obtener los datos.", e);
        }
        finally
        {
            dq.Close();
        }

    }

    /// <summary>
    /// Fetches the PDF bytes stored for one payroll record, matched on both its id and its UUID.
    /// </summary>
    internal static async Task<byte[]> ObtenerComprobantePDF(int idNominaTrabajador,string uuid)
    {
        string bd = ObtenerNombreBaseDatos("bdNovaTimbrado");
        // Query para obtener los datos del XML/PDF almacenado
        string selectQuery = $@"SELECT PDF FROM {bd}.dbo.Nomina_stNominaXMLPDF 
                           WHERE IdNominaTrabajador = @IdNominaTrabajador AND UUID = @UUID";

        var dq = new DapperQuery("bdNovaEntities");
        try
        {
            var parameters = new
            {
                IdNominaTrabajador = idNominaTrabajador,
                UUID = uuid
            };
            // ExecuteScalarAsync reads the first column of the first row, so the result is null
            // when no row matches or the PDF column is NULL.
            var resultado = await SqlMapper.ExecuteScalarAsync<byte[]>(
                dq.connection, selectQuery, parameters
            );

            if (resultado == null) throw new Exception("No se encontró el comprobante digital para el trabajador");

            return resultado;
        }
        catch (SqlException e)
        {
            throw new Exception($"Error de base de datos: {e.Message}", e);
        }
        catch (Exception e)
        {
            throw new Exception($"Error al obtener el comprobante PDF", e);
        }
        finally
        {
            dq.Close();
        }

    }

    /// <summary>
    /// Extracts the database name from an Entity Framework style connection string held in the
    /// application configuration.
    /// </summary>
    private static string ObtenerNombreBaseDatos(string cnstring)
    {
        try
        {
            string connectionString = ConfigurationManager.ConnectionStrings[cnstring].ConnectionString;
            // Example: for ...provider connection string="data source=S;initial catalog=X;..." the
            // text after this keyword is cut at the next quote, giving data source=S;initial
            // catalog=X;..., and InitialCatalog yields X.
            string startKeyword = "provider connection string=\"";
            // If the keyword is absent, Split returns a single element and indexing [1] throws,
            // which the catch below turns into a new exception.
            string startConnectionString = connectionString.Split(new[] { startKeyword }, StringSplitOptions.None)[1];

            // Extraer el string de conexión real
            string actualConnectionString = startConnectionString.Split('\"')[0];

            // Crear un SqlConnectionStringBuilder
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(actualConnectionString);

            // Devolver el nombre de la base de datos
            return builder.InitialCatalog;
        }
        catch (Exception e)
        {
            // Only the message of e.GetOriginalException() is kept; the exception is not attached
            // as an inner exception.
            throw new Exception(e.GetOriginalException().Message);
        }
    }
}
}
