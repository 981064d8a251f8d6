/*
 * Pairs a reset token with the password that replaces the old one.
 */
namespace Valvovia.Shared.Dtos
{
    public class ResetPasswordDto
    {
        public string Token { get; set; }

        public string NewPassword { get; set; }
    }
}
