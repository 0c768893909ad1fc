using System.ComponentModel;
using SyroRa.Tools;
using SyroRa.Views.ViewModels.Details;

namespace SyroRa.Views.ViewPages.Details;

/// <summary>
/// Shows the registered entries on the elements of the same name: a value entry on the Label
/// named like it, an IsVisible entry on the element named like it without "IsVisible". Changes of
/// the objects the Background entries name refresh every value; changes of an element are written
/// back through its entry's setter.
/// </summary>
public partial class StructureDetailsView
{
    private List<PropertyEntry<StructureDetailsViewModel>> _entries;
    private readonly List<INotifyPropertyChanged> _sources = new();
    private bool _refreshing;

    private StructureDetailsViewModel Model => BindingContext as StructureDetailsViewModel;

    private void RegisterPropertyEntries(List<PropertyEntry<StructureDetailsViewModel>> entries)
    {
        _entries = entries;
    }

    private void InitializePropertyValues()
    {
        // The view model the app's services hold, so the navigation query reaches it before the
        // page appears.
        BindingContext = IPlatformApplication.Current.Services.GetRequiredService<StructureDetailsViewModel>();
        foreach (var entry in Shown())
        {
            var (element, property) = Target(entry);
            if (element != null)
                element.PropertyChanged += (s, e) =>
                {
                    if (!_refreshing && e.PropertyName == property.PropertyName && Model != null)
                        entry.Write(Model, element.GetValue(property));
                };
        }
        RefreshPropertyValues(this, null);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        RefreshPropertyValues(this, null);
    }

    /// <summary>A page left behind stops following the view model, which outlives it.</summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        StopFollowingSources();
    }

    private void StopFollowingSources()
    {
        foreach (var source in _sources)
            source.PropertyChanged -= RefreshPropertyValues;
        _sources.Clear();
    }

    /// <summary>The value entries found by name: a name registered again stands for the last one.</summary>
    private IEnumerable<PropertyEntry<StructureDetailsViewModel>> Shown()
        => _entries.Where(e => !e.IsSource).GroupBy(e => e.Name).Select(g => g.Last());

    private (BindableObject Element, BindableProperty Property) Target(PropertyEntry<StructureDetailsViewModel> entry)
        => entry.IsVisibility
            ? (FindByName(entry.Name[..^"IsVisible".Length]) as BindableObject, VisualElement.IsVisibleProperty)
            : (FindByName(entry.Name) as BindableObject, Label.TextProperty);

    private void RefreshPropertyValues(object sender, PropertyChangedEventArgs e)
    {
        StopFollowingSources();
        if (Model != null)
            _sources.AddRange(_entries.Where(x => x.IsSource).SelectMany(x => x.Sources(Model))
                .OfType<INotifyPropertyChanged>().Distinct());
        foreach (var source in _sources)
            source.PropertyChanged += RefreshPropertyValues;

        _refreshing = true;
        foreach (var entry in Shown())
        {
            var (element, property) = Target(entry);
            var (value, hasSource) = entry.Read(Model);
            // A value whose source is missing (no PS loaded yet) leaves the element as it is.
            if (element != null && hasSource)
                element.SetValue(property, value);
        }
        _refreshing = false;
    }
}
