/*
 * Attaches validation rules to the partial entity classes of the kardex records through
 * MetadataType, so MVC validation checks family member data, personal data and worker assignment
 * data. Each metadata property is typed object because only its name has to match the entity
 * property that receives the attributes. Regular expression and length rules pass null or empty
 * values, so only Required makes a field mandatory.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Nova.Models
{
    [MetadataType(typeof(Kardex_stDatosFamiliaresMetaData))]
    public partial class Kardex_stDatosFamiliares
    {
    }

    public class Kardex_stDatosFamiliaresMetaData
    {
        [Required]
        public object Nombre { get; set; }
        [Required]
        public object ApellidoPaterno { get; set; }
        [Required]
        public object ApellidoMaterno { get; set; }
        [Required]
        public object Sexo { get; set; }
        [Required]
        public object EstadoCivil { get; set; }
        [Required]
        public object Calle { get; set; }
        [Required]
        public object Colonia { get; set; }
        /// <summary>
        /// The pattern needs a positive integer without a leading zero, so "0" fails with this
        /// message while "12" passes.
        /// </summary>
        [Required]
        [RegularExpression("^[1-9][0-9]*$", ErrorMessage = "Debe de seleccionar una localidad")]
        public object IdLocalidadDomicilio { get; set; }
        /// <summary>
        /// Same positive integer rule: "34000" passes, while "0" or any value starting with 0
        /// fails.
        /// </summary>
        [Required]
        [RegularExpression("^[1-9][0-9]*$", ErrorMessage = "El valor debe de ser mas grande que 0")]
        public object CodigoPostal { get; set; }
        /// <summary>
        /// Digits only, e.g. "12" passes and "12B" fails.
        /// </summary>
        [RegularExpression("^\\d+$",ErrorMessage ="Solo números son permitidos")]
        public object NumeroInterior { get; set; }
        [RegularExpression("^\\d+$", ErrorMessage = "Solo números son permitidos")]
        public object NumeroExterior { get; set; }
        /// <summary>
        /// Both rules apply: exactly 10 characters, all of them digits.
        /// </summary>
        [RegularExpression("^\\d+$", ErrorMessage = "Solo números son permitidos")]
        [StringLength(10,MinimumLength=10)]
        public object TelefonoCelular { get; set; }
        [StringLength(10, MinimumLength = 10)]
        [RegularExpression("^\\d+$", ErrorMessage = "Solo números son permitidos")]
        public object TelefonoParticular { get; set; }
        [StringLength(3,ErrorMessage = "Máximo 3 caracteres")]
        public object Letra { get; set; }
    }

    [MetadataType(typeof(Kardex_ctDatosPersonalesMetaData))]
    public partial class Kardex_ctDatosPersonales {
    }

    public class Kardex_ctDatosPersonalesMetaData {
        /// <summary>
        /// The allowed length of 16 to 18 matches the pattern: 4 letters, 6 digits, H or M, then 5
        /// to 7 uppercase letters or digits; the attribute requires the whole value to match.
        /// </summary>
        [Required]
        [StringLength(18, MinimumLength = 16)]
        [RegularExpression("[A-Z]{4}[0-9]{6}[HM][A-Z0-9]{5,7}$", ErrorMessage = "el formato debe de ser : AAAA999999AAAAAAAA")]
        public Object CURP { get; set; }
        [Required]
        public object Nombre { get; set; }
        [Required]
        public Object ApellidoPaterno { get; set; }
        [Required]
        public Object ApellidoMaterno { get; set; }
        [Required]
        public Object Sexo { get; set; }
        /// <summary>
        /// Only length is checked, 10 to 13 characters, with no pattern.
        /// </summary>
        [Required]
        [StringLength(13, MinimumLength = 10)]      
        public Object RFC { get; set; }
        [Required]
        public object Calle { get; set; }
        [Required]
        public Object Colonia { get; set; }
        [Required]
        public Object IdTipoSangre { get; set; }
        public Object CorreoElectronico { get; set; }

        [Required(ErrorMessage ="Debe de especificar una localidad de vivienda")]
        public Object IdMunicipioVive { get; set; }


        [RegularExpression("^\\d+$", ErrorMessage = "Solo números son permitidos")]
        public object NumeroInterior { get; set; }
        [RegularExpression("^\\d+$", ErrorMessage = "Solo números son permitidos")]
        public object NumeroExterior { get; set; }
        /// <summary>
        /// Unlike the family record, this phone number has no length limit, only the digits rule.
        /// </summary>
        [RegularExpression("^\\d+$", ErrorMessage = "Solo números son permitidos")]
        public Object TelefonoCelular { get; set; }
        [RegularExpression("^\\d+$", ErrorMessage = "Solo números son permitidos")]
        public Object Telefono { get; set; }
        [StringLength(3, ErrorMessage = "Máximo 3 caracteres")]
        public Object Letra { get; set; }
        [RegularExpression("^\\d+$", ErrorMessage = "Solo números son permitidos")]
        public Object NSS { get; set; }
        [StringLength(150, ErrorMessage ="{0} no puede exceder de 150 caractéres.")]
        public Object Padecimientos { get; set; }
        [StringLength(150, ErrorMessage = "{0} no puede exceder de 150 caractéres.")]
        public Object Alergias { get; set; }

        /// <summary>
        /// Only presence is checked here, not email format, unlike CorreoOficial.
        /// </summary>
        [Required(ErrorMessage ="Debe de especificar un correo electrónico")]
        public Object CorreoElectronicoCFDI { get; set; }

        [RegularExpression("^\\d+$",ErrorMessage = "Solo números son permitidos")]
        public Object CodigoPostalCFDI { get; set; }
    }

    [MetadataType(typeof(Kardex_ctTrabajadorMetaData))]
    public partial class Kardex_ctTrabajador {}
   
    public class Kardex_ctTrabajadorMetaData{
        /// <summary>
        /// IdKardex must be present and made of digits only.
        /// </summary>
        [Required]
        [RegularExpression("^\\d+$", ErrorMessage = "Debe de Especificar un IdKardex")]
        public object IdKardex { get; set; }
        [Required]
        public object FechaAsignacion { get; set; }
        /// <summary>
        /// Optional, but when given it must pass the email format check.
        /// </summary>
        [Display(Name = "Correo Electrónico")]
        [DataType(DataType.EmailAddress)]
        [EmailAddress]
        public Object CorreoOficial { get; set; }
    }

}
