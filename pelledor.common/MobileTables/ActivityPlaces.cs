/*
 * Link row that joins one activity to one place by their Guid ids.
 */
using System;
using pelledor.common.Interfaces;

namespace pelledor.common.MobileTables
{
    public class ActivityPlaces : Entity, IActivityPlaces
    {
        public Guid Activity_Id { get; set; }
        public Guid Place_Id { get; set; }
    }
}
