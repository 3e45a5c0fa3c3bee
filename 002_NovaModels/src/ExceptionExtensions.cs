/*
 * Flattens an exception chain into one message. Each level's message is added in order, and a
 * single duplicate-record note is added if any inner exception mentions "duplicad". If no such
 * note was added, the innermost stack trace follows. The result is wrapped in a new Exception
 * whose InnerException is the innermost one.
 */
using System;
using System.Text;
using System.Data.Entity.Core.EntityClient;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.Entity.Core;

namespace Nova.Models
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Recupera el stacktrace de la excepción original
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        public static Exception GetOriginalException(this Exception ex)
        {
            Exception original = ex;
            StringBuilder errorMessages = new StringBuilder();
            bool isDuplicated = false;
            while (ex != null)
            {
                errorMessages.AppendLine(ex.Message);
                original = ex;
                ex = ex.InnerException;
                // The check runs only on inner exceptions. ToString includes their nested
                // messages, so "duplicad" anywhere below the top level triggers the note, but only
                // once.
                if (ex != null)
                    if (ex.ToString().ToLower().Contains("duplicad") && !isDuplicated)
                    {
                        isDuplicated = true;
                        errorMessages.AppendLine("Registro Duplicado, revise su información");
                    }
            }
            if (!isDuplicated)
            {
                errorMessages.AppendLine(new string('*',80));
                errorMessages.AppendLine("Stack Trace:");
                errorMessages.AppendLine(original.StackTrace);
            }
            return new Exception(errorMessages.ToString(), original);
        }
    }
}
