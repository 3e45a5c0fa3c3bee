/*
 * Declares a partial entity class with an int key, IdCredenciales.
 */
namespace Nova.Models
{
    using System;
    
    public partial class PersonalProcesos_Credenciales
    {
        public int IdCredenciales { get; set; }
    }
}
