/*
 * Sets up the app's Shell: it registers page and control routes for Shell navigation, binds itself
 * so the XAML can show version text, and listens on the default weak-reference messenger to show
 * or hide the info button. Navigation to the application info page starts from an event handler.
 */
using CommunityToolkit.Mvvm.Messaging;
using SyroRa.Utils.Messages;
using SyroRa.Views.ViewPages.CreditsAndUseCondition;
using SyroRa.Views.ViewPages.Details;
using SyroRa.Views.ViewPages.Info;
using SyroRa.Views.ViewPages.List;
using SyroRa.Views.ViewPages.Maps;
using SyroRa.Views.ViewPages.PreLoad;
using SyroRa.Views.ViewPages.Search;

namespace SyroRa
{
    public partial class AppShell : Shell, IRecipient<InfoButtonVisibilityMessage>
    {
        /// <summary>
        /// Combines the two properties below, so version 1.2 and build 5 give "Versione: 1.2(5)";
        /// there is no change notification, so setting AppVersion or AppBuild later does not
        /// refresh a bound label.
        /// </summary>
        public string BuildDisplay => $"Versione: {AppVersion}({AppBuild})";
        public string AppVersion { get; set; } = AppInfo.Current.VersionString;
        public string AppBuild { get; set; } = AppInfo.Current.BuildString;
        private bool _resettingStructureList;
        public AppShell()
        {
            InitializeComponent();
            BindingContext = this;
            InitializeRouting();
            // Registration works through the IRecipient interface, and the default messenger holds
            // this shell weakly.
            WeakReferenceMessenger.Default.Register(this);
        }

        /// <summary>
        /// Each route is keyed by its type's name, so GoToAsync calls must pass that same name.
        /// </summary>
        private void InitializeRouting()
        {
            Routing.RegisterRoute(nameof(PreLoadView), typeof(PreLoadView));
            Routing.RegisterRoute(nameof(CreditsView), typeof(CreditsView));
            Routing.RegisterRoute(nameof(UseConditionsView), typeof(UseConditionsView));
            Routing.RegisterRoute(nameof(ChoosePositionView), typeof(ChoosePositionView));
            Routing.RegisterRoute(nameof(MapView), typeof(MapView));
            Routing.RegisterRoute(nameof(ApplicationInfoView), typeof(ApplicationInfoView));
            Routing.RegisterRoute(nameof(StructureDetailsView), typeof(StructureDetailsView));
            Routing.RegisterRoute(nameof(ProntoSoccorsoListView), typeof(ProntoSoccorsoListView));
            Routing.RegisterRoute(nameof(Views.Controls.CustomFilterControl), typeof(Views.Controls.CustomFilterControl));
            Routing.RegisterRoute(nameof(Views.Controls.CustomOrderByControl), typeof(Views.Controls.CustomOrderByControl));
            Routing.RegisterRoute(nameof(SearchStructureDetailsView), typeof(SearchStructureDetailsView));
            Routing.RegisterRoute(nameof(Views.Controls.TransportTypeControl), typeof(Views.Controls.TransportTypeControl));
        }
        /// <summary>
        /// Declared async void as an event handler, so an exception from GoToAsync is not returned
        /// to any caller.
        /// </summary>
        private async void GoToApplicationInfo(object sender, EventArgs e)
        {
            await Shell.Current.GoToAsync(nameof(ApplicationInfoView));
        }

        public void Receive(InfoButtonVisibilityMessage message)
        {
            // Skips the update when the message arrives and infoButton is null.
            if (infoButton != null)
            {
                infoButton.IsVisible = message.IsVisible;
            }
        }
    }
}
