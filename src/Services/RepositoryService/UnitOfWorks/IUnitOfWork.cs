/*
 * Puts the three repositories behind one disposable unit, with methods to mark it read-only, check
 * or store the version, clear data and save pending changes.
 */
using SyroRa.Services.RepositoryService.IRepository;

namespace SyroRa.Services.RepositoryService.UnitOfWorks;

public interface IUnitOfWork : IDisposable
{
    IDataBaseInformationsRepository DataBaseInformationsRepository { get; }

    IProntoSoccorsoRepository ProntoSoccorsoRepository { get; }
    ISearchProntoSoccorsoRepository SearchProntoSoccorsoRepository { get; }

    void SetAsReadOnly();
    Task<bool> CheckVersion();
    Task SetVersion();
    Task Clear();
    Task<int> Save();
}
