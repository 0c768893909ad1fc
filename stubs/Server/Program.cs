// Runs the server stand-in on its own: dotnet run --project stubs/Server
Console.WriteLine(SyroRa.Stubs.Server.ServerHost.Start());
await Task.Delay(Timeout.Infinite);
