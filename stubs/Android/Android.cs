// Stand-in for the Android, AndroidX, Java and Google Play Services map APIs that the app calls.
// Only the members the app uses exist; they do what the platform does for this app, reading the
// phone's switches from SyroRa.Stubs.Device.Phone.
using SyroRa.Stubs.Device;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        /// <summary>
        /// Does nothing here, whereas in .NET for Android disposing releases the reference to the
        /// Java object.
        /// </summary>
        public void Dispose() { }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer, TransferLocalRef, TransferGlobalRef }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string _text;
        private Uri(string text) => _text = text;
        public static Uri Parse(string text) => new(text);
        public override string ToString() => _text;
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }

    [Flags]
    public enum ConfigChanges { ScreenSize = 1, Orientation = 2, UiMode = 4, ScreenLayout = 8, SmallestScreenSize = 16, Density = 32 }
}

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000 }

    public class Context : Java.Lang.Object
    {
        public const string LocationService = "location";

        /// <summary>
        /// Only the location service exists here: any other name gives null, while Android also
        /// returns its other system services.
        /// </summary>
        public object? GetSystemService(string name)
            => name == LocationService ? new Android.Locations.LocationManager() : null;
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";

        public Intent(string? action) => Action = action;
        public Intent(string action, Android.Net.Uri data) : this(action) => Data = data;

        public string? Action { get; }
        public Android.Net.Uri? Data { get; }
        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }
    }
}

namespace Android.App
{
    using Android.Content;
    using Android.Content.PM;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string? Theme { get; set; }
        public bool MainLauncher { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) => Actions = actions;
        public string[] Actions { get; }
        public string[]? Categories { get; set; }
        public string? DataScheme { get; set; }
        public string? DataHost { get; set; }
        public string? DataPathPrefix { get; set; }
        public bool AutoVerify { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();

        public virtual void OnCreate() { }
    }

    public class Activity : Context
    {
        /// <summary>The activity in front, as MAUI's Platform.CurrentActivity gives it.</summary>
        public static Activity? Current { get; protected set; }

        /// <summary>Every intent this activity asked Android to start, in order.</summary>
        public static List<Intent> StartedActivities { get; } = new();

        public Intent? Intent { get; set; }

        /// <summary>Records the start; the new screen covers this one, which stops.</summary>
        public void StartActivity(Intent intent)
        {
            // Nothing is launched here: the intent is only recorded and OnLeft runs, whereas
            // Android starts the activity the intent names.
            StartedActivities.Add(intent);
            OnLeft();
        }

        protected virtual void OnLeft() { }

        /// <summary>Sends the task to the background, as Android does.</summary>
        public virtual bool MoveTaskToBack(bool nonRoot) => true;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
        public const string ActionSettings = "android.settings.SETTINGS";
    }
}

namespace Android.Locations
{
    public class Location : Java.Lang.Object { }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        public bool IsProviderEnabled(string provider)
            => provider == GpsProvider ? Phone.GpsOn : provider == NetworkProvider && Phone.NetworkLocationOn;
    }
}

namespace AndroidX.Activity
{
    public abstract class OnBackPressedCallback : Java.Lang.Object
    {
        protected OnBackPressedCallback(bool enabled) => Enabled = enabled;
        public bool Enabled { get; set; }
        public abstract void HandleOnBackPressed();
    }

    public class OnBackPressedDispatcher
    {
        private readonly List<OnBackPressedCallback> _callbacks = new();

        /// <summary>
        /// The owner is ignored, so the callback stays registered for good; AndroidX ties it to the
        /// owner's lifecycle and removes it when the owner is destroyed.
        /// </summary>
        public void AddCallback(object owner, OnBackPressedCallback callback) => _callbacks.Add(callback);

        /// <summary>The last enabled callback handles the back press, as in AndroidX.</summary>
        public void OnBackPressed() => _callbacks.LastOrDefault(c => c.Enabled)?.HandleOnBackPressed();
    }
}

namespace Android.Gms.Maps.Model
{
    public class MapStyleOptions : Java.Lang.Object
    {
        public MapStyleOptions(string json) => Json = json;
        public string Json { get; }
    }
}

namespace Android.Gms.Maps
{
    using Android.Gms.Maps.Model;

    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class GoogleMap : Java.Lang.Object
    {
        public MapStyleOptions? Style { get; private set; }

        /// <summary>
        /// The JSON is not parsed and true is always returned; Google Maps returns false when the
        /// style has problems.
        /// </summary>
        public bool SetMapStyle(MapStyleOptions? style)
        {
            Style = style;
            return true;
        }
    }

    /// <summary>The native map view; the map is ready at once, there being nothing to load.</summary>
    public class MapView : Java.Lang.Object
    {
        public GoogleMap Map { get; } = new();

        public void GetMapAsync(IOnMapReadyCallback callback) => callback.OnMapReady(Map);
    }
}
