/*
 * SQLite table entity with a primary key Id, a numeric version and a device identifier string.
 */
using SQLite;

namespace SyroRa.Data.Entities
{
    [Table("DataBaseInformation")]
    public class DataBaseInformation
    {
        [PrimaryKey]
        public long Id { get; set; }
        public long VersionId { get; set; }
        public string DeviceId { get; set; }
    }
}
