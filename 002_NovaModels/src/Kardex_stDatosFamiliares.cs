/*
 * Familiares record for a kardex entry, plus the helpers built around it: a fixed dropdown list
 * for EstadoCivil, two queries that fetch the rows for one IdKardex, and a validation override.
 * getFamiliares returns a deferred projection of selected columns, while getListaFamiliares runs
 * the query at once and returns full entities. ValidaModelo requires a phone for anyone marked as
 * an emergency contact and reports through the inherited parenresult.
 */
namespace Nova.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Web;
    using System.Data.Entity;
    using System.Web.Mvc;

    public partial class Kardex_stDatosFamiliares : ValidacionModelos
    {
        public Kardex_stDatosFamiliares()
        {
            this.Nomina_PrestacionesAdicionales = new HashSet<Nomina_PrestacionesAdicionales>();
        }
    
        public int IdKardexFamiliares { get; set; }
        public int IdKardex { get; set; }
        public string Nombre { get; set; }
        public string ApellidoPaterno { get; set; }
        public string ApellidoMaterno { get; set; }
        public short IdParentesco { get; set; }
        public System.DateTime FechaNacimiento { get; set; }
        public string EstadoCivil { get; set; }
        public string Sexo { get; set; }
        public string Calle { get; set; }
        public Nullable<int> NumeroInterior { get; set; }
        public Nullable<int> NumeroExterior { get; set; }
        public string Letra { get; set; }
        public string Colonia { get; set; }
        public int CodigoPostal { get; set; }
        public short IdLocalidadDomicilio { get; set; }
        public short IdMunicipioDomicilio { get; set; }
        public short IdEstadoDomicilio { get; set; }
        public string TelefonoParticular { get; set; }
        public string TelefonoCelular { get; set; }
        /// <summary>
        /// This flag is nullable, and ValidaModelo treats null as false through GetValueOrDefault.
        /// </summary>
        public Nullable<bool> AvisarEnCasoDeEmergencia { get; set; }
        public bool EsAutorizado { get; set; }
        public bool AjusteRealizado { get; set; }
        public Nullable<System.DateTime> FechaAplicacion { get; set; }
    
        public virtual Kardex_ctParentesco Kardex_ctParentesco { get; set; }
        public virtual Kardex_ctDatosPersonales Kardex_ctDatosPersonales { get; set; }
        public virtual ICollection<Nomina_PrestacionesAdicionales> Nomina_PrestacionesAdicionales { get; set; }

        /// <summary>
        /// A new list is built on each call, so one caller changing Selected does not affect
        /// another.
        /// </summary>
        public static List<SelectListItem> getEstadoCivil()
        {
            List<SelectListItem> ec = new List<SelectListItem>();
            // The placeholder comes first and is preselected. The real options use the same string
            // for Text and Value, so the stored EstadoCivil equals the label the user sees.
            ec.Add(new SelectListItem { Text = "Seleccione la información", Value = "", Selected = true });
            ec.Add(new SelectListItem { Text = "SOLTERO", Value = "SOLTERO" });
            ec.Add(new SelectListItem { Text = "CASADO", Value = "CASADO" });
            return ec;
        }

        /// <summary>
        /// Returns a non-generic IQueryable over an anonymous type. The SQL runs only when the
        /// result is enumerated, and callers can reach the columns only through reflection or
        /// dynamic binding, such as serialization.
        /// </summary>
        public static IQueryable getFamiliares(int IdKardex)
        {
            var db = new bdNovaEntities();
            return db.Kardex_stDatosFamiliares.Where(df => df.IdKardex == IdKardex).Select(df => new
            {
                IdKardexFamiliares = df.IdKardexFamiliares,
                Nombre = df.Nombre,
                ApellidoPaterno = df.ApellidoPaterno,
                ApellidoMaterno = df.ApellidoMaterno,
                Parentesco = df.Kardex_ctParentesco.Parentesco,
                TelefonoCelular = df.TelefonoCelular,
                TelefonoParticular = df.TelefonoParticular,
                AvisarEnCasoDeEmergencia = df.AvisarEnCasoDeEmergencia,
                IdKardex = df.Kardex_ctDatosPersonales.IdKardex,
                FechaNacimiento = df.FechaNacimiento
            });
        }

        /// <summary>
        /// Applies the same filter as getFamiliares, but ToList runs the query here and returns
        /// full entities. An IdKardex with no rows yields an empty list, not null.
        /// </summary>
        public static List<Kardex_stDatosFamiliares> getListaFamiliares(int IdKardex)
        {
            var db = new bdNovaEntities();
            return db.Kardex_stDatosFamiliares.Where(d => d.IdKardex == IdKardex).ToList();
        }

        /// <summary>
        /// Only the emergency case is checked. When AvisarEnCasoDeEmergencia is null or false,
        /// parenresult is returned unchanged.
        /// </summary>
        public override ResultadoValidacion ValidaModelo()
        {
            if (AvisarEnCasoDeEmergencia.GetValueOrDefault())
            {
                // Only null counts as missing, and one phone of either kind is enough to pass.
                if (TelefonoCelular == null && TelefonoParticular == null)
                {
                    parenresult.Mensaje = "Ha elegido avisar en caso de emergencia a este familiar, por lo que es necesario especifique al menos un teléfono para poder comunicarnos con él";
                    parenresult.IsValid = false;
                }
            }
            return parenresult;
        }
    }
}
