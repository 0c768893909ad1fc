/*
 * Repository of the Distance rows, adding a lookup of a row's Id by its Nome; the first match
 * wins, and 0 means none was found.
 */
using Microsoft.EntityFrameworkCore;
using SyroRa.Data.DataBase;
using SyroRa.Data.Entities;

namespace SyroRa.Services.RepositoryService.IRepository;

public class ProntoSoccorsoRepository : RepositoryBase<Distance>, IProntoSoccorsoRepository
{
    public ProntoSoccorsoRepository(DataBaseContext context) : base(context)
    {
    }

    public async Task<long> GetItemIdByNameAsync(string label)
        => (await Table.FirstOrDefaultAsync(x => x.Nome == label))?.Id ?? 0;
}
