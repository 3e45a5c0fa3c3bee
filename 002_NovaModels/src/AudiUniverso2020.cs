/*
 * A flat data record with no logic that shares almost every column with AudiUniverso2017. It has
 * no ID string, uses SUELDONETO in place of SUELDO, and adds QNA_ING, QNA_BAJE, STATUS, CPTO_PAGO
 * and QNA_PAGO at the end.
 */
namespace Nova.Models
{
    /// <summary>
    /// All members are public get/set auto-properties with no constructor. Unset strings are null
    /// and unset numbers are zero, so mappers binding by property name must match these exact
    /// spellings, including the capitalisation.
    /// </summary>
    public class AudiUniverso2020
    {
        public int NUMERO { get; set; }
        public short IdEstructuraOrganicaFisica { get; set; }
        public string EstructuraOrganicaFisica { get; set; }
        public short IdEstructuraOrganicaPlaza { get; set; }
        public string EstructuraOrganicaPlaza { get; set; }
        public short IdModalidadEstudioFisica { get; set; }
        public short IdModalidadEstudioPlaza { get; set; }
        public int IDNOMINA { get; set; }
        public short IDQUINCENAMES { get; set; }
        /// <summary>
        /// IDNOMINATRABAJADOR is a long, while IDNOMINA is an int and IDQUINCENAMES is a short.
        /// Code copying these into narrower types can overflow.
        /// </summary>
        public long IDNOMINATRABAJADOR { get; set; }
        public string CONCEPTO { get; set; }
        public string DESCRIPCION { get; set; }
        public string PEREDED { get; set; }
        /// <summary>
        /// IMPORTE is decimal. A row that never sets it reads as 0, which cannot be told apart from
        /// a real zero amount.
        /// </summary>
        public decimal IMPORTE { get; set; }
        public string CV_UR { get; set; }
        public string ENTIDAD { get; set; }
        public string CPP { get; set; }
        public string NOM_PROG { get; set; }
        public string SECT { get; set; }
        public string SECTOR { get; set; }
        public string CLAVE_DEPEN { get; set; }
        public string DEPEN { get; set; }
        public string TIPONOMINA { get; set; }
        public string NUM_NOM { get; set; }
        public string UD { get; set; }
        public string RFC { get; set; }
        public string CURP { get; set; }
        public string NOM_EMP { get; set; }
        public string CCT { get; set; }
        /// <summary>
        /// NO_EMP is numeric, unlike the text keys RFC, CURP and NUM_NOM, so leading zeros do not
        /// survive.
        /// </summary>
        public int NO_EMP { get; set; }
        public string CVE_PRESUP { get; set; }
        public string COD_PAGO { get; set; }
        public string UNIDAD { get; set; }
        public string SUBUNIDAD { get; set; }
        public string CAT_PUESTO { get; set; }
        public decimal HORAS { get; set; }
        public string NIVEL_SDO { get; set; }
        public string MOT_MOV { get; set; }
        public string ZE { get; set; }
        public string QNA_INI { get; set; }
        public string QNA_FIN { get; set; }
        public string QNA_PROC { get; set; }
        public string TIPO_PAGO { get; set; }
        public string NUM_CHEQUE { get; set; }
        public string NUM_CTA { get; set; }
        public string BANCO { get; set; }
        public string DES_PUESTO { get; set; }
        public string TIPO_PUESTO { get; set; }
        public string NUM_POL { get; set; }
        public string CON_PLAZA { get; set; }
        public decimal SAL_DIARIO { get; set; }
        public string ZONA_ECON { get; set; }
        public string CPTO_PER { get; set; }
        /// <summary>
        /// SUELDONETO takes the place of AudiUniverso2017's SUELDO. Code moving data between the
        /// two shapes has to map this name by hand.
        /// </summary>
        public decimal SUELDONETO { get; set; }
        public string DESC_STAT { get; set; }
        public string CVE_CT { get; set; }
        public string DESC_CT { get; set; }
        public string CVE_CAMPUS { get; set; }
        public string DESC_CAMPUS { get; set; }
        public string DOM_CAMPUS { get; set; }
        public string CVE_LOC { get; set; }
        public string LOCALIDAD { get; set; }
        public string CVE_MPIO { get; set; }
        public string MUNICIPIO { get; set; }
        public string CVE_STATUS { get; set; }
        public string DESC_STATUS { get; set; }
        public string QNA_ALTA { get; set; }
        public string QNA_CLAU { get; set; }
        public string QNA_BAJA { get; set; }
        public string QNA_REAP { get; set; }
        public string QNA_CAMB { get; set; }
        /// <summary>
        /// QNA_ING through QNA_PAGO exist only in this record. Like the other QNA_* fields they are
        /// strings, so ordering them compares text, not dates.
        /// </summary>
        public string QNA_ING { get; set; }
        public string QNA_BAJE { get; set; }
        public string STATUS { get; set; }
        public string CPTO_PAGO { get; set; }
        public string QNA_PAGO { get; set; }
    }

    
}
