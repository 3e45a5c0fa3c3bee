/*
 * Validation attribute for image file names. It accepts a name whose extension is jpg, jpeg, png
 * or gif, in any case. Unlike the file upload attribute, it rejects a null value. The private
 * helpers in the region check a posted file's contents instead of its name: they decode the file
 * with System.Drawing and compare its raw format against PNG, JPEG and GIF.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;

namespace Nova.Models
{
    public class ValidationImageUpload : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value != null)
            {
                // The cast throws if the validated property is not a string.
                string FullFileName = (string)value;
                // Same extension rule as the file upload attribute. For "foto.JPEG" this gives
                // "jpeg", and a name with no dot is used whole.
                string FileExtension = FullFileName.Substring(FullFileName.LastIndexOf('.') + 1).ToLower();
                if (ValidaExtension("." + FileExtension))
                {
                    return ValidationResult.Success;
                }
                else
                {
                    return new ValidationResult("El tipo de imagen no es válido");
                }
            }
            else {
                // A null value fails here, so the attribute also acts as a required check.
                return new ValidationResult("Seleccione una imagen");
            }
        }

        private bool ValidaExtension(string sExtension)
        {
            bool resultado = false;
            switch (sExtension)
            {
                case ".jpg":
                    resultado = true;
                    break;
                case ".jpeg":
                    resultado = true;
                    break;
                case ".png":
                    resultado = true;
                    break;
                case ".gif":
                    resultado = true;
                    break;
                default:
                    resultado = false;
                    break;
            }
            return resultado;
        }

        #region otras validaciones
        /// <summary>
        /// Judges the file by decoding its bytes, so a renamed non-image fails even when its
        /// extension passes.
        /// </summary>
        private bool IsFileTypeValid(HttpPostedFileBase file)
        {
            bool isValid = false;
            // Any exception while decoding, such as a stream that is not an image, leaves the
            // result false.
            try
            {
                // The using block disposes the decoded image once its format has been read.
                using (var img = Image.FromStream(file.InputStream))
                {
                    if (IsOneOfValidFormats(img.RawFormat))
                    {
                        isValid = true;
                    }
                }
            }
            catch
            {
                // ignored
            }
            return isValid;
        }

        private bool IsOneOfValidFormats(ImageFormat rawFormat)
        {
            List<ImageFormat> formats = getValidFormats();

            foreach (ImageFormat format in formats)
            {
                // ImageFormat.Equals compares format GUIDs, so a decoded JPEG matches
                // ImageFormat.Jpeg.
                if (rawFormat.Equals(format))
                {
                    return true;
                }
            }
            return false;
        }

        private List<ImageFormat> getValidFormats()
        {
            // A new list is built on each call. Order only affects how soon a match is found.
            List<ImageFormat> formats = new List<ImageFormat>();
            formats.Add(ImageFormat.Png);
            formats.Add(ImageFormat.Jpeg);
            formats.Add(ImageFormat.Gif);
            return formats;
        }
        #endregion otras validaciones
    }
}
