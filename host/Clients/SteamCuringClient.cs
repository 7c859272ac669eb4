/*
 * Station row kept in the Clients set: an optional bound component with its name, display fields,
 * one humidity and three temperature values, a status, and audit fields stamped by the app
 * service.
 */
using Zalvotia.Ics.SteamCuring.Enums;

namespace Zalvotia.Ics.SteamCuring.Clients
{
    public class SteamCuringClient
    {
        public Guid Id { get; set; }
        public Guid? ComponentId { get; set; }
        public string? ComponentName { get; set; }
        public string? Name { get; set; }
        public string? Code { get; set; }
        public float? WorkTime { get; set; }
        public SteamCuringRecordStatus Status { get; set; }
        public float Humidity { get; set; }
        public float Temperature1 { get; set; }
        public float Temperature2 { get; set; }
        public float Temperature3 { get; set; }
        public string? Remark { get; set; }
        public DateTime CreationTime { get; set; }
        public Guid? CreatorId { get; set; }
        public DateTime? LastModificationTime { get; set; }
        public Guid? LastModifierId { get; set; }
        /// <summary>
        /// Set by DeleteAsync instead of removing the row; the context's query filter then hides
        /// the row from every LINQ query on stations.
        /// </summary>
        public bool IsDeleted { get; set; }
        public Guid? DeleterId { get; set; }
        public DateTime? DeletionTime { get; set; }
    }
}
