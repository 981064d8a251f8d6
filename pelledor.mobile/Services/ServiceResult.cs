/*
 * Pairs a result value with error messages. Success holds exactly while no error has been added,
 * and AddError rejects null, so GetFirstError returns null only when there is no error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace pelledor.mobile.Services
{
    public class ServiceResult<T>
    {
        public ServiceResult()
        {
            Errors = new List<string>();
        }

        public List<string> Errors { get; }
        public T Data { get; set; }

        public bool Success => !Errors.Any();

        public void AddError(string error)
        {
            if (error == null)
                throw new ArgumentNullException(nameof(error));

            Errors.Add(error);
        }

        public string GetFirstError()
        {
            return Errors.FirstOrDefault();
        }
    }
}
