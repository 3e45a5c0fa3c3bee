/*
 * Validates a single property: it fails when this property's date is earlier than the date in
 * another property of the same object, which is found by name through reflection.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Nova.Validation
{
    /// <summary>
    /// Valida que la fecha sea mayor o igual a la de otra propiedad del mismo modelo.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DateGreaterThanAttribute : ValidationAttribute
    {
        private readonly string otherProperty;

        public DateGreaterThanAttribute(string otherProperty, string errorMessage) : base(errorMessage)
        {
            this.otherProperty = otherProperty;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var propiedad = validationContext.ObjectType.GetProperty(otherProperty);
            // If the named property does not exist or does not hold a DateTime, otra is null and
            // the check passes; a null value on this property also passes.
            var otra = propiedad == null ? null : propiedad.GetValue(validationContext.ObjectInstance) as DateTime?;
            var fecha = value as DateTime?;
            // Only a strictly earlier date fails, so equal dates pass, and the error is attached
            // to the member being validated.
            if (fecha.HasValue && otra.HasValue && fecha.Value < otra.Value)
                return new ValidationResult(ErrorMessage, new[] { validationContext.MemberName });
            return ValidationResult.Success;
        }
    }
}
