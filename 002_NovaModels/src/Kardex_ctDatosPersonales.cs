/*
 * Holds a person's personal data record as an Entity Framework entity deriving from
 * ValidacionModelos, together with its related collections and static lookup helpers. ValidaModelo
 * uppercases the text fields and checks the start of the entered CURP against the value the
 * spObtenCurp stored procedure builds, through getCurp. The static helpers each open a new
 * bdNovaEntities context per call and share no state. They find officials' names in
 * vwDatosAspirantesTrabajadores, read photos as bytes or as a base64 data URI, build location
 * text, and produce SelectListItem lists for dropdowns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Transactions;
using System.Web.Mvc;
using System.Data.Entity.SqlServer;
using System.Web.ModelBinding;
using Dapper;

namespace Nova.Models
{
    public partial class Kardex_ctDatosPersonales : ValidacionModelos
    {
        /// <summary>
        /// Every collection navigation property starts as an empty HashSet, so code can add related
        /// rows to a new record without a null check. Properties ending in 1 or 2 are separate
        /// collections of the same entity type, and each gets its own set.
        /// </summary>
        public Kardex_ctDatosPersonales()
        {
            this.Capacitacion_AspiranteResultadoEvaluacion = new HashSet<Capacitacion_AspiranteResultadoEvaluacion>();
            this.Capacitacion_ctCoordinadores = new HashSet<Capacitacion_ctCoordinadores>();
            this.Capacitacion_stConstanciasImpresas = new HashSet<Capacitacion_stConstanciasImpresas>();
            // Capacitacion_stConstanciasImpresas1 has the same element type as the line above but
            // is a different property. Merging the two would mix rows from two different
            // relationships.
            this.Capacitacion_stConstanciasImpresas1 = new HashSet<Capacitacion_stConstanciasImpresas>();
            this.Capacitacion_stParticipantes = new HashSet<Capacitacion_stParticipantes>();
            this.Capacitacion_stParticipantes1 = new HashSet<Capacitacion_stParticipantes>();
            this.Kardex_ctDatosPersonalesFotografias = new HashSet<Kardex_ctDatosPersonalesFotografias>();
            this.Kardex_ctTrabajador = new HashSet<Kardex_ctTrabajador>();
            this.Kardex_SolicitudEvaluaciones = new HashSet<Kardex_SolicitudEvaluaciones>();
            this.Kardex_DocumentosExpediente = new HashSet<Kardex_DocumentosExpediente>();
            this.Kardex_GradoAcademico = new HashSet<Kardex_GradoAcademico>();
            this.Kardex_KardexEncuesta = new HashSet<Kardex_KardexEncuesta>();
            this.Kardex_PreguntaAdicionalContratoRespuesta = new HashSet<Kardex_PreguntaAdicionalContratoRespuesta>();
            this.Kardex_ResultadoEvaluacion = new HashSet<Kardex_ResultadoEvaluacion>();
            this.Kardex_ResultadoEvaluacion1 = new HashSet<Kardex_ResultadoEvaluacion>();
            this.Kardex_stGradoAcademicoFotografia = new HashSet<Kardex_stGradoAcademicoFotografia>();
            this.Kardex_stDatosFamiliares = new HashSet<Kardex_stDatosFamiliares>();
            this.Kardex_stTrabajadorFormacionAcademica = new HashSet<Kardex_stTrabajadorFormacionAcademica>();
            this.Nomina_SuplenciasSolicitudes = new HashSet<Nomina_SuplenciasSolicitudes>();
            this.Nomina_SuplenciasSolicitudes1 = new HashSet<Nomina_SuplenciasSolicitudes>();
            this.Scrum_ActividadComponenteResponsables = new HashSet<Scrum_ActividadComponenteResponsables>();
            this.Scrum_ActividadComponenteResponsables1 = new HashSet<Scrum_ActividadComponenteResponsables>();
            this.Scrum_Actividades = new HashSet<Scrum_Actividades>();
            this.Scrum_ActividadesComponente = new HashSet<Scrum_ActividadesComponente>();
            this.Scrum_Componentes = new HashSet<Scrum_Componentes>();
            this.Scrum_HistorialActividadesComponeteResponsables = new HashSet<Scrum_HistorialActividadesComponeteResponsables>();
            this.Scrum_MinutaTablerosComponenteDetalle = new HashSet<Scrum_MinutaTablerosComponenteDetalle>();
            this.Scrum_Tableros = new HashSet<Scrum_Tableros>();
            this.spd_stConvocatoriaKardex = new HashSet<spd_stConvocatoriaKardex>();
            this.UsuarioKardex = new HashSet<UsuarioKardex>();
            this.ArchivoConcentracion_ptArchivoDocumental = new HashSet<ArchivoConcentracion_ptArchivoDocumental>();
            this.ArchivoConcentracion_ptArchivoDocumental1 = new HashSet<ArchivoConcentracion_ptArchivoDocumental>();
            this.ArchivoConcentracion_ptArchivoDocumental2 = new HashSet<ArchivoConcentracion_ptArchivoDocumental>();
            this.ArchivoConcentracion_ptArchivoDocumentalHistoriales = new HashSet<ArchivoConcentracion_ptArchivoDocumentalHistoriales>();
            this.ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable = new HashSet<ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable>();
            this.ArchivoConcentracion_ptInventarioDocumental = new HashSet<ArchivoConcentracion_ptInventarioDocumental>();
        }
        /// <summary>
        /// getFotografia and getFotografiaBase64 match photo rows against this value through their
        /// own IdKardex column.
        /// </summary>
        public int IdKardex { get; set; }
        public Nullable<int> IdeEmpleadoAnt { get; set; }
        public string CURP { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        /// <summary>
        /// This date is not nullable. ValidaModelo turns it into text with ToShortDateString, which
        /// uses the current thread culture, so the date text sent to spObtenCurp depends on that
        /// culture.
        /// </summary>
        public System.DateTime FechaNacimiento { get; set; }
        public string Sexo { get; set; }
        public string RFC { get; set; }
        public string Calle { get; set; }
        public Nullable<int> NumeroInterior { get; set; }
        public string Letra { get; set; }
        public Nullable<int> NumeroExterior { get; set; }
        public string Colonia { get; set; }
        /// <summary>
        /// The postal code is stored as a decimal here, while CodigoPostalCFDI further down is a
        /// string, so the two cannot be compared or copied without conversion.
        /// </summary>
        public decimal CodigoPostal { get; set; }
        public short IdLocalidadVive { get; set; }
        public short IdMunicipioVive { get; set; }
        public short IdEstadoVive { get; set; }
        public string Telefono { get; set; }
        public string TelefonoCelular { get; set; }
        public string CorreoElectronico { get; set; }
        public short IdLocalidadNacimiento { get; set; }
        public short IdMunicipioNacimiento { get; set; }
        /// <summary>
        /// ValidaModelo passes IdEstadoNacimiento, with the name fields, birth date and Sexo, to
        /// getCurp to build the expected CURP prefix.
        /// </summary>
        public short IdEstadoNacimiento { get; set; }
        public short IdPais { get; set; }
        public string LaboraFisicamente { get; set; }
        public Nullable<int> Id { get; set; }
        public Nullable<bool> ProcesoCompletado { get; set; }
        public bool SinNumero { get; set; }
        public string NSS { get; set; }
        public Nullable<short> IdTipoSangre { get; set; }
        public Nullable<System.DateTime> FechaUltimaActualizacion { get; set; }
        public bool EsDocente { get; set; }
        public string Padecimientos { get; set; }
        public string Alergias { get; set; }
        public int IdEstadoCivil { get; set; }
        public string CorreoElectronicoGmail { get; set; }
        public Nullable<bool> AceptaAviso { get; set; }
        public Nullable<System.DateTime> FechaDatosContacto { get; set; }
        public Nullable<short> IdDiscapacidad { get; set; }
        public Nullable<short> IdLenguasIndigenas { get; set; }
        public Nullable<short> IdPueblosIndigenas { get; set; }
        public bool EsAltaSindicato { get; set; }
        public string CorreoElectronicoCFDI { get; set; }
        public string CodigoPostalCFDI { get; set; }
        /// <summary>
        /// The navigation properties are virtual so Entity Framework can override them in proxies
        /// for lazy loading.
        /// </summary>
        public virtual ICollection<Capacitacion_AspiranteResultadoEvaluacion> Capacitacion_AspiranteResultadoEvaluacion { get; set; }
        public virtual ICollection<Capacitacion_ctCoordinadores> Capacitacion_ctCoordinadores { get; set; }
        public virtual ICollection<Capacitacion_stConstanciasImpresas> Capacitacion_stConstanciasImpresas { get; set; }
        public virtual ICollection<Capacitacion_stConstanciasImpresas> Capacitacion_stConstanciasImpresas1 { get; set; }
        public virtual ICollection<Capacitacion_stParticipantes> Capacitacion_stParticipantes { get; set; }
        public virtual ICollection<Capacitacion_stParticipantes> Capacitacion_stParticipantes1 { get; set; }
        /// <summary>
        /// Single-valued references such as this one are not set in the constructor. They stay null
        /// until loaded or assigned.
        /// </summary>
        public virtual Catalogos_ctDiscapacidades Catalogos_ctDiscapacidades { get; set; }
        public virtual Catalogos_ctLenguasIndigenas Catalogos_ctLenguasIndigenas { get; set; }
        public virtual Catalogos_ctPueblosIndigenas Catalogos_ctPueblosIndigenas { get; set; }
        public virtual Kardex_EstadoCivil Kardex_EstadoCivil { get; set; }
        public virtual ICollection<Kardex_ctDatosPersonalesFotografias> Kardex_ctDatosPersonalesFotografias { get; set; }
        public virtual ICollection<Kardex_ctTrabajador> Kardex_ctTrabajador { get; set; }
        public virtual ICollection<Kardex_SolicitudEvaluaciones> Kardex_SolicitudEvaluaciones { get; set; }
        public virtual ICollection<Kardex_DocumentosExpediente> Kardex_DocumentosExpediente { get; set; }
        public virtual ICollection<Kardex_GradoAcademico> Kardex_GradoAcademico { get; set; }
        public virtual ICollection<Kardex_KardexEncuesta> Kardex_KardexEncuesta { get; set; }
        public virtual ICollection<Kardex_PreguntaAdicionalContratoRespuesta> Kardex_PreguntaAdicionalContratoRespuesta { get; set; }
        public virtual ICollection<Kardex_ResultadoEvaluacion> Kardex_ResultadoEvaluacion { get; set; }
        public virtual ICollection<Kardex_ResultadoEvaluacion> Kardex_ResultadoEvaluacion1 { get; set; }
        public virtual ICollection<Kardex_stGradoAcademicoFotografia> Kardex_stGradoAcademicoFotografia { get; set; }
        public virtual ICollection<Kardex_stDatosFamiliares> Kardex_stDatosFamiliares { get; set; }
        public virtual ICollection<Kardex_stTrabajadorFormacionAcademica> Kardex_stTrabajadorFormacionAcademica { get; set; }
        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes { get; set; }
        public virtual ICollection<Nomina_SuplenciasSolicitudes> Nomina_SuplenciasSolicitudes1 { get; set; }
        public virtual ICollection<Scrum_ActividadComponenteResponsables> Scrum_ActividadComponenteResponsables { get; set; }
        public virtual ICollection<Scrum_ActividadComponenteResponsables> Scrum_ActividadComponenteResponsables1 { get; set; }
        public virtual ICollection<Scrum_Actividades> Scrum_Actividades { get; set; }
        public virtual ICollection<Scrum_ActividadesComponente> Scrum_ActividadesComponente { get; set; }
        public virtual ICollection<Scrum_Componentes> Scrum_Componentes { get; set; }
        public virtual ICollection<Scrum_HistorialActividadesComponeteResponsables> Scrum_HistorialActividadesComponeteResponsables { get; set; }
        public virtual ICollection<Scrum_MinutaTablerosComponenteDetalle> Scrum_MinutaTablerosComponenteDetalle { get; set; }
        public virtual ICollection<Scrum_Tableros> Scrum_Tableros { get; set; }
        public virtual ICollection<spd_stConvocatoriaKardex> spd_stConvocatoriaKardex { get; set; }
        public virtual ICollection<UsuarioKardex> UsuarioKardex { get; set; }
        public virtual ICollection<ArchivoConcentracion_ptArchivoDocumental> ArchivoConcentracion_ptArchivoDocumental { get; set; }
        public virtual ICollection<ArchivoConcentracion_ptArchivoDocumental> ArchivoConcentracion_ptArchivoDocumental1 { get; set; }
        public virtual ICollection<ArchivoConcentracion_ptArchivoDocumental> ArchivoConcentracion_ptArchivoDocumental2 { get; set; }
        public virtual ICollection<ArchivoConcentracion_ptArchivoDocumentalHistoriales> ArchivoConcentracion_ptArchivoDocumentalHistoriales { get; set; }
        public virtual ICollection<ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable> ArchivoConcentracion_ptEstructuraOrganicaSeccionResponsable { get; set; }
        public virtual ICollection<ArchivoConcentracion_ptInventarioDocumental> ArchivoConcentracion_ptInventarioDocumental { get; set; }


        //Validacion del modelo en el servidor
        public override ValidacionModelos.ResultadoValidacion ValidaModelo()
        {
            // All eight fields must be non-null before ValidaModelo runs, or ToUpper throws a
            // NullReferenceException. Uppercasing first means the stored values, and the CURP
            // compared below, are all in upper case whatever the user typed.
            CURP = CURP.ToUpper();
            Nombre = Nombre.ToUpper();
            ApellidoPaterno = ApellidoPaterno.ToUpper();
            ApellidoMaterno = ApellidoMaterno.ToUpper();
            Sexo = Sexo.ToUpper();
            RFC = RFC.ToUpper();
            Calle = Calle.ToUpper();
            Colonia = Colonia.ToUpper();


            // Only the first 14 characters of the computed CURP are required to match. The rest of
            // the entered CURP may hold anything. If spObtenCurp returns fewer than 14 characters,
            // Substring throws an ArgumentOutOfRangeException.
            string tmpCurp = getCurp(this.Nombre, this.ApellidoPaterno, this.ApellidoMaterno, this.FechaNacimiento.ToShortDateString(), this.Sexo, this.IdEstadoNacimiento).Substring(0, 14);
            // A mismatch only marks the result invalid and sets the message. Execution continues,
            // so the email handling below still runs.
            if (!CURP.StartsWith(tmpCurp))
            {
                parenresult.IsValid = false;
                parenresult.Mensaje = "La CURP no corresponde al nombre, fecha de nacimiento, sexo y estado de nacimiento";
            }

            #region 
            // A null email is replaced with an empty string. This happens whether or not the CURP
            // check failed.
            if (CorreoElectronico == null)
                CorreoElectronico = String.Empty;

            #endregion
            // IsValid is only ever set to false in this method, so a valid result relies on
            // whatever value parenresult already held.
            return parenresult;
        }

        /// <summary>
        /// Returns the full name of the first active worker whose location is the human resources
        /// department and whose category is department head. Without an ordering, FirstOrDefault
        /// gives no defined choice when several rows match. An empty string means no match.
        /// </summary>
        public static string getJefeRecursosHumanos()
        {
            var db = new bdNovaEntities();
            string itm = "";
            var infoJefeRH = db.vwDatosAspirantesTrabajadores.Where(F => (F.UbicacionFisica == "DEPARTAMENTO DE RECURSOS HUMANOS" && F.Categoria == "JEFE DE DEPARTAMENTO" && F.EstatusTrabajador == "ALTA")).FirstOrDefault();
            if (infoJefeRH != null)
                itm = infoJefeRH.Nombre + " " + infoJefeRH.ApellidoPaterno + " " + infoJefeRH.ApellidoMaterno;
            return itm;
        }
        /// <summary>
        /// Uses the same filter as getJefeRecursosHumanos but returns the
        /// IdConvenioLaboralTrabajadorCategoria of the match. It returns 0 when no row matches, so
        /// callers must treat 0 as "not found".
        /// </summary>
        public static int getIdJefeRecursosHumanos()
        {
            var db = new bdNovaEntities();
            int itm = 0;
             var infoJefeRH = db.vwDatosAspirantesTrabajadores.Where(F => (F.UbicacionFisica == "DEPARTAMENTO DE RECURSOS HUMANOS" && F.Categoria == "JEFE DE DEPARTAMENTO" && F.EstatusTrabajador == "ALTA")).FirstOrDefault();
            if (infoJefeRH != null)
                itm = (int)infoJefeRH.IdConvenioLaboralTrabajadorCategoria;
            return itm;
        }
        /// <summary>
        /// Looks for an active area director in the planning directorate and returns "Nombre
        /// ApellidoPaterno ApellidoMaterno" joined by single spaces. It returns an empty string
        /// when no row matches.
        /// </summary>
        public static string getDirectorPlaneacion()
        {
            var db = new bdNovaEntities();
            string itm = "";
            var infoJefeRH = db.vwDatosAspirantesTrabajadores.Where(F => (F.UbicacionFisica == "DIRECCIÓN DE PLANEACIÓN" && F.Categoria == "DIRECTOR DE ÁREA" && F.EstatusTrabajador == "ALTA")).FirstOrDefault();
            if (infoJefeRH != null)
                itm = infoJefeRH.Nombre + " " + infoJefeRH.ApellidoPaterno + " " + infoJefeRH.ApellidoMaterno;
            return itm;
        }

        /// <summary>
        /// Unlike the other lookups, this one trims the three columns before comparing them. A row
        /// stored with trailing blanks, such as "ALTA " padded, still matches here.
        /// </summary>
        public static string getDirectorAdministrativo()
        {
            var db = new bdNovaEntities();
            string itm = "";
            var infoJefeRH = db.vwDatosAspirantesTrabajadores.Where(F => (F.UbicacionFisica.Trim() == "DIRECCIÓN ADMINISTRATIVA" && F.Categoria.Trim() == "DIRECTOR DE ÁREA" && F.EstatusTrabajador.Trim() == "ALTA")).FirstOrDefault();
            if (infoJefeRH != null)
                itm = infoJefeRH.Nombre + " " + infoJefeRH.ApellidoPaterno + " " + infoJefeRH.ApellidoMaterno;
            return itm;
        }

        /// <summary>
        /// Looks for the active general director in the general directorate and returns that
        /// person's full name, or an empty string when no row matches.
        /// </summary>
        public static string getDirectorGeneral()
        {
            var db = new bdNovaEntities();
            string itm = "";
            var infoJefeRH = db.vwDatosAspirantesTrabajadores.Where(F => (F.UbicacionFisica == "DIRECCIÓN GENERAL" && F.Categoria == "DIRECTOR GENERAL" && F.EstatusTrabajador == "ALTA")).FirstOrDefault();
            if (infoJefeRH != null)
                itm = infoJefeRH.Nombre + " " + infoJefeRH.ApellidoPaterno + " " + infoJefeRH.ApellidoMaterno;
            return itm;
        }

        /// <summary>
        /// A nested data holder with no logic. NombreCompleto is a separate property and is not
        /// built from the three name parts here.
        /// </summary>
        public class CurriculumFiles
        {
            public int IdKardex { get; set; }
            public string Nombre { get; set; }
            public string ApellidoPaterno { get; set; }
            public string ApellidoMaterno { get; set; }
            public string FileName { get; set; }

            public string UbicacionFisica { get; set; }
            public string ConvenioLaboral { get; set; }
            public string NombreCompleto { get; set; }
        }

        /*Información personal*/
        public static string getCurp(string nombre, string app, string apm, string fechanac, string sexo, short estadonac)
        {
            var db = new bdNovaEntities();
            return db.spObtenCurp(nombre, app, apm, fechanac, sexo, estadonac).SingleOrDefault().ToString();
        }

        /// <summary>
        /// Reads a film's Fotografia by IdPelicula. It returns null when no film has that id and
        /// throws if several do.
        /// </summary>
        public static byte[] getFotografiapeliculas(int Id)
        {
            bdNovaEntities db = new bdNovaEntities();
            byte[] itm = db.Cinedebates_ctPeliculas.Where(a => a.IdPelicula == Id).Select(s => s.Fotografia).SingleOrDefault();
            return itm;
        }
        /// <summary>
        /// Runs the same query as getFotografiapeliculas, so both return the same bytes for the
        /// same Id.
        /// </summary>
        public static byte[] getFotografia2(int Id)
        {
            bdNovaEntities db = new bdNovaEntities();
            byte[] itm = db.Cinedebates_ctPeliculas.Where(a => a.IdPelicula == Id).Select(s => s.Fotografia).SingleOrDefault();
            return itm;
        }

        /// <summary>
        /// Returns the photo bytes stored for the given IdKardex. It returns null when there is no
        /// photo row and throws if there is more than one for the same IdKardex.
        /// </summary>
        public static byte[] getFotografia(int Id)
        {
            bdNovaEntities db = new bdNovaEntities();
            byte[] itm = db.Kardex_ctDatosPersonalesFotografias.Where(a => a.IdKardex == Id).Select(s => s.Fotografia).SingleOrDefault();
            return itm;
        }
        /// <summary>
        /// Builds a data URI ready for an img src attribute. For example, the bytes 1, 2, 3 encode
        /// to "AQID", giving "data:image/jpg;charset=utf-8;base64,AQID". A null or zero-length
        /// photo returns an empty string, and the image/jpg type is used whatever the stored format
        /// is.
        /// </summary>
        public static string getFotografiaBase64(int Id)
        {
            bdNovaEntities db = new bdNovaEntities();
            byte[] imageBytes = db.Kardex_ctDatosPersonalesFotografias.Where(a => a.IdKardex == Id).Select(s => s.Fotografia).SingleOrDefault();
            string base64String = imageBytes == null ? string.Empty : Convert.ToBase64String(imageBytes);
            if (string.IsNullOrEmpty(base64String))
                return string.Empty;
            else
            {
                string itm = "data:image/jpg;charset=utf-8;base64," + base64String;
                return itm;
            }

        }

        /// <summary>
        /// Follows the chain from the labor agreement category row, to the worker, to the personal
        /// data, to its photos, and takes the first photo's bytes. Entity Framework translates the
        /// chain into SQL, so a missing photo comes back as null. With no ordering, which photo
        /// counts as first is not defined when there are several.
        /// </summary>
        public static byte[] getFotografiaConvenio(int Id)
        {
            bdNovaEntities db = new bdNovaEntities();
            byte[] itm = db.Convenios_stConvenioLaboralTrabajadorCategoria
                .Where(a => a.IdConvenioLaboralTrabajadorCategoria == Id)
                .Select(s => s.Convenios_stConvenioLaboralTrabajador.Kardex_ctTrabajador.Kardex_ctDatosPersonales.Kardex_ctDatosPersonalesFotografias.FirstOrDefault().Fotografia)
                .SingleOrDefault();
            return itm;
        }
        /// <summary>
        /// The placeholder item has an empty Value and is marked selected. A form posted without a
        /// choice therefore sends an empty string, not one of the two nationalities.
        /// </summary>
        public static List<SelectListItem> getNacionalidades()
        {
            List<SelectListItem> itm = new List<SelectListItem>();
            itm.Add(new SelectListItem { Text = "Seleccione la información", Value = "", Selected = true });
            itm.Add(new SelectListItem { Text = "Mexicana", Value = "Mexicana" });
            itm.Add(new SelectListItem { Text = "Extranjera", Value = "Extranjera" });
            return itm;
        }

        /// <summary>
        /// The blood types are plain text values, with the placeholder first holding an empty
        /// Value. For B and AB the negative type is listed before the positive one, unlike O and A.
        /// </summary>
        public static List<SelectListItem> getTipodeSangre()
        {
            List<SelectListItem> itm = new List<SelectListItem>();
            itm.Add(new SelectListItem { Text = "Seleccione la información", Value = "", Selected = true });
            itm.Add(new SelectListItem { Text = "O+", Value = "O+" });
            itm.Add(new SelectListItem { Text = "O-", Value = "O-" });
            itm.Add(new SelectListItem { Text = "A+", Value = "A+" });
            itm.Add(new SelectListItem { Text = "A-", Value = "A-" });
            itm.Add(new SelectListItem { Text = "B-", Value = "B-" });
            itm.Add(new SelectListItem { Text = "B+", Value = "B+" });
            itm.Add(new SelectListItem { Text = "AB-", Value = "AB-" });
            itm.Add(new SelectListItem { Text = "AB+", Value = "AB+" });
            return itm;
        }

        /// <summary>
        /// Builds text in the form "Estado, Municipio, Localidad", for example "A, B, C", from the
        /// row matching all three ids. It returns null when no row matches and throws if more than
        /// one does.
        /// </summary>
        public static string getLocalidadMunicipioEstado(int IdEstado, int IdMunicipio, int IdLocalidad)
        {
            bdNovaEntities db = new bdNovaEntities();
            string itm = db.vwLocalidades.Where(a => a.IdEstado == IdEstado && a.IdMpio == IdMunicipio && a.IdLocalidad == IdLocalidad)
                .Select(f => f.Estado + ", " + f.Municipio + ", " + f.Localidad).SingleOrDefault();
            return itm;
        }

        /// <summary>
        /// Uses the DbSet passed in, so the query runs on the caller's context rather than a new
        /// one. Rows are sorted descending by EsVigente, so for a boolean flag the true rows come
        /// before the false ones.
        /// </summary>
        public static List<Nova.Models.Kardex_stTrabajadorCuentas> GetCuentasPago(DbSet<Kardex_stTrabajadorCuentas> CuentasPago, int IdTrabajador)
        {
            return CuentasPago.Where(s => s.IdTrabajador == IdTrabajador).OrderByDescending(x=>x.EsVigente).ToList();
        }

        /// <summary>
        /// Puts a placeholder with Value "-1" in front of the countries. The Value comes from
        /// SqlFunctions.StringConvert, which maps to SQL STR. STR right-aligns numbers in ten
        /// characters, so an IdPais of 1 becomes nine spaces followed by 1.
        /// </summary>
        public static IEnumerable<SelectListItem> getPaises()
        {
            bdNovaEntities db = new bdNovaEntities();
            SelectListItem slt = new SelectListItem();
            var municipio = (new SelectListItem[]{
                                            new SelectListItem(){ Value = "-1",Text = "Seleccione una información", Selected = true},
                                        }).AsEnumerable()
                                        .Union(db.Catalogos_ctPais.Select(k => new SelectListItem()
                                        {
                                            Value = SqlFunctions.StringConvert((double)k.IdPais),
                                            Text = k.Pais
                                        }));

            // ToList runs the country query here, while the context created in this method is
            // still available.
            return municipio.ToList();
        }
    }
}
