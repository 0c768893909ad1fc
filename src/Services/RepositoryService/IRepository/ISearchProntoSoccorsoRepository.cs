/*
 * Has the same members as the Distance repository but works on EntitySearch rows: clear, insert,
 * list, name-to-Id lookup and delete.
 */
using SyroRa.Data.Entities;

namespace SyroRa.Services.RepositoryService.IRepository;

public interface ISearchProntoSoccorsoRepository
    : IRepositoryBase<EntitySearch, long>
{
    Task ClearAsync();
    Task<EntitySearch> InsertAsync(EntitySearch entity);
    Task<List<EntitySearch>> GetAllAsync();
    Task<long> GetItemIdByNameAsync(string label);
    Task DeleteAsync(long id);
}
