/*
 * Repository over Distance rows. On top of the generic base operations, it adds bulk clear,
 * listing, a name-to-Id lookup and delete by Id.
 */
using SyroRa.Data.Entities;

namespace SyroRa.Services.RepositoryService.IRepository;

public interface IProntoSoccorsoRepository
    : IRepositoryBase<Distance, long>
{
    Task ClearAsync();
    Task<Distance> InsertAsync(Distance entity);
    Task<List<Distance>> GetAllAsync();
    Task<long> GetItemIdByNameAsync(string label);
    Task DeleteAsync(long id);
}
