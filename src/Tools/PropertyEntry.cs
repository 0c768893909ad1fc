namespace SyroRa.Tools;

/// <summary>
/// One value that a page shows, read from (and written to) its view model. A value entry reads a
/// pair: the value, and whether its source object is present; a Background entry instead names
/// the objects whose changes refresh the page's values.
/// </summary>
public class PropertyEntry<TViewModel>
{
    private readonly Func<TViewModel, (object Value, bool HasSource)> _getter;
    private readonly Action<TViewModel, object> _setter;
    private readonly Func<TViewModel, object>[] _sources;

    public PropertyEntry(string name, Func<TViewModel, (string, bool)> getter, Action<TViewModel, string> setter = null)
    {
        Name = name;
        _getter = x => getter(x);
        if (setter != null)
            _setter = (x, value) => setter(x, (string)value);
    }

    public PropertyEntry(string name, Func<TViewModel, (bool, bool)> getter, Action<TViewModel, bool> setter)
    {
        Name = name;
        IsVisibility = true;
        _getter = x => getter(x);
        _setter = (x, value) => setter(x, value is true);
    }

    public PropertyEntry(string name, Func<TViewModel, object> source, Func<TViewModel, object> itemSource)
    {
        Name = name;
        _sources = new[] { source, itemSource };
    }

    public string Name { get; }

    /// <summary>True for the entries that show or hide an element.</summary>
    public bool IsVisibility { get; }

    /// <summary>True for the Background entries, which carry no value.</summary>
    public bool IsSource => _sources != null;

    public (object Value, bool HasSource) Read(TViewModel model) => _getter(model);

    /// <summary>Writes a value back; entries without a setter are read-only.</summary>
    public void Write(TViewModel model, object value) => _setter?.Invoke(model, value);

    /// <summary>The objects a Background entry names, read from the view model.</summary>
    public IEnumerable<object> Sources(TViewModel model) => _sources.Select(source => source(model));
}
