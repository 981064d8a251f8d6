/*
 * Carries the current password and its replacement for a change.
 */
namespace Valvovia.Shared.Dtos
{
    public class ChangePasswordDto
    {
        public string OldPassword { get; set; }

        public string NewPassword { get; set; }
    }
}
