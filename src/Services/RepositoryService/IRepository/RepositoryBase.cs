/*
 * Generic repository over one set of a DataBaseContext: its writes only stage changes in the
 * context's tracker, and nothing is written until SaveChangesAsync runs on that context.
 */
using Microsoft.EntityFrameworkCore;
using SyroRa.Data.DataBase;

namespace SyroRa.Services.RepositoryService.IRepository;

/// <summary>
/// The rows of one table of the local database. Changes are written by UnitOfWork.Save.
/// </summary>
public abstract class RepositoryBase<TEntity> : IRepositoryBase<TEntity, long> where TEntity : class
{
    protected readonly DataBaseContext Context;

    protected RepositoryBase(DataBaseContext context)
    {
        Context = context;
    }

    protected DbSet<TEntity> Table => Context.Set<TEntity>();

    /// <summary>
    /// FindAsync looks among tracked entities first, then queries; it gives null when the key is
    /// absent.
    /// </summary>
    public async Task<TEntity> GetById(long id) => await Table.FindAsync(id);

    public async Task Delete(long id)
    {
        // A missing id is ignored rather than failing.
        var entity = await GetById(id);
        if (entity != null)
            await Delete(entity);
    }

    public Task Delete(TEntity entity)
    {
        Table.Remove(entity);
        return Task.CompletedTask;
    }

    public async Task<TEntity> Insert(TEntity entity)
    {
        await Table.AddAsync(entity);
        return entity;
    }

    public Task<TEntity> Update(TEntity entity)
    {
        // Marks the whole entity Modified, so every column is written on save.
        Table.Update(entity);
        return Task.FromResult(entity);
    }

    public Task<bool> Any() => Table.AnyAsync();

    public Task ClearAsync()
    {
        // Loads every row of the table and marks each one Deleted.
        Table.RemoveRange(Table);
        return Task.CompletedTask;
    }

    public Task<TEntity> InsertAsync(TEntity entity) => Insert(entity);

    public Task<List<TEntity>> GetAllAsync() => Table.ToListAsync();

    public Task DeleteAsync(long id) => Delete(id);
}
