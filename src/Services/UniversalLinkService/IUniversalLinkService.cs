/*
 * Handles an incoming link passed as a URL string.
 */
namespace SyroRa.Services.UniversalLinkService;

public interface IUniversalLinkService
{
    Task HandleAsync(string url);
}
