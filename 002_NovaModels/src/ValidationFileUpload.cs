/*
 * Validation attribute that accepts a null value or a file name whose extension is pdf, doc, docx
 * or xlsx, in any letter case. Any other name is rejected with a Spanish message.
 */
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class ValidationFileUpload : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value != null)
            {
                // The cast throws if the validated property is not a string.
                string FullFileName = (string)value;
                // Takes the text after the last dot, lowercased, so "Informe.Final.PDF" gives
                // "pdf". With no dot, LastIndexOf returns -1 and the whole name is kept, so a bare
                // "pdf" passes.
                string FileExtension = FullFileName.Substring(FullFileName.LastIndexOf('.') + 1).ToLower();
                if (ValidaExtension("." + FileExtension)) {
                    return ValidationResult.Success;
                } else {
                    return new ValidationResult("El tipo de archivo no es válido");
                }                
            }
            return ValidationResult.Success;
        }

        /// <summary>
        /// Exact match only. The caller has already lowercased the extension and added the leading
        /// dot.
        /// </summary>
        private bool ValidaExtension(string sExtension)
        {
            bool resultado = false;
            switch (sExtension)
            {
                case ".pdf":
                    resultado = true;
                    break;
                case ".doc":
                    resultado = true;
                    break;
                case ".docx":
                    resultado = true;
                    break;
                case ".xlsx":
                    resultado = true;
                    break;
                default:
                    resultado = false;
                    break;
            }
            return resultado;
        }
    }
}
