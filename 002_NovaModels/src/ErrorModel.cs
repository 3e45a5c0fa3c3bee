/*
 * Carries an HTTP status code and the exception behind it, for error display.
 */
using System;

namespace Nova.Models
{
    public class ErrorModel
    {
        public int HttpStatusCode { get; set; }

        public Exception Exception { get; set; }
    }
}
