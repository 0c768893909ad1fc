/*
 * Reads and writes the first row of DataBaseContext's _DataBaseInformation set, which holds the
 * stored version and device id. None of its methods saves, so changes reach the database only when
 * the context's SaveChangesAsync runs, as UnitOfWork.Save does.
 */
using Microsoft.EntityFrameworkCore;
using SyroRa.Data.DataBase;
using SyroRa.Data.Entities;

namespace SyroRa.Services.RepositoryService;

/// <summary>
/// The single row describing the local database.
/// </summary>
public class DataBaseInformationsRepository : IDataBaseInformationsRepository
{
    private readonly DataBaseContext _context;

    public DataBaseInformationsRepository(DataBaseContext context)
    {
        _context = context;
    }

    public async Task<DataBaseInformation> GetDataBaseInformationAsync(DataBaseInformation filter)
        => await _context._DataBaseInformation.FirstOrDefaultAsync();

    public Task ClearAsync()
    {
        // Only marks the loaded rows as Deleted; they are removed at the next save.
        _context._DataBaseInformation.RemoveRange(_context._DataBaseInformation);
        return Task.CompletedTask;
    }

    public async Task<DataBaseInformation> InsertOrUpdateAsync(DataBaseInformation entity)
    {
        var stored = await _context._DataBaseInformation.FirstOrDefaultAsync();
        if (stored == null)
            await _context._DataBaseInformation.AddAsync(entity);
        else
        {
            stored.VersionId = entity.VersionId;
            stored.DeviceId = entity.DeviceId;
        }
        // With no stored row, the new entity comes back, now tracked as Added; otherwise the
        // stored row comes back with the two fields copied in.
        return stored ?? entity;
    }

    /// <summary>
    /// Gives 0 when the table has no row yet.
    /// </summary>
    public async Task<long> GetVersion()
        => (await _context._DataBaseInformation.FirstOrDefaultAsync())?.VersionId ?? 0;
}
