/*
 * Repository for DataBaseInformation: lookup by a filter entity, clearing, insert-or-update, and a
 * version read as a long.
 */
using SyroRa.Data.Entities;

namespace SyroRa.Services.RepositoryService;

public interface IDataBaseInformationsRepository
{
    Task<DataBaseInformation> GetDataBaseInformationAsync(DataBaseInformation filter);
    Task ClearAsync();
    Task<DataBaseInformation> InsertOrUpdateAsync(DataBaseInformation entity);
    Task<long> GetVersion();
}
