// Stand-in for MAUI's Android layer (MauiApplication, MauiAppCompatActivity) and the phone's main
// thread. There is no renderer: pages get handlers that draw nothing, and alerts go to the phone.
using System.Collections.Concurrent;
using System.Diagnostics;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Activity;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;
using SyroRa.Stubs.Device;

namespace Microsoft.Maui
{
    /// <summary>The phone's main thread: one thread running posted work in order.</summary>
    public static class MainLooper
    {
        private static readonly BlockingCollection<Action> Queue = new();
        private static readonly Thread Thread = new(Loop) { IsBackground = true, Name = "main" };
        private static int _pending;
        private static int _requests;
        private static long _lastActivity = Environment.TickCount64;

        static MainLooper()
        {
            Thread.Start();
            DiagnosticListener.AllListeners.Subscribe(new HttpRequestCounter());
        }

        public static bool IsMainThread => Thread.CurrentThread == Thread;

        public static void Post(Action action)
        {
            Interlocked.Increment(ref _pending);
            Queue.Add(action);
        }

        /// <summary>Runs the action on the main thread and waits for it.</summary>
        public static T Run<T>(Func<T> func)
        {
            if (IsMainThread)
                return func();
            var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try { done.SetResult(func()); }
                catch (Exception e) { done.SetException(e); }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        public static void Run(Action action) => Run(() => { action(); return true; });

        /// <summary>
        /// Waits until the app has nothing left to do: no queued work, no request on the way and
        /// nothing run for a short while (the app's own short delays).
        /// </summary>
        public static void WaitIdle(int quietMs = 400, int timeoutMs = 30000)
        {
            var end = Environment.TickCount64 + timeoutMs;
            while (Environment.TickCount64 < end)
            {
                if (Volatile.Read(ref _pending) == 0 && Volatile.Read(ref _requests) == 0
                    && Environment.TickCount64 - Interlocked.Read(ref _lastActivity) >= quietMs)
                    return;
                Thread.Sleep(20);
            }
        }

        private static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperContext());
            foreach (var action in Queue.GetConsumingEnumerable())
            {
                // An exception thrown by posted work is written to the error stream and the loop
                // goes on, where an uncaught exception on Android's main thread ends the app.
                try { action(); }
                catch (Exception e) { Console.Error.WriteLine("[main] " + e); }
                Interlocked.Exchange(ref _lastActivity, Environment.TickCount64);
                Interlocked.Decrement(ref _pending);
            }
        }

        private sealed class LooperContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object? state) => MainLooper.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object? state) => Run(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }

        /// <summary>Counts the HTTP requests on the way, from the events HttpClient reports.</summary>
        private sealed class HttpRequestCounter : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object?>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, (name, _, _) => name.StartsWith("System.Net.Http.HttpRequestOut"));
            }

            public void OnNext(KeyValuePair<string, object?> e)
            {
                if (e.Key.EndsWith(".Start"))
                    Interlocked.Increment(ref _requests);
                else if (e.Key.EndsWith(".Stop"))
                {
                    Interlocked.Decrement(ref _requests);
                    Interlocked.Exchange(ref _lastActivity, Environment.TickCount64);
                }
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }

    internal sealed class LooperDispatcher : IDispatcher, IDispatcherProvider
    {
        public static readonly LooperDispatcher Instance = new();

        public IDispatcher GetForCurrentThread() => this;
        public bool IsDispatchRequired => !MainLooper.IsMainThread;

        public bool Dispatch(Action action)
        {
            MainLooper.Post(action);
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => MainLooper.Post(action));
            return true;
        }

        public IDispatcherTimer CreateTimer() => new LooperTimer();

        private sealed class LooperTimer : IDispatcherTimer
        {
            private Timer? _timer;
            public TimeSpan Interval { get; set; }
            public bool IsRepeating { get; set; } = true;
            public bool IsRunning => _timer != null;
            public event EventHandler? Tick;

            public void Start()
            {
                Stop();
                _timer = new Timer(_ => MainLooper.Post(() =>
                {
                    if (!IsRepeating) Stop();
                    Tick?.Invoke(this, EventArgs.Empty);
                }), null, Interval, IsRepeating ? Interval : Timeout.InfiniteTimeSpan);
            }

            public void Stop()
            {
                _timer?.Dispose();
                _timer = null;
            }
        }
    }

    /// <summary>Handler for the window and pages: there is nothing to draw.</summary>
    internal sealed class NothingHandler : ElementHandler<IElement, object>
    {
        public NothingHandler() : base(new PropertyMapper<IElement, NothingHandler>()) { }
        /// <summary>
        /// Each handler here makes a bare object as its platform view, where MAUI's Android
        /// handlers make Android views, so nothing is ever drawn.
        /// </summary>
        protected override object CreatePlatformElement() => new();
    }

    internal sealed class NothingViewHandler : ViewHandler<IView, object>
    {
        public NothingViewHandler() : base(new PropertyMapper<IView, NothingViewHandler>()) { }
        protected override object CreatePlatformView() => new();
    }

    /// <summary>The app's services as the platform sees them: alerts are shown by the phone.</summary>
    internal sealed class PlatformServices : IServiceProvider, IKeyedServiceProvider
    {
        private readonly IServiceProvider _app;
        public PlatformServices(IServiceProvider app) => _app = app;

        public object? GetService(Type serviceType) => _app.GetService(serviceType);

        public object? GetKeyedService(Type serviceType, object? serviceKey) => serviceKey switch
        {
            "Microsoft.Maui.Controls.DisplayAlert" => (Func<Page, AlertArguments, Task<bool>>)(async (_, a) =>
                await Phone.ShowAlert(a.Title, a.Message, a.Accept, a.Cancel) is { } answer && answer == a.Accept),
            "Microsoft.Maui.Controls.DisplayActionSheet" => (Func<Page, ActionSheetArguments, Task<string>>)(async (_, a) =>
                (await Phone.ShowAlert(a.Title, "", a.Buttons.Prepend(a.Destruction).Append(a.Cancel).ToArray()))!),
            _ => (_app as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey),
        };

        public object GetRequiredKeyedService(Type serviceType, object? serviceKey)
            => GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No service {serviceType} [{serviceKey}]");
    }

    /// <summary>Android's application object for a MAUI app: builds the MauiApp and the app.</summary>
    public abstract class MauiApplication : Android.App.Application, IPlatformApplication
    {
        /// <summary>
        /// The handle and ownership are ignored here, where Android's application constructor
        /// passes them on to wrap the Java object.
        /// </summary>
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) { }

        public static MauiApplication? Current { get; private set; }
        public IServiceProvider Services { get; private set; } = null!;
        public IApplication Application { get; private set; } = null!;
        internal IMauiContext Context { get; private set; } = null!;

        protected abstract MauiApp CreateMauiApp();

        public override void OnCreate()
        {
            DispatcherProvider.SetCurrent(LooperDispatcher.Instance);
            var mauiApp = CreateMauiApp();
            Phone.Install();
            Services = mauiApp.Services;
            Context = new MauiContext(new PlatformServices(Services));
            Current = this;
            IPlatformApplication.Current = this;
            Application = Services.GetRequiredService<IApplication>();
            ((Element)Application).Handler = Handled(new NothingHandler());
            base.OnCreate();
        }

        internal T Handled<T>(T handler) where T : IElementHandler
        {
            handler.SetMauiContext(Context);
            return handler;
        }
    }

    /// <summary>The activity hosting the MAUI window: creates it, delivers intents, back presses and lifecycle.</summary>
    public class MauiAppCompatActivity : Android.App.Activity
    {
        public OnBackPressedDispatcher OnBackPressedDispatcher { get; } = new();
        public Controls.Window? Window { get; private set; }
        public bool InBackground { get; private set; }

        /// <summary>
        /// This OnCreate raises the window's Created and Activated at once and requires the
        /// window's page to be a Shell, where MAUI's activity raises the lifecycle events as
        /// Android reports them.
        /// </summary>
        protected virtual void OnCreate(Bundle? savedInstanceState)
        {
            Current = this;
            var platform = MauiApplication.Current!;
            Window = (Controls.Window)platform.Application.CreateWindow(new ActivationState(platform.Context));
            Window.Handler = platform.Handled(new NothingHandler());
            var shell = (Shell)Window.Page!;
            shell.Handler = platform.Handled(new NothingViewHandler());
            shell.Navigated += (_, _) => ShowCurrentPage();
            // The shell waits for a switched-to item's page before it reports the navigation.
            shell.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(Shell.CurrentItem))
                    MainLooper.Post(ShowCurrentPage);
            };
            ((IWindow)Window).Created();
            ((IWindow)Window).Activated();
            ShowCurrentPage();
        }

        /// <summary>
        /// Android's own OnNewIntent leaves Intent as it was unless the app calls SetIntent; this
        /// one replaces it.
        /// </summary>
        protected virtual void OnNewIntent(Intent? intent) => Intent = intent;

        /// <summary>Makes the shell's current page as the renderer would, so that it appears and can show alerts.</summary>
        public void ShowCurrentPage()
        {
            if (Window?.Page is not Shell shell || shell.CurrentItem?.CurrentItem?.CurrentItem is not IShellContentController content)
                return;
            var root = content.GetOrCreateContent();
            foreach (var page in shell.Navigation.NavigationStack.Skip(1).Prepend(root).Concat(shell.Navigation.ModalStack))
                if (page is { Handler: null })
                    page.Handler = MauiApplication.Current!.Handled(new NothingViewHandler());
        }

        // What Android calls as the activity moves; the methods of the phone stand-in.
        public void Launch(Intent intent)
        {
            Intent = intent;
            OnCreate(null);
        }

        public void DeliverIntent(Intent intent)
        {
            if (InBackground) ReturnToApp();
            OnNewIntent(intent);
        }

        public void PressBack()
        {
            if (InBackground) ReturnToApp();
            else OnBackPressedDispatcher.OnBackPressed();
        }

        /// <summary>
        /// Always reports the move as done and sends the window to the background, whatever nonRoot
        /// is.
        /// </summary>
        public override bool MoveTaskToBack(bool nonRoot)
        {
            LeaveApp();
            return true;
        }

        protected override void OnLeft() => LeaveApp();

        public void LeaveApp()
        {
            if (InBackground || Window == null) return;
            InBackground = true;
            ((IWindow)Window).Deactivated();
            ((IWindow)Window).Stopped();
        }

        public void ReturnToApp()
        {
            if (!InBackground || Window == null) return;
            InBackground = false;
            ((IWindow)Window).Resumed();
            ((IWindow)Window).Activated();
        }
    }
}
