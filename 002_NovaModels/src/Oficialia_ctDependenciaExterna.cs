/*
 * Declares a partial entity class with an int key, IdDependenciaExterna.
 */
namespace Nova.Models
{
    using System;
    
    public partial class Oficialia_ctDependenciaExterna
    {
        public int IdDependenciaExterna { get; set; }
    }
}
