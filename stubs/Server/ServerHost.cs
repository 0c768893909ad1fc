// Stand-in for the SyroRa server: its three calls (distance, search, geocode) on 127.0.0.1.
namespace SyroRa.Stubs.Server;

public static class ServerHost
{
    /// <summary>Starts the server on a free port of 127.0.0.1 and returns its base address.</summary>
    public static string Start()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        var app = builder.Build();
        app.Start();
        return app.Urls.First();
    }
}
