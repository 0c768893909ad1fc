/*
 * Holds the three repositories next to a DataBaseContext. Save writes whatever that context
 * tracks, so repository changes are committed only when they were made on this same context.
 * SetVersion and Clear each end with Save, so a single call both stages and writes their changes.
 */
using Microsoft.EntityFrameworkCore;
using SyroRa.Data.DataBase;
using SyroRa.Data.Entities;
using SyroRa.Services.RepositoryService.IRepository;

namespace SyroRa.Services.RepositoryService.UnitOfWorks;

/// <summary>
/// The repositories over one DataBaseContext; Save writes what they changed.
/// </summary>
public class UnitOfWork : IUnitOfWork
{
    private readonly DataBaseContext _context;

    public UnitOfWork(DataBaseContext context,
        IDataBaseInformationsRepository dataBaseInformationsRepository,
        IProntoSoccorsoRepository prontoSoccorsoRepository,
        ISearchProntoSoccorsoRepository searchProntoSoccorsoRepository)
    {
        _context = context;
        DataBaseInformationsRepository = dataBaseInformationsRepository;
        ProntoSoccorsoRepository = prontoSoccorsoRepository;
        SearchProntoSoccorsoRepository = searchProntoSoccorsoRepository;
    }

    public IDataBaseInformationsRepository DataBaseInformationsRepository { get; }
    public IProntoSoccorsoRepository ProntoSoccorsoRepository { get; }
    public ISearchProntoSoccorsoRepository SearchProntoSoccorsoRepository { get; }

    public void SetAsReadOnly()
    {
        // From here on, queries on this context return untracked entities, so rows loaded
        // afterwards are not change-tracked.
        _context.ChangeTracker.QueryTrackingBehavior = QueryTrackingBehavior.NoTracking;
    }

    public async Task<bool> CheckVersion()
        => await DataBaseInformationsRepository.GetVersion() == Constants.VERSION;

    public async Task SetVersion()
    {
        // Id 1 is used only when no row exists yet; otherwise the stored row takes the new
        // VersionId.
        await DataBaseInformationsRepository.InsertOrUpdateAsync(new DataBaseInformation { Id = 1, VersionId = Constants.VERSION });
        await Save();
    }

    public async Task Clear()
    {
        await DataBaseInformationsRepository.ClearAsync();
        await ProntoSoccorsoRepository.ClearAsync();
        await SearchProntoSoccorsoRepository.ClearAsync();
        await Save();
    }

    public Task<int> Save() => _context.SaveChangesAsync();

    public void Dispose() => _context.Dispose();
}
