/*
 * Reduces the size of stored student photos and serves them. It works either as a batch over the
 * largest photos of students whose status is 'ALTAS', or on the one CURP typed into the search
 * box. Each photo is read by CURP, passed through Repositorio.RedimensionarImagen, and written
 * back with a parameterized update, with the dp connection closed and reopened between these
 * steps. Results reach the Index view through ViewBag counters, elapsed time, error text and a
 * list of failures, along with a freshly queried list of the 100 largest remaining photos. The
 * other actions return one photo as a file, optionally resized, or show the size a resized photo
 * would have.
 */
using Dapper;
using Nova.Libraries;
using Nova.Models;
using SeguridadAlumnos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Services.Description;

namespace Nova.Controllers.Credenciales
{
    public partial class CredencialesController : Controller
    {
        // una acción que hace la reducción de las fotografías
        [HttpPost]
        public ActionResult ReduceFotografia(string busqueda)
        {
            // HayError starts false so that the check before returning writes the success message
            // only when no step failed. ViewBag is dynamic, so the flag must be set before it is
            // read.
            ViewBag.HayError = false;
            ViewBag.Searchtext = busqueda;

            string Query = string.Empty;

            // ListaProcesada first holds the batch to reduce, and at the end it is replaced by a
            // fresh query for the view. ListaSinProcesar collects the students whose photo failed.
            List<AlumnoInformacionFotografia> ListaProcesada = new List<AlumnoInformacionFotografia>();
            List<AlumnoInformacionFotografia> ListaSinProcesar = new List<AlumnoInformacionFotografia>();
            // este será el contador de procesados 
            int procesados = 0;
            // obtiene el tiempo...
            DateTime Inicia = DateTime.Now;

            // si la variable que viene es nula, entonces lo procesa 
            if (string.IsNullOrEmpty(busqueda))
            {
                // Selects students whose grouped status is named 'ALTAS' and who have a photo row
                // (inner join), and measures each photo with datalength. It keeps the 100 largest
                // above 10000 bytes, largest first: a 250000-byte photo comes before a 12000-byte
                // one, and a 9000-byte photo is left out. A null photo counts as 0 bytes, so it
                // never qualifies.
                Query = @" select  a.Curp
                                ,a.Nombre,a.ApPaterno,a.ApMaterno
                                ,CentroEducativo=c.NumeroNombre,Semestre=d.Nombre
                                ,TipoImagen=isnull(b.TipoImagen,'SinDato')
                                ,TamañoBytes=case when b.foto is null then 0 else datalength(b.foto) end
                                into #Vigentes                                
                                from ctAlumnos a 
                                inner join ctCampus c on c.IdCampus=a.IdCampus
                                inner join ctValorCiclo d on d.IdValorCiclo=a.IdValorCiclo
                                inner join ctStatusAlumno e on e.IdStatusAlumno=a.IdStatusAlumno
                                inner join ctStatusAlumnoGrupal f on f.IdStatusAlumnoGrupal=e.IdStatusAlumnoGrupal
                                inner join stAlumnosFotos b on a.Curp=b.Curp 
                                where f.Nombre='ALTAS'

                                select top 100 * from #Vigentes
                                where TamañoBytes > 10000 
                                order by TamañoBytes desc";

                // The whole candidate list is read before any photo changes, so the updates don't
                // alter which students this loop visits.
                ListaProcesada = dp.connection.Query<AlumnoInformacionFotografia>(Query).ToList();
                // cerrando la conexión ...
                dp.Close();
                // ahora cambia
                foreach (var item in ListaProcesada)
                {
                    AlumnoInformacionFotografia InformacionAlumno = new AlumnoInformacionFotografia();
                    try
                    {
                        stAlumnosFotos Pic = new stAlumnosFotos();
                        // primero obtiene la referencia a la imagen 
                        Query = "select * from stAlumnosFotos where curp = @Curp";
                        // QuerySingle throws when the CURP matches no row or several rows. That
                        // lands in the catch and records the student as not processed instead of
                        // stopping the batch.
                        Pic = dp.connection.QuerySingle<stAlumnosFotos>(Query, new { Curp = item.Curp });
                        dp.connection.Close();
                        InformacionAlumno = item;
                        // ahora la reduce 
                        Pic.Foto = Repositorio.RedimensionarImagen(Pic.Foto);
                        // finalmente la graba
                        this.dp.connection.Open();
                        // actualiza la imagen en la tabla
                        string Update = "update stAlumnosFotos set Foto=@Foto where Curp=@CURP";
                        SqlCommand cmd = new SqlCommand(Update, this.dp.connection);
                        // The VarBinary size is set to the reduced array's length so the parameter
                        // carries the whole new image.
                        cmd.Parameters.Add("@Foto", SqlDbType.VarBinary, Pic.Foto.Length).Value = Pic.Foto;
                        cmd.Parameters.Add("@CURP", SqlDbType.NVarChar).Value = Pic.Curp;
                        cmd.ExecuteNonQuery();
                        this.dp.connection.Close();
                        // Counted only after the update ran, so the total reflects photos actually
                        // written.
                        procesados++;
                    }
                    catch (Exception ex)
                    {
                        // A failure doesn't stop the loop, and the flag stays true for the rest of
                        // the request. Each later failure overwrites ErrorMessage, so only the
                        // last failing student's text is shown.
                        ViewBag.HayError = true;
                        ViewBag.ErrorMessage = "Error al procesar al estudiante [" + item.Curp + "]" + "  generó el error: [" + ex.Message + "]";
                        ViewBag.Procesados = procesados;
                        // aquí se agrega a la lista de los no procesados
                        ListaSinProcesar.Add(InformacionAlumno);
                        ViewBag.TiempoProcesamiento = DateTime.Now.Subtract(Inicia);
                    }

                }
                // aquí le pasa los valores correspondientes 
                ViewBag.Procesados = procesados;
                ViewBag.TiempoProcesamiento = DateTime.Now.Subtract(Inicia);
            }
            else
            {
                // si no es nula hace el proceso para la curp indicada 
                // en este caso se hace para un estudiante solamente 
                try
                {
                    // Single-student path: the same read, reduce and write steps as the batch,
                    // applied to the CURP from the search text.
                    stAlumnosFotos Pic = new stAlumnosFotos();
                    // primero obtiene la referencia a la imagen 
                    Query = "select * from stAlumnosFotos where curp = @Curp";
                    Pic = dp.connection.QuerySingle<stAlumnosFotos>(Query, new { Curp = busqueda });
                    dp.connection.Close();
                    // ahora la reduce 
                    Pic.Foto = Repositorio.RedimensionarImagen(Pic.Foto);
                    // finalmente la graba
                    this.dp.connection.Open();
                    // actualiza la imagen en la tabla
                    string Update = "update stAlumnosFotos set Foto=@Foto where Curp=@CURP";
                    SqlCommand cmd = new SqlCommand(Update, this.dp.connection);
                    cmd.Parameters.Add("@Foto", SqlDbType.VarBinary, Pic.Foto.Length).Value = Pic.Foto;
                    cmd.Parameters.Add("@CURP", SqlDbType.NVarChar).Value = Pic.Curp;
                    cmd.ExecuteNonQuery();
                    this.dp.connection.Close();
                    // Pre-increment so the view gets 1 after a successful write; it stays 0 when
                    // any step throws.
                    ViewBag.Procesados = ++procesados;
                }
                catch (Exception ex)
                {
                    ViewBag.HayError = true;
                    // Any exception here, including QuerySingle finding no row, is reported as an
                    // invalid CURP or a missing student.
                    ViewBag.ErrorMessage = "CURP no válida o estudiante inexistente " + "Error: [" + ex.Message + "]";
                    ViewBag.Procesados = procesados;
                }

            }
            // ahora obtiene la otra parte
            Query = @" select  a.Curp
                                ,a.Nombre,a.ApPaterno,a.ApMaterno
                                ,CentroEducativo=c.NumeroNombre,Semestre=d.Nombre
                                ,TipoImagen=isnull(b.TipoImagen,'SinDato')
                                ,TamañoBytes=case when b.foto is null then 0 else datalength(b.foto) end
                                into #Vigentes                                
                                from ctAlumnos a 
                                inner join ctCampus c on c.IdCampus=a.IdCampus
                                inner join ctValorCiclo d on d.IdValorCiclo=a.IdValorCiclo
                                inner join ctStatusAlumno e on e.IdStatusAlumno=a.IdStatusAlumno
                                inner join ctStatusAlumnoGrupal f on f.IdStatusAlumnoGrupal=e.IdStatusAlumnoGrupal
                                inner join stAlumnosFotos b on a.Curp=b.Curp 
                                where f.Nombre='ALTAS'

                                select top 100 * from #Vigentes
                                where TamañoBytes > 10000 
                                order by TamañoBytes desc";

            // Re-runs the ranking after the reductions, so the view lists the largest photos as
            // they are now. Photos shrunk to 10000 bytes or less no longer appear.
            ListaProcesada = dp.connection.Query<AlumnoInformacionFotografia>(Query).ToList();
            // cerrando la conexión ...
            dp.Close();
            // Keeps any error message set above; the success text is written only when nothing
            // failed.
            if (!ViewBag.HayError)
            {
                ViewBag.ErrorMessage = "Proceso realizado con éxito.";
            }
            ViewBag.Procesados = procesados;
            // obtiene el tiempo...
            ViewBag.TiempoProcesamiento = DateTime.Now.Subtract(Inicia);
            // se le pasa la lista de los no procesados
            ViewBag.ListaNoProcesados = ListaSinProcesar;
            // Both branches end in the Index view, with the refreshed list as its model.
            return View("Index", ListaProcesada);
        }

        /// <summary>
        /// With EsOriginal true the stored bytes are returned unchanged; with false a resized copy
        /// is returned.
        /// </summary>
        public ActionResult Fotografia(string curp, bool EsOriginal = true)
        {
            // SingleOrDefault yields null when no row matches and throws if more than one row has
            // the same CURP.
            var imagen = bdaries.stAlumnosFotos.Where(a => a.Curp == curp).SingleOrDefault();
            // verifica que no sea nula 
            if (imagen == null || imagen.Foto == null)
            {
                // Students with no photo row or a null photo get a default image, so the response
                // is still an image.
                return File(Repositorio.FromFile("~/Content/imagenes/estudiante.jpg"), "image/jpg");
            }
            else
            {
                // The resized bytes go only into this response. The method makes no save call, so
                // the stored photo stays as it was.
                if (!EsOriginal) imagen.Foto = Repositorio.RedimensionarImagen(imagen.Foto);
                // Served with the content type stored alongside the photo.
                return File(imagen.Foto, imagen.TipoImagen);
            }
        }

        // obtiene los datos de una imagen en cuestión
        public ActionResult DetalleFotografia(string id, string campus)
        {
            var Alumno = bdaries.stAlumnosFotos.Where(d => d.Curp == id).FirstOrDefault();
            // Resizes the photo in memory only to measure it, converting bytes to MB by
            // multiplying by 0.000001. For example, 2500000 bytes shows as "NUEVO TAMAÑO:  2.50
            // MB".
            ViewBag.Size = string.Format("NUEVO TAMAÑO:  {0:0.00} MB", ((Repositorio.RedimensionarImagen(Alumno.Foto).Length) * 0.000001));
            // campus is passed straight through to the view.
            ViewBag.Campus = campus;
            return View(Alumno);
        }
    }
}
