/*
 * Android launch activity that receives https links matching its intent filter and passes each URL
 * to the universal link service. Links arrive at launch through OnCreate or, when the activity is
 * reused, through OnNewIntent; both call HandleIntent. Back presses go to a callback that pops a
 * modal, then a page, and otherwise moves the app to the background.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using AndroidX.Activity;
using SyroRa.Services.UniversalLinkService;
using SyroRa.Helpers;

namespace SyroRa;

/// <summary>
/// SingleTop sends a link that arrives while this activity is on top to OnNewIntent rather than to
/// a new instance, and the listed configuration changes are handled in place, so rotation does not
/// recreate the activity.
/// </summary>
[Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
[IntentFilter(new[] { Intent.ActionView },
              Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable, Intent.CategoryLauncher },
              DataScheme = "https",
              DataHost = "syrora.example",
              DataPathPrefix = "/syrora/app-mobile",
              AutoVerify = true)]
public class MainActivity : MauiAppCompatActivity
{
    private OnBackPressedCallback _backPressedCallback;

    protected override void OnNewIntent(Intent? intent)
    {
        base.OnNewIntent(intent);
        HandleIntent(intent);
    }

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // Because the callback is registered as enabled, it takes every back press, so the back
        // button never finishes the activity; AddCallback with this activity as owner ties the
        // callback to the activity's lifecycle.
        _backPressedCallback = new BackCallback(true, HandleBack);

        OnBackPressedDispatcher.AddCallback(this, _backPressedCallback);
        HandleIntent(Intent);
    }

    private void HandleIntent(Intent? intent)
    {
        var url = intent?.Data?.ToString();
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // Before the MAUI application exists there is no service provider, so the link is kept in
        // LaunchData.PendingUrl instead of being lost.
        if (IPlatformApplication.Current == null)
        {
            LaunchData.PendingUrl = url;
            return;
        }

        var handler = IPlatformApplication.Current.Services.GetRequiredService<IUniversalLinkService>();
        // The call is not awaited; the link is handled in the background, and any failure of the
        // returned task is not observed here.
        _ = handler.HandleAsync(url);
    }

    private void HandleBack()
    {
        if (Shell.Current is { } shell)
        {
            var nav = shell.Navigation;
            if (nav.ModalStack.Count > 0)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await nav.PopModalAsync();
                });
                return;
            }

            // A stack of one is the root page alone, so only deeper stacks are popped with "..".
            if (nav.NavigationStack.Count > 1)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await shell.GoToAsync("..");
                });
                return;
            }

            MoveTaskToBack(true);
            return;
        }

        if (Microsoft.Maui.Controls.Application.Current?.MainPage is NavigationPage np
            && np.Navigation.NavigationStack.Count > 1)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await np.Navigation.PopAsync();
            });
            return;
        }

        MoveTaskToBack(true);
    }

    private class BackCallback : OnBackPressedCallback
    {
        private readonly Action _onBack;

        public BackCallback(bool enabled, Action onBack) : base(enabled)
        {
            _onBack = onBack;
        }

        public override void HandleOnBackPressed()
        {
            _onBack();
        }
    }
}
