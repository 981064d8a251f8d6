/*
 * Declares asynchronous account registration and deletion by user name, each returning a
 * ServiceResult carrying a string.
 */
using System;
using System.Threading.Tasks;
using pelledor.mobile.Models;

namespace pelledor.mobile.Services.Interfaces
{
    public interface IRegisterService
    {
        Task<ServiceResult<string>> Register(string email, string password, string firstName, string lastName,
            DateTime? birthdate, Town town, string phone, bool acceptNewsletter);

        Task<ServiceResult<string>> DeleteUserAccount(string userName);
    }
}
