using SyroRa.Stubs.Phone;

var handset = Handset.Boot();
Console.WriteLine(handset.CurrentPage?.GetType().Name);
if (handset.Alert is { } alert)
    Console.WriteLine($"{alert.Title}: {alert.Message} [{string.Join(" | ", alert.Buttons)}]");
