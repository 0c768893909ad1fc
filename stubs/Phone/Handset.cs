// The phone stand-in: boots the app as Android does (MainApplication, then MainActivity with its
// intent), and lets a user, or a test, look at the screen and touch it.
using Android.Content;
using Android.Runtime;
using SyroRa.Stubs.Device;
using PhoneState = SyroRa.Stubs.Device.Phone;

namespace SyroRa.Stubs.Phone;

public sealed class Handset
{
    private Handset(MainActivity activity) => Activity = activity;

    public MainActivity Activity { get; }
    public Shell Shell => (Shell)Activity.Window!.Page!;
    public Page CurrentPage => MainLooper.Run(() => Shell.CurrentPage);

    /// <summary>The server stand-in's address, once started.</summary>
    public static string ServerUrl { get; private set; }

    /// <summary>Starts the server stand-in (once) and points the app at it.</summary>
    public static void UseServer()
    {
        if (ServerUrl != null)
            return;
        ServerUrl = SyroRa.Stubs.Server.ServerHost.Start();
        Environment.SetEnvironmentVariable("SYRORA_SERVER_URL", ServerUrl);
    }

    /// <summary>Starts the app from the launcher, or from a link when one is given.</summary>
    public static Handset Boot(string link = null)
    {
        UseServer();
        // A new app process: the app's static events keep no handlers of the last one.
        foreach (var field in typeof(App).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                field.SetValue(null, null);
        var intent = link == null ? new Intent(Intent.ActionMain) : new Intent(Intent.ActionView, Android.Net.Uri.Parse(link));
        var handset = MainLooper.Run(() =>
        {
            new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
            var activity = new MainActivity();
            activity.Launch(intent);
            return new Handset(activity);
        });
        Settle();
        return handset;
    }

    /// <summary>Waits until the app has finished what the last touch started.</summary>
    public static void Settle() => MainLooper.WaitIdle();

    /// <summary>Runs something on the app's main thread, then waits for the app to settle.</summary>
    public void Do(Action action)
    {
        MainLooper.Run(action);
        Settle();
    }

    /// <summary>Whether Android gives the link to the app: it matches MainActivity's intent filter.</summary>
    public static bool OpensApp(string link)
        => Uri.TryCreate(link, UriKind.Absolute, out var uri)
           && typeof(MainActivity).GetCustomAttributes(typeof(Android.App.IntentFilterAttribute), false)
               .Cast<Android.App.IntentFilterAttribute>()
               .Any(f => f.Actions.Contains(Intent.ActionView) && uri.Scheme == f.DataScheme && uri.Host == f.DataHost
                         && uri.AbsolutePath.StartsWith(f.DataPathPrefix ?? "/"));

    /// <summary>Opens a link while the app runs; false when the link is not the app's (the browser opens it).</summary>
    public bool Open(string link)
    {
        if (!OpensApp(link))
            return false;
        Do(() => Activity.DeliverIntent(new Intent(Intent.ActionView, Android.Net.Uri.Parse(link))));
        return true;
    }

    public void Back() => Do(Activity.PressBack);
    public void Background() => Do(Activity.LeaveApp);
    public void Foreground() => Do(Activity.ReturnToApp);

    public Alert Alert
    {
        get { lock (PhoneState.Alerts) return PhoneState.Alerts.LastOrDefault(); }
    }

    public void Answer(string button)
    {
        (Alert ?? throw new InvalidOperationException("No alert is showing.")).Choose(button);
        Settle();
    }
}
