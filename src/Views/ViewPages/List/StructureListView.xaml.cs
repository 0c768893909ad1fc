/*
 * Code-behind for a list page: it binds the injected view model, clears the list selection and
 * hands off to the model each time the page appears. It also runs three option panels (filter,
 * order-by, transport type) as exclusive toggles. They start hidden, and each click handler shows
 * its own panel or hides it if open, so at most one is visible.
 */
using SyroRa.Views.ViewModels.List;

namespace SyroRa.Views.ViewPages.List;

public partial class StructureListView : ContentPageBase
{
    /// <summary>
    /// Kept so OnAppearing can call the model without casting BindingContext.
    /// </summary>
    private StructureListViewModel _model;
    public StructureListView(StructureListViewModel model)
    {
        InitializeComponent();
        this.BindingContext = model;
        this._model = model;

        customFilterControl.IsVisible = false;
        customOrderByControl.IsVisible = false;
        customTransportTypeControl.IsVisible = false;
    }
    protected override async void OnAppearing()
    {
        // Resetting selection lets the same item be picked again after returning to this page.
        this.myCollection.SelectedItem = null;
        await this._model.OnAppearing();
    }

    private void Filter_Clicked(object sender, EventArgs e)
    {
        if (customFilterControl.IsVisible)
        {
            customFilterControl.IsVisible = false;
        }
        else
        {
            // Closing the other two panels first keeps only one open.
            customOrderByControl.IsVisible = false;
            customTransportTypeControl.IsVisible = false;
            customFilterControl.IsVisible = true;
        }
    }

    private void OrderBy_Clicked(object sender, EventArgs e)
    {
        if (customOrderByControl.IsVisible)
        {
            customOrderByControl.IsVisible = false;
        }
        else
        {
            customFilterControl.IsVisible = false;
            customTransportTypeControl.IsVisible = false;
            customOrderByControl.IsVisible = true;
        }
    }

    private void TransportType_Clicked(object sender, EventArgs e)
    {
        // A second tap on an open panel just closes it and leaves the others hidden.
        if (customTransportTypeControl.IsVisible)
        {
            customTransportTypeControl.IsVisible = false;
        }
        else
        {
            customOrderByControl.IsVisible = false;
            customFilterControl.IsVisible = false;
            customTransportTypeControl.IsVisible = true;
        }
    }
}
