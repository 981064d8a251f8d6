 /*
  * Contract for a link row that joins one activity to one place by id.
  */
 namespace pelledor.common.Interfaces
{
    using System;
    public interface IActivityPlaces
    {

        Guid Activity_Id { get; set; }
        Guid Place_Id { get; set; }
    }
}
