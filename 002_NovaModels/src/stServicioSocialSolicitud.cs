/*
 * Wide record linking a ctAlumnos and a ctValorCiclo to dates, folios, signer data and institution
 * fields, with no key field or constructor of its own. Most fields are strings, including
 * HoraInicio, HoraFin, Dias and HorasTotales, so no format or range is enforced here. Every date
 * is nullable, so any stage may be missing.
 */
namespace Nova.Models {
    using System;
    
    public partial class stServicioSocialSolicitud
    {
        public short IdCampus { get; set; }
        public string Curp { get; set; }
        public Nullable<short> IdCicloEscolarInicio { get; set; }
        public string Empresa { get; set; }
        public short IdValorCiclo { get; set; }
        public Nullable<System.DateTime> FechaInicio { get; set; }
        /// <summary>
        /// HoraInicio and HoraFin are strings, so comparing them as times needs parsing first.
        /// </summary>
        public string HoraInicio { get; set; }
        public string HoraFin { get; set; }
        public Nullable<short> IdCicloEscolarTermino { get; set; }
        public string OficioTermino { get; set; }
        public Nullable<System.DateTime> FechaTermino { get; set; }
        public Nullable<System.DateTime> FechaInformeGeneral { get; set; }
        public string FolioOficioRecepcion { get; set; }
        public Nullable<System.DateTime> FechaRecepcion { get; set; }
        public Nullable<System.DateTime> FechaLiberacion { get; set; }
        public string FolioOficioLiberacion { get; set; }
        public string Observaciones { get; set; }
        /// <summary>
        /// IdTipoDependencia is a nullable int while NombreTipoDependencia is separate text, and
        /// nothing here keeps them in agreement.
        /// </summary>
        public Nullable<int> IdTipoDependencia { get; set; }
        public Nullable<int> IdServicioSocialEmpresa { get; set; }
        public Nullable<bool> Autorizada { get; set; }
        public string Responsable { get; set; }
        public string PuestoResponsable { get; set; }
        public string Dias { get; set; }
        public string NumeroOficioPlantel { get; set; }
        public string NombreFirmaResponsable { get; set; }
        public string PrimerApellidoFirmaResponsable { get; set; }
        public string SegundoApellidoFirmaResponsable { get; set; }
        public string CurpFirmaResponsable { get; set; }
        /// <summary>
        /// The Id fields from IdCargoFirmaResponsable through IdTipoEstudiosIEMS are strings rather
        /// than numbers. Most are paired with a text name field that is not kept in agreement with
        /// them.
        /// </summary>
        public string IdCargoFirmaResponsable { get; set; }
        public string CargoFirmaResponsable { get; set; }
        public string NombreTipoDependencia { get; set; }
        public string IdIEMS { get; set; }
        public string NombreIEMS { get; set; }
        public string IdOpcionEducativa { get; set; }
        public string OpcionEducativa { get; set; }
        public string IdTipoPlantel { get; set; }
        public string TipoPlantel { get; set; }
        public string NombreNumeroPlantel { get; set; }
        public string IdMunicipio { get; set; }
        public string IdEntidadFederativa { get; set; }
        public string CCT { get; set; }
        public string IdTipoEstudiosIEMS { get; set; }
        public string TipoEstudiosIEMS { get; set; }
        public string SelloSer { get; set; }
        public string NoCertificadoResponsable { get; set; }
        /// <summary>
        /// ImgQR is a raw byte array carried with the row, and it may be null.
        /// </summary>
        public byte[] ImgQR { get; set; }
        public string HorasTotales { get; set; }
        /// <summary>
        /// FechaTerminoAproximada is separate from FechaTermino, and nothing here keeps the two in
        /// order.
        /// </summary>
        public Nullable<System.DateTime> FechaTerminoAproximada { get; set; }
        public string NumeroOficioAceptacion { get; set; }
    
        public virtual ctAlumnos ctAlumnos { get; set; }
        public virtual ctValorCiclo ctValorCiclo { get; set; }
    }
}
