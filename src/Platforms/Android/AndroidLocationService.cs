/*
 * Opens the Android location-source settings screen from the current activity. If starting that
 * screen throws, it tries the general settings screen instead. It returns true once either screen
 * was started. It returns false when there is no current activity or when both attempts throw.
 */
using Android.App;
using Android.Content;
using Android.Provider;
using Microsoft.Maui.ApplicationModel;

namespace SyroRa.Platforms.Android
{
    public static class AndroidLocationService
    {
        public static bool OpenLocationSettings()
        {
            try
            {
                var activity = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;
                // A missing activity returns false straight away, without trying the fallback
                // screen.
                if (activity is null)
                    return false;

                var intent = new Intent(Settings.ActionLocationSourceSettings);
                intent.AddFlags(ActivityFlags.NewTask);
                activity.StartActivity(intent);
                return true;
            }
            catch
            {
                // The fallback repeats the activity lookup because the first one is scoped to the
                // try block.
                try
                {
                    var activity = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;
                    if (activity is null)
                        return false;

                    var intent = new Intent(Settings.ActionSettings);
                    intent.AddFlags(ActivityFlags.NewTask);
                    activity.StartActivity(intent);

                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
