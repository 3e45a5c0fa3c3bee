/*
 * Holds a contact message's sender names, address, subject and text; only the address carries a
 * format check.
 */
using System.ComponentModel.DataAnnotations;

namespace Nova.Models
{
    public class Mail
    {
        public string fname { get; set; }
        public string lname { get; set; }
        [EmailAddress]
        public string email { get; set; }
        public string subject { get; set; }
        public string message { get; set; }
    }
}
