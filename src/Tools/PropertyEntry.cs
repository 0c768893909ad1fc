namespace SyroRa.Tools;

/// <summary>
/// One value that a page shows, read from (and written to) its view model.
/// </summary>
public class PropertyEntry<TViewModel>
{
    public PropertyEntry(string name, Func<TViewModel, (string, bool)> getter, Action<TViewModel, string> setter = null)
    {
        Name = name;
    }

    public PropertyEntry(string name, Func<TViewModel, (bool, bool)> getter, Action<TViewModel, bool> setter)
    {
        Name = name;
    }

    public PropertyEntry(string name, Func<TViewModel, object> source, Func<TViewModel, object> itemSource)
    {
        Name = name;
    }

    public string Name { get; }
}
