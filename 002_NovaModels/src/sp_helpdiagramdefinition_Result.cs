/*
 * Holds a stored diagram's nullable version number and its definition as raw bytes.
 */
namespace Nova.Models
{
    using System;
    
    public class sp_helpdiagramdefinition_Result
    {
        public Nullable<int> version { get; set; }
        public byte[] definition { get; set; }
    }
}
