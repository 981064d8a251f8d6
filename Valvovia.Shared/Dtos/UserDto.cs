/*
 * Holds a user's profile fields. A null date means the value is not known. CreatedDate is not
 * nullable, so it reads DateTime.MinValue until it is set.
 */
using System;

namespace Valvovia.Shared.Dtos
{
    /// <summary>
    /// The user's informations kept by a provider.
    /// </summary>
    public class UserDto
    {
        public string Email { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime? BirthDate { get; set; }

        public string Town { get; set; }

        public string PhoneNumber { get; set; }

        public bool AcceptNewsletter { get; set; }

        public DateTime CreatedDate { get; set; }

        public DateTime? LastLoginDate { get; set; }

        public DateTime? AcceptedNewsletterOn { get; set; }
    }
}
