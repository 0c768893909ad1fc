/*
 * Base page that forwards its appearing and disappearing events to a BaseViewModel binding
 * context, first calling InitializeAsync if the view model reports that it is not yet initialized.
 */
using SyroRa.Views.ViewModels.Base;
using Microsoft.Maui.Controls;

namespace SyroRa.Views;

public abstract class ContentPageBase : ContentPage
{
    public ContentPageBase()
    {
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        if (BindingContext is BaseViewModel vm)
        {
            if (!vm.IsInitialized)
            {
                vm.InitializeAsync();
            }

            await vm.OnAppearing();
        }
    }

    protected override async void OnDisappearing()
    {
        base.OnDisappearing();

        if (BindingContext is BaseViewModel vm)
        {
            await vm.OnDisappearing();
        }
    }
}
