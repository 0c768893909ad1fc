// Stand-in for the phone's display and touch screen: writes what the current page shows as text,
// by walking its visual tree, and numbers what can be touched. Runs on the app's main thread.
using System.Collections;
using System.Reflection;
using System.Text;
using Microsoft.Maui.Controls.Maps;

namespace SyroRa.Stubs.Phone;

public sealed class Screen
{
    private readonly List<(string Kind, Action<string> Touch)> _targets = new();
    private readonly StringBuilder _text = new();

    /// <summary>What can be touched, by the number shown: a kind ("tap", "text") and its action.</summary>
    public IReadOnlyList<(string Kind, Action<string> Touch)> Targets => _targets;
    public override string ToString() => _text.ToString();

    /// <summary>A screen of the phone outside the app: nothing of the app's to touch.</summary>
    public static Screen Outside(string text) => new Screen().Say(text);

    private Screen Say(string text)
    {
        _text.AppendLine(text);
        return this;
    }

    public static Screen Of(Shell shell)
    {
        var screen = new Screen();
        var page = shell.CurrentPage;
        var title = page?.Title is { Length: > 0 } t ? t
            : shell.Navigation.NavigationStack.Count > 1 ? "" : shell.CurrentItem?.CurrentItem?.CurrentItem?.Title;
        screen.Say($"=== {title} ({page?.GetType().Name ?? "nessuna pagina"}) ===");
        if (((page != null ? Shell.GetTitleView(page) : null) ?? Shell.GetTitleView(shell)) is { } bar)
            screen.Lines(bar, true, "barra: ");
        if (page != null)
            screen.Lines(page, true, "");
        return screen;
    }

    /// <summary>The flyout menu: header, entries (numbered, picked by the shell as the menu does), footer.</summary>
    public static Screen Menu(Shell shell)
    {
        var screen = new Screen();
        var controller = (IShellController)shell;
        screen.Say("=== menu ===");
        if (shell.FlyoutHeader is Element header)
            screen.Lines(header, false, "");
        foreach (var entry in controller.GenerateFlyoutGrouping().SelectMany(g => g))
            screen.Line(screen.Target("tap", _ => controller.OnFlyoutItemSelected(entry)) + ((BaseShellItem)entry).Title, "");
        if (shell.FlyoutFooter is Element footer)
            screen.Lines(footer, false, "");
        return screen;
    }

    private void Line(string text, string prefix)
    {
        if (!string.IsNullOrWhiteSpace(text))
            _text.Append(prefix).AppendLine(text);
    }

    private void Lines(Element element, bool live, string prefix)
    {
        foreach (var part in Parts(element, live))
            Line(part, prefix);
    }

    private string Target(string kind, Action<string> touch)
    {
        _targets.Add((kind, touch));
        return $"[{_targets.Count}] ";
    }

    /// <summary>The visible texts under an element, one part each; live when touches reach it.</summary>
    private IEnumerable<string> Parts(Element element, bool live)
    {
        if (element is VisualElement { IsVisible: false })
            yield break;
        if (element is VisualElement v)
            live = live && v.IsEnabled && !(v.InputTransparent && (v is not Layout l || l.CascadeInputTransparent));
        string Mark(string kind, Action<string> touch) => live ? Target(kind, touch) : "";

        switch (element)
        {
            case Label label:
                yield return label.FormattedText?.ToString() ?? label.Text;
                yield break;
            case Button button:
                yield return Mark("tap", _ => ((IButtonController)button).SendClicked()) + $"<{button.Text}>";
                yield break;
            case ImageButton button:
                yield return Mark("tap", _ => ((IButtonController)button).SendClicked())
                    + $"<{(button.Source as FileImageSource)?.File ?? SemanticProperties.GetDescription(button)}>";
                yield break;
            case SearchBar bar:
                yield return Mark("text", text =>
                {
                    bar.Text = text;
                    ((ISearchBarController)bar).OnSearchButtonPressed();
                }) + $"cerca: \"{bar.Text}\" ({bar.Placeholder})";
                yield break;
            case Entry entry:
                yield return Mark("text", text =>
                {
                    entry.Text = text;
                    // The whole text is set in one step and Completed follows at once, so
                    // TextChanged fires once with the full string; typing on a device raises it
                    // for each character, and Completed only when the keyboard's done key is
                    // pressed.
                    entry.SendCompleted();
                }) + $"campo: \"{entry.Text}\" ({entry.Placeholder})";
                yield break;
            case ActivityIndicator { IsRunning: true }:
                yield return "(caricamento...)";
                yield break;
            case Microsoft.Maui.Controls.Maps.Map map:
                yield return FormattableString.Invariant($"mappa centrata su {map.VisibleRegion?.Center.Latitude:0.####}, {map.VisibleRegion?.Center.Longitude:0.####}, ampia {map.VisibleRegion?.LatitudeDegrees:0.###} x {map.VisibleRegion?.LongitudeDegrees:0.###} gradi");
                if (map.Handler?.PlatformView is Android.Gms.Maps.MapView { Map.Style.Json: var style } && style.Contains("\"poi\""))
                    yield return "(punti di interesse nascosti)";
                foreach (var pin in map.Pins)
                {
                    yield return "  " + Mark("tap", _ => pin.SendMarkerClick()) + $"pin {pin.Label} - {pin.Address}";
                    if (pin.InfoWindowShown)
                        yield return "    " + Mark("tap", _ => pin.SendInfoWindowClick()) + $"<{pin.Label}>";
                }
                yield break;
            case ItemsView items:
                foreach (var part in Items(items, items.ItemsSource, items.ItemTemplate, live))
                    yield return part;
                yield break;
            case ListView list:
                foreach (var part in Items(list, list.ItemsSource, list.ItemTemplate, live))
                    yield return part;
                yield break;
        }

        var children = ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>();
        if (element is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() is { Count: > 0 } taps)
        {
            // Every tap recognizer on the view fires from a single touch through its non-public
            // SendTapped, with the view as sender, whatever its NumberOfTapsRequired says; on a
            // device, a recognizer that needs two taps fires only on a double tap.
            var mark = Mark("tap", _ => taps.ForEach(tap => SendTapped.Invoke(tap, new object[] { view, null })));
            yield return mark + string.Join(" | ", children.SelectMany(c => Parts(c, live)).Where(p => !string.IsNullOrWhiteSpace(p)));
            yield break;
        }
        foreach (var child in children)
            foreach (var part in Parts(child, live))
                yield return part;
    }

    private static readonly MethodInfo SendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!;

    /// <summary>
    /// A list's items, one line each. Nothing realises them headless, so each is made from its
    /// template with the item as its binding context, as the list's renderer does.
    /// </summary>
    private IEnumerable<string> Items(View list, IEnumerable source, DataTemplate template, bool live)
    {
        var index = 0;
        foreach (var item in source?.Cast<object>().ToList() ?? new List<object>())
        {
            var chosen = template is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : template;
            // Every item in the source is built and written out, while a list on the phone creates
            // rows only for what scrolls into view.
            var content = chosen?.CreateContent() as Element ?? new Label { Text = item?.ToString() };
            var row = index++;
            content.Parent = list;
            content.BindingContext = item;
            var shown = content is ViewCell cell ? cell.View
                : content is TextCell text ? new VerticalStackLayout { new Label { Text = text.Text }, new Label { Text = text.Detail } }
                : content;
            Action<string> touch = list switch
            {
                ListView listView => _ => listView.NotifyRowTapped(row, content as Cell),
                SelectableItemsView { SelectionMode: SelectionMode.Single } view => _ => view.SelectedItem = item,
                SelectableItemsView { SelectionMode: SelectionMode.Multiple } view => _ => view.SelectedItems.Add(item),
                _ => null,
            };
            var mark = touch != null && live ? Target("tap", touch) : "";
            yield return "  " + mark + string.Join(" | ", Parts(shown, live).Where(p => !string.IsNullOrWhiteSpace(p)));
        }
    }
}
