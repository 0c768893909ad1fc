/*
 * Generic async CRUD contract in which TEntity must be a reference type and Delete takes either a
 * key or an entity.
 */
namespace SyroRa.Services.RepositoryService.IRepository;

public interface IRepositoryBase<TEntity, TKey> where TEntity : class
{
    Task<TEntity> GetById(TKey id);

    Task Delete(TKey id);
    Task Delete(TEntity entity);

    Task<TEntity> Insert(TEntity entity);
    Task<TEntity> Update(TEntity entity);

    Task<bool> Any();
}
