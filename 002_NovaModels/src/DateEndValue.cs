/*
 * Validation attribute that rejects a non-null value whose date, converted with
 * Convert.ToDateTime, is earlier than the current local time. A null value passes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class DateEndValue : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value != null)
            {
                DateTime FechaTermino = Convert.ToDateTime(value);
                // The check uses DateTime.Now, time of day included, so a date for earlier today
                // still fails.
                if (FechaTermino < DateTime.Now)
                {
                    return new ValidationResult("La fecha debe ser posterior a la fecha actual");
                }
            }
            return ValidationResult.Success;
        }
    }
}
