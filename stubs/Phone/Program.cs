// The start: plays the phone. Boots the app as Android does (from the launcher, or from the link
// given as argument), shows each screen as text and takes the user's commands from standard input.
using System.Globalization;
using Microsoft.Maui.Devices.Sensors;
using SyroRa.Stubs.Device;
using SyroRa.Stubs.Phone;
using PhoneState = SyroRa.Stubs.Device.Phone;

const string Help = """
    comandi: touch N | type N testo | answer N | back | menu | menu N | link URL | background | foreground | restart
             gps on|off | permission grant|deny|ask | position LAT LNG | position none | quit
    """;

Environment.SetEnvironmentVariable("Logging__LogLevel__Default", "Warning");
PhoneState.Reset();
PhoneState.LastKnownLocation = new Location(39.2238, 9.1217); // Cagliari, until the user sets another
PhoneState.PermissionPrompt = async () => await PhoneState.ShowAlert("Autorizzazione",
    "Consentire a SyroRa di accedere alla posizione di questo dispositivo?", "Consenti", "Non consentire") == "Consenti";

var link = args.FirstOrDefault();
if (link != null && !Handset.OpensApp(link))
{
    Console.WriteLine($"{link}: non è un link dell'app, lo apre il browser.");
    link = null;
}
Console.WriteLine(Help);
var handset = Handset.Boot(link);
var outside = "=== schermata home (l'app è in background) ===";
var mapsShown = 0;
var screen = Show();

while (Console.ReadLine() is { } input)
{
    var started = Android.App.Activity.StartedActivities.Count;
    var words = input.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    try
    {
        switch (words[0])
        {
            case "quit":
                return;
            case "touch" or "type":
                var target = screen.Targets[int.Parse(words[1]) - 1];
                if (words[0] == "type" && target.Kind != "text")
                    throw new InvalidOperationException("lì non si scrive");
                // On a text target, touch passes the text after the number, or else an empty
                // string, so it clears the field and fires its Completed or search action; on a
                // real phone a tap only focuses the field and opens the keyboard.
                handset.Do(() => target.Touch(words.ElementAtOrDefault(2) ?? ""));
                break;
            case "answer":
                var alert = handset.Alert ?? throw new InvalidOperationException("nessun avviso");
                handset.Answer(alert.Buttons[int.Parse(words[1]) - 1]);
                break;
            case "back":
                handset.Back();
                break;
            case "menu" when words.Length == 1:
                screen = MainLooper.Run(() => Screen.Menu(handset.Shell));
                Console.Write(screen);
                continue;
            case "menu":
                var entry = MainLooper.Run(() => Screen.Menu(handset.Shell)).Targets[int.Parse(words[1]) - 1];
                handset.Do(() => entry.Touch(""));
                break;
            case "link":
                if (!handset.Open(words[1]))
                    Console.WriteLine("non è un link dell'app, lo apre il browser.");
                break;
            case "restart":
                lock (PhoneState.Alerts)
                    PhoneState.Alerts.Clear(); // a closed app's alerts go with it
                handset = Handset.Boot();
                break;
            case "background":
                handset.Background();
                break;
            case "foreground":
                handset.Foreground();
                break;
            case "gps":
                PhoneState.GpsOn = words[1] == "on";
                break;
            case "permission":
                PhoneState.LocationPermission = words[1] switch
                {
                    "grant" => PermissionSetting.Granted,
                    "deny" => PermissionSetting.Denied,
                    _ => PermissionSetting.Ask,
                };
                break;
            case "position":
                PhoneState.LastKnownLocation = words[1] == "none" ? null
                    : new Location(double.Parse(words[1], CultureInfo.InvariantCulture), double.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            default:
                Console.WriteLine(Help);
                continue;
        }
    }
    catch (Exception e) when (e is FormatException or IndexOutOfRangeException or ArgumentOutOfRangeException or InvalidOperationException)
    {
        Console.WriteLine("? " + e.Message);
        continue;
    }
    if (handset.Activity.InBackground && Android.App.Activity.StartedActivities.Count > started)
        outside = "=== " + Android.App.Activity.StartedActivities[^1].Action + " (aperta dall'app) ===";
    else if (!handset.Activity.InBackground)
        outside = "=== schermata home (l'app è in background) ===";
    screen = Show();
}

Screen Show()
{
    var shown = handset.Activity.InBackground ? Screen.Outside(outside) : MainLooper.Run(() => Screen.Of(handset.Shell));
    Console.Write(shown);
    // Navigations the app asked the maps app to start.
    foreach (var (location, options) in PhoneState.MapLaunches.Skip(mapsShown))
        Console.WriteLine($"Mappe: navigazione ({options.NavigationMode}) verso {options.Name} ({location.Latitude}, {location.Longitude})");
    mapsShown = PhoneState.MapLaunches.Count;
    if (handset.Alert is { } alert)
        Console.WriteLine($"avviso: {alert.Title}: {alert.Message.Trim()}\n"
            + string.Join("  ", alert.Buttons.Select((b, i) => $"({i + 1}) {b}")));
    return shown;
}
