/*
 * Reads and writes student enrollment and payment-order data in the database named by the
 * "bdAriesEntities" connection key. Each method opens its own DapperQuery, runs one scalar
 * function, SQL text or stored procedure, and closes it before returning, so no state is shared
 * between calls. GrabaOrden saves an order header and turns its capture line into a Code128
 * barcode JPEG that travels as a parameter. GrabaItem saves one line of an order given its id.
 * ServiciosDisponibles merges two calls to one procedure into a single list.
 */
using Dapper;
using GenCode128;
using Nova.Libraries;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;

namespace Nova.Models
{
    public class AlumnosIngresos
    {
        /// <summary>
        /// Returns whatever the SQL function fnObtenCicloEscolarVigente yields for the modality,
        /// with the id written straight into the SQL text.
        /// </summary>
        public short CicloEscolarVigente(short IdModalidadEstudio)
        {
            var connection = new DapperQuery("bdAriesEntities");
            var rows = connection.connection.ExecuteScalar<short>("SELECT dbo.fnObtenCicloEscolarVigente(" + IdModalidadEstudio + ") AS idCicloVigente ");
            connection.Close();
            return rows;
        }

        /// <summary>
        /// Same shape as CicloEscolarVigente, but it calls fnObtenNombreCicloEscolarVigente and
        /// reads the result as a string.
        /// </summary>
        public string NombreCicloEscolarVigente(short IdModalidadEstudio)
        {
            var connection = new DapperQuery("bdAriesEntities");
            var rows = connection.connection.ExecuteScalar<string>("SELECT dbo.fnObtenNombreCicloEscolarVigente(" + IdModalidadEstudio + ") AS idCicloVigente ");
            connection.Close();
            return rows;
        }

        /// <summary>
        /// The stored procedure spValidaOrden decides the result. The first column of its first row
        /// is read as a bool.
        /// </summary>
        public bool ValidOrden(short idcampus, string curp, short idservicio, short ciclovigente)
        {


            var connection = new DapperQuery("bdAriesEntities");
            string sql = "spValidaOrden";
            var parameters = new
            {
                idcampus = idcampus,
                curp = curp,
                idservicio = idservicio,
                ciclovigente = ciclovigente,

            };
            // With CommandType.StoredProcedure, sql is taken as a procedure name, and Dapper names
            // each parameter after an anonymous-type property.
            var rows = connection.connection.ExecuteScalar<bool>(sql, parameters, commandType: System.Data.CommandType.StoredProcedure);
            connection.Close();
            return rows;
        }


        /// <summary>
        /// Encodes the image as JPEG into an in-memory stream and returns the stream's bytes.
        /// </summary>
        private byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream ms = new MemoryStream();
            imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            return ms.ToArray();
        }

        /// <summary>
        /// Saves an order through spGrabaOrdenLineaCaptura and returns the int in the first column
        /// of the first row that the procedure produces.
        /// </summary>
        public int GrabaOrden(short idcampus, string curp, short idcicloEscolar, short idvalorciclo, decimal impuesto, decimal importetotal, short idusuario, decimal promedio, string lineacaptura, string documento,
            string impuestofinanzas, string fechavigenciafinanzas)
        {
            var connection = new DapperQuery("bdAriesEntities");

            int rows;
            // Typed as object so it can hold either the barcode's byte[] or DBNull.Value.
            var imagen = new object();
            System.Drawing.Image img;
            // The capture line is trimmed before the check, so a whitespace-only value such as "
            // " is treated like an empty one and stores no barcode. A null lineacaptura throws
            // here.
            if (lineacaptura.Trim() != "")
            {
                // Renders the capture-line text itself as a Code128 barcode image.
                img = Code128Rendering.MakeBarcodeImage(lineacaptura, 2, true); //genera imagen

                imagen = imageToByteArray(img); // convierte imagen stream a objeto
            }
            else
            {
                // DBNull.Value makes Dapper send SQL NULL for the barcode parameter instead of an
                // empty byte array.
                imagen = DBNull.Value;
            }
            var sql = "spGrabaOrdenLineaCaptura";
            // IdAlumnoPresupuesto is always sent as 0. impuestofinanzas and fechavigenciafinanzas
            // take their parameter names from the variables themselves.
            var parameters = new
            {
                idcampus = idcampus,
                curp = curp,
                idcicloEscolar = idcicloEscolar,
                idvalorciclo = idvalorciclo,
                impuesto = impuesto,
                importetotal = importetotal,
                idusuario = idusuario,
                IdAlumnoPresupuesto = 0,
                promedio = promedio,
                lineacaptura = lineacaptura,
                documento = documento,

                impuestofinanzas,
                fechavigenciafinanzas,

                barcode = imagen

            };
            rows = connection.connection.ExecuteScalar<int>(sql, parameters, commandType: System.Data.CommandType.StoredProcedure);

            connection.Close();
            return rows;
        }


        /// <summary>
        /// Saves one order line through spGrabaItem. FirstOrDefault yields the first column of the
        /// first row, or 0 when the procedure returns no rows.
        /// </summary>
        public int GrabaItem(int idorden, short idcampus, short idservicio, decimal importe, decimal descuento, decimal subtotal, int cantidad)
        {
            var connection = new DapperQuery("bdAriesEntities");

            string sql = "spGrabaItem";

            var parameters = new
            {
                idorden = idorden,
                idcampus = idcampus,
                idservicio = idservicio,
                importe = importe,
                descuento = descuento,
                subtotal = subtotal,
                cantidad = cantidad
            };

            // Like the other methods, this connection is closed once the result is read.
            int a = connection.connection.Query<int>(sql, parameters, commandType: System.Data.CommandType.StoredProcedure).FirstOrDefault();
            connection.Close();
            return a;
        }



        /// <summary>
        /// Combines the services that spObtenServiciosDisponibles lists for tipo 0 and for tipo 1,
        /// for the student with this CURP.
        /// </summary>
        public List<ServiciosAlumnos> ServiciosDisponibles(string curp)
        {
            // The student is looked up in the in-memory ctAlumnos collection, not in the database.
            // If the CURP is not found, alumno is null and the next statement throws
            // NullReferenceException.
            var alumno = SeguridadAlumnos.Alumnos.Instance.ctAlumnos.Where(f => f.Curp == curp).FirstOrDefault();
            var connection = new DapperQuery("bdAriesEntities");
            // Converts the student's individual status into its group status through
            // ctStatusAlumno. The procedure receives this value, not IdStatusAlumno.
            var idGrupoAlumnoStatus = connection.connection.ExecuteScalar<short>("select IdStatusAlumnoGrupal from ctStatusAlumno where IdStatusAlumno=" + alumno.IdStatusAlumno);

            string sql = "spObtenServiciosDisponibles";
            // The first call passes tipo 0. Its rows come first in the returned list.
            var parameters = new
            {
                idModalidadEstudio = alumno.IdModalidadEstudio,
                idGrupoAlumnoStatus = idGrupoAlumnoStatus,
                tipo = 0,
                curp = curp
            };
            var data = connection.connection.Query<ServiciosAlumnos>(sql, parameters, commandType: System.Data.CommandType.StoredProcedure).ToList();

            string sql2 = "spObtenServiciosDisponibles";
            // Identical to the first call except that tipo is 1. For example, 3 rows from tipo 0
            // and 2 from tipo 1 give a list of 5, and any duplicates between the two calls are
            // kept.
            var parameters2 = new
            {
                idModalidadEstudio = alumno.IdModalidadEstudio,
                idGrupoAlumnoStatus = idGrupoAlumnoStatus,
                tipo = 1,
                curp = curp
            };
            var data2 = connection.connection.Query<ServiciosAlumnos>(sql2, parameters2, commandType: System.Data.CommandType.StoredProcedure).ToList();

            // Closing before the merge is possible because ToList has already read both result
            // sets into memory.
            connection.Close();
            data.AddRange(data2);
            return data;


        }

        /// <summary>
        /// Returns the first ctAlumnos row whose Curp matches, with columns mapped by name onto
        /// ctAlumnos properties, or null when none matches.
        /// </summary>
        public ctAlumnos InformacionAlumno(string curp)
        {
            var connection = new DapperQuery("bdAriesEntities");
            var sql = @" SELECT Matricula
      ,Nombre
      ,ApPaterno
      ,ApMaterno
      ,Curp
      ,Sexo
      ,FechaNacimiento
      ,IdLocalidadNac
      ,IdMpioNac
      ,IdEstadoNac
      ,Calle
      ,Numero
      ,Colonia
      ,CodigoPostal
      ,IdLocalidadViv
      ,IdMpioViv
      ,IdEstadoViv
      ,ClaveLada
      ,Telefono
      ,CorreoElectronico
      ,IdTipoSanguineo
      ,IdGrupoEtnico
      ,BecaOportunidades
      ,IdEstadoCivil
      ,NombrePadre
      ,ApPaternoPadre
      ,ApMaternoPadre
      ,IdOcupacionPadre
      ,TelefonoPadre
      ,NombreMadre
      ,ApPaternoMadre
      ,ApMaternoMadre
      ,IdOcupacionMadre
      ,TelefonoMadre
      ,NombreTutor
      ,ApPaternoTutor
      ,ApMaternoTutor
      ,IdOcupacionTutor
      ,TelefonoTutor
      ,IdTiempoTranslado
      ,IdTransporte
      ,cveSecundaria
      ,PromedioSecundaria
      ,IdPlanEstudio
      ,IdValorCicloIngreso
      ,IdCicloEscolar
      ,NoImss
      ,IdStatusAlumno
      ,IdCampus
      ,IdValorCiclo
      ,FechaModificacion
      ,IdUsuario
      ,IdStatusProceso
      ,IdPlanEstudioA
      ,IdPlanEstudioB
      ,CurpPorSistema
      ,EsRegular
      ,IdGrupoCampus
      ,IdGrupoNombre
      ,IdCicloEscolarIngreso
      ,FechaSolicitud
      ,PromedioSecundariaAdmision
      ,AsistenciaExamen
      ,CalificacionExamenIngreso
      ,Condicionado
      ,NumeroBajasTemporales
      ,FechaUltimaBajaTemporal
      ,IngresoFamiliar
      ,KmCasaaCampus
      ,NoRequiereTitulo
      ,IdAlumno
      ,FechaNacimientoTutor
      ,IdGradoEstudiosTutor
      ,FechaNacimientoPadre
      ,IdGradoEstudiosPadre
      ,EsFinadoPadre
      ,FechaNacimientoMadre
      ,IdGradoEstudiosMadre
      ,EsFinadaMadre
      ,IdSituacionFamiliar
      ,IdLocalidadVivTutor
      ,IdMpioVivTutor
      ,IdEstadoVivTutor
      ,CalleTutor
      ,NumeroTutor
      ,ColoniaTutor
      ,CodigoPostalTutor
      ,ClaveLadaTutor
      ,CorreoElectronicoTutor
  FROM ctAlumnos where Curp=@curp";  //obtener alumno
            var row = connection.connection.Query<ctAlumnos>(sql, new { curp }).FirstOrDefault();
            connection.Close();
            return row;
        }


        /// <summary>
        /// Sorting by IdCicloEscolar descending makes FirstOrDefault return the row of the highest
        /// cycle, or null if the student has none. Among rows with the same cycle, the one picked
        /// is unspecified.
        /// </summary>
        public Acreditacion_stAlumnosCalificacionGrado UltimoPromedioAlumno(string curp)
        {
            var connection = new DapperQuery("bdAriesEntities");
            var sql = @"  select  IdCalificacionGrado
      ,IdCicloEscolar
      ,IdValorCiclo
      ,Curp
      ,Matricula
      ,Calificacion
      ,EsReprobada
      ,rptCalificacion
      ,IdCampus
      ,IdGrupoNombre
      ,EsRegular  from Acreditacion_stAlumnosCalificacionGrado where Curp=@curp order by IdCicloEscolar desc";
            var row = connection.connection.Query<Acreditacion_stAlumnosCalificacionGrado>(sql, new { curp }).FirstOrDefault();
            connection.Close();
            return row;
        }

        /// <summary>
        /// True exactly when ctExentos holds a row with this CURP.
        /// </summary>
        public bool AlumnoExento(string curp)
        {
            var connection = new DapperQuery("bdAriesEntities");
            var sql = @"  select  Curp from ctExentos where Curp=@curp ";
           string row = connection.connection.ExecuteScalar<string>(sql, new { curp });
            connection.Close();

            bool Exento = false;
            // ExecuteScalar returns null when the query finds no row, so a non-null value means a
            // match.
            if (row != null)
                Exento = true;

            return Exento;
        }


    }
}
