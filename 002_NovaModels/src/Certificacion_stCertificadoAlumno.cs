/*
 * Carries one student certificate as a flat record: signer, institution, campus, student, program,
 * credits and averages, batch state, seals and attached binary files. Almost every field is a
 * string, including numeric-looking and date-looking ones such as CreditosObtenidos and
 * FechaGeneracion, so the class itself parses and validates nothing. It has no navigation
 * properties, so related rows are referenced only through id values such as IdCicloEscolar,
 * IdCampus and IdPlanEstudio.
 */
namespace Nova.Models
{
    public class Certificacion_stCertificadoAlumno
    {
        /// <summary>
        /// The key is a long, so code that copies it into an int overflows once values pass
        /// int.MaxValue (2,147,483,647).
        /// </summary>
        public long IdCertificacion_stCertificadoAlumno { get; set; }
        public string TipoCertificado { get; set; }
        public string NombreFirmaResponsable { get; set; }
        public string PrimerApellidoFirmaResponsable { get; set; }
        public string SegundoApellidoFirmaResponsable { get; set; }
        public string CurpFirmaResponsable { get; set; }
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
        public string IdLocalidad { get; set; }
        public string Localidad { get; set; }
        public string IdEntidadFederativa { get; set; }
        public string EntidadFederativa { get; set; }
        public string CCT { get; set; }
        /// <summary>
        /// Property names mix casing (claveRvoe, idGeneroPlantel). C# names are case-sensitive, so
        /// any code matching them by name must use this exact spelling.
        /// </summary>
        public string claveRvoe { get; set; }
        public string idGeneroPlantel { get; set; }
        public string GeneroPlantel { get; set; }
        public string IdSostenimiento { get; set; }
        public string Sostenimiento { get; set; }
        public string NombreAlumno { get; set; }
        public string PrimerApellidoAlumno { get; set; }
        public string SegundoApellidoAlumno { get; set; }
        public string CurpAlumno { get; set; }
        public string NumeroControl { get; set; }
        public string IdTipoEstudiosIEMS { get; set; }
        public string TipoEstudiosIEMS { get; set; }

        public string TipoPerfilProfesionalIEMS { get; set; }
        public string NombreTipoPerfilProfesionalIEMS { get; set; }
        public string ClavePrograma { get; set; }
        public string PeriodoInicio { get; set; }
        public string PeriodoTermino { get; set; }
        /// <summary>
        /// Credits and averages are text, so comparing or summing them needs parsing first;
        /// compared as strings, "9" sorts after "10".
        /// </summary>
        public string CreditosObtenidos { get; set; }
        public string TotalCreditos { get; set; }
        public string PromedioAprovechamiento { get; set; }
        public string PromedioAprovechamientoTexto { get; set; }
        /// <summary>
        /// These nullable ints can be left unset, so code reading them must handle null.
        /// </summary>
        public int? IdCicloEscolar { get; set; }
        public string NumeroLote { get; set; }
        public string EstatusLote { get; set; }
        /// <summary>
        /// Enviado and Autorizado are nullable ints rather than bools, so besides null any integer
        /// can be stored.
        /// </summary>
        public int? Enviado { get; set; }
        public int? Autorizado { get; set; }
        public string Folio { get; set; }
        public int? IdValorCiclo { get; set; }
        public string FechaGeneracion { get; set; }
        public string AreaConocimiento { get; set; }
        /// <summary>
        /// Archivoxls, Archivoxml and ImgQR are raw byte arrays; this class neither reads nor
        /// checks their content.
        /// </summary>
        public byte[] Archivoxls { get; set; }
        public string FechaSep { get; set; }
        public string SelloDec { get; set; }
        public string NoCertificadoSep { get; set; }
        public string SelloSep { get; set; }
        public byte[] Archivoxml { get; set; }
        public string NoCertificadoResponsable { get; set; }
        public byte[] ImgQR { get; set; }
        public string idCampoDisciplinar { get; set; }
        public string campoDisciplinar { get; set; }
        public int? IdCampus { get; set; }
        public int? IdPlanEstudio { get; set; }
        public string nombreSEN { get; set; }
        public int? idTipoIEMS { get; set; }
        public string tipoIEMS { get; set; }
        public int? idNivelEstudios { get; set; }
        public string NivelEstudios { get; set; }
    }
}
