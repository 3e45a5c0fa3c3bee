/*
 * Plain property bags with no behavior, used to carry quarterly-progress rows; nothing here
 * queries or validates them. The first pair of classes carries IdIndicadores and, for the flat
 * one, IdPoaTrimestre. The Estatal pair carries ProyectoEstatal, Actividad and Meta instead.
 * Within each pair, the flat class holds a single Mes/Valor pair per row. The ProgramadoRealizado
 * class holds three numbered Mes/Valor pairs under each of Programado and Realizado, so one object
 * stands for up to six flat rows.
 */
using System.Web;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models.Poa.Seguimiento
{
    public class AvanceTrimestral
    {
        public short Numero { get; set; }
        public string TipoElementoObjetivos { get; set; }
        public string Proyecto { get; set; }
        public string DescripcionMeta { get; set; }
        public int IdIndicadores { get; set; }
        public string UnidadMedida { get; set; }
        /// <summary>
        /// Anual sits beside the monthly Valor on every row; no code here relates the two.
        /// </summary>
        public decimal Anual { get; set; }
        public string Mes { get; set; }
        public decimal Valor { get; set; }
        public string CalendarioElemento { get; set; }
        public string TipoIndicador { get; set; }
        public string Observacion { get; set; }
        public int IdPoaTrimestre { get; set; }
    }
    /// <summary>
    /// Unset decimal members read 0 and unset strings read null, so an object filled for fewer than
    /// three months still shows zero values in its empty slots.
    /// </summary>
    public class AvanceTrimestralProgramadoRealizado
    {
        public int IdIndicadores { get; set; }
        public int IdPoaTrimestre { get; set; }
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        public bool EsAutorizada { get; set; }
        public short Numero { get; set; }
        public string TipoElementoObjetivos { get; set; }
        public string Proyecto { get; set; }
        public string DescripcionMeta { get; set; }
        public string UnidadMedida { get; set; }
        public decimal Anual { get; set; }
        public string Mes1Programado { get; set; }
        public decimal Valor1Programado { get; set; }
        public string Mes2Programado { get; set; }
        public decimal Valor2Programado { get; set; }
        public string Mes3Programado { get; set; }
        public decimal Valor3Programado { get; set; }
        public string Mes1Realizado { get; set; }
        public decimal Valor1Realizado { get; set; }
        public string Mes2Realizado { get; set; }
        public decimal Valor2Realizado { get; set; }
        public string Mes3Realizado { get; set; }
        public decimal Valor3Realizado { get; set; }
        public string CalendarioElemento { get; set; }
        public string TipoIndicador { get; set; }
        public string Observacion { get; set; }
    }
    public class AvanceTrimestralEstatal
    {
        public string ProyectoEstatal { get; set; }
        public string Actividad { get; set; }
        public string Meta { get; set; }
        public string MetaDescripcion { get; set; }
        public string Mes { get; set; }
        public decimal Valor { get; set; }
        public string CalendarioElemento { get; set; }
        public int IdIndicadores { get; set; }
    }
    /// <summary>
    /// Like AvanceTrimestralEstatal, but with three Mes/Valor pairs under each of Programado and
    /// Realizado. It has no IdIndicadores, so objects are told apart only by their text fields.
    /// </summary>
    public class AvanceTrimestralEstatalProgramadoRealizado
    {
        public string ProyectoEstatal { get; set; }
        public string Actividad { get; set; }
        public string Meta { get; set; }
        public string MetaDescripcion { get; set; }
        public string Mes1Programado { get; set; }
        public decimal Valor1Programado { get; set; }
        public string Mes2Programado { get; set; }
        public decimal Valor2Programado { get; set; }
        public string Mes3Programado { get; set; }
        public decimal Valor3Programado { get; set; }
        public string Mes1Realizado { get; set; }
        public decimal Valor1Realizado { get; set; }
        public string Mes2Realizado { get; set; }
        public decimal Valor2Realizado { get; set; }
        public string Mes3Realizado { get; set; }
        public decimal Valor3Realizado { get; set; }
        public string CalendarioElemento { get; set; }
        public string Observacion { get; set; }
    }
}
