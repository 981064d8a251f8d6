// Stands in for the Azure Mobile Apps client's push failure and the errors it carries.
using System;
using System.Collections.Generic;

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    public class MobileServicePushFailedException : Exception
    {
        public MobileServicePushFailedException(MobileServicePushCompletionResult pushResult)
            : base("Push failed for " + pushResult.Errors.Count + " operation(s).")
        {
            PushResult = pushResult;
        }

        public MobileServicePushCompletionResult PushResult { get; }
    }

    public class MobileServicePushCompletionResult
    {
        public MobileServicePushCompletionResult(List<MobileServiceTableOperationError> errors)
        {
            Errors = errors;
        }

        public List<MobileServiceTableOperationError> Errors { get; }
    }

    /// <summary>
    /// A queued write the backend did not accept: the operation (insert, update, delete), the
    /// table, the row's id and why it failed.
    /// </summary>
    public class MobileServiceTableOperationError
    {
        public MobileServiceTableOperationError(string operationKind, string tableName, string itemId, string message)
        {
            OperationKind = operationKind;
            TableName = tableName;
            ItemId = itemId;
            Message = message;
        }

        public string OperationKind { get; }

        public string TableName { get; }

        public string ItemId { get; }

        public string Message { get; }
    }
}
