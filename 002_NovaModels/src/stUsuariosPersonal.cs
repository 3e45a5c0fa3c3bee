/*
 * Staff login data: string employee and payroll ids, password, email and a nullable
 * must-change-password flag.
 */
using System;

namespace Nova.Models
{
    public class stUsuariosPersonal
    {
        public string IdEmpleado { get; set; }
        public string IdNomina { get; set; }
        public string Password { get; set; }
        public string CorreoElectronico { get; set; }
        public Nullable<bool> RequiereCambioPassword { get; set; }
    }
}
