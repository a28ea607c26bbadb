// Stands in for the device's screen and touch, the part Android's Xamarin.Forms renderers play: it shows
// the current page (its title, labels, entries, buttons, switches, list rows, toolbar, alerts and choices) as text,
// sends Appearing and Disappearing as pages come and go (and as the activity pauses and resumes), and
// acts on the page's own controls for the commands typed: tap (taps for a quick run), type, pick, toggle,
// back, and scan for what the camera reads into a scanner view. A control in a list row also answers
// to its name after the row's number ("2.Yes").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZXing;
using ZXing.Net.Mobile.Forms;

namespace RalmeMex.Host
{
    /// <summary>
    /// Stands in for Android's renderers without creating any native view: pages are only marked
    /// platform-enabled and sent Appearing and Disappearing, and controls are driven by setting
    /// their properties or raising their events directly, so no native layout, measuring or drawing
    /// takes place.
    /// </summary>
    internal sealed class TextScreen
    {
        private static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(object), typeof(TextScreen), null);
        private readonly List<Page> _shown = new List<Page>();
        private readonly List<Dialog> _dialogs = new List<Dialog>();
        private readonly Dictionary<Element, string> _names = new Dictionary<Element, string>();
        private readonly List<Target> _taps = new List<Target>();
        private readonly List<Target> _fields = new List<Target>();
        private readonly List<Target> _switches = new List<Target>();
        private readonly List<Target> _rows = new List<Target>();
        private readonly HashSet<NavigationPage> _followedNavigation = new HashSet<NavigationPage>();
        private readonly List<ZXingScannerView> _scanners = new List<ZXingScannerView>();
        private string _printed;
        private Application _followed;
        private bool _changed;
        private bool _refreshing;
        private bool _refreshAgain;

        public TextScreen()
        {
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, a) => AddDialog(new Dialog(
                $"[alert] {a.Title}: {a.Message}",
                a.Accept == null ? null : () => a.SetResult(true), a.Accept,
                () => a.SetResult(false), a.Cancel)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, a) =>
            {
                var dialog = new Dialog($"[choose] {a.Title}", null, null, () => a.SetResult(a.Cancel), a.Cancel);
                foreach (var button in new[] { a.Destruction }.Concat(a.Buttons ?? Enumerable.Empty<string>()).Where(b => b != null))
                {
                    dialog.Buttons.Insert(dialog.Buttons.Count - 1, new Target(button, () => a.SetResult(button)));
                }

                AddDialog(dialog);
            });
        }

        /// <summary>
        /// Follows the app's main page to the page on show; when that changed, the pages gone get
        /// Disappearing and the new ones Appearing, as the renderers send them. True when it changed
        /// since the last call.
        /// </summary>
        public bool Update()
        {
            Follow();
            var changed = Refresh() | _changed;
            _changed = false;
            return changed;
        }

        /// <summary>
        /// As Android's renderers do, a page appears while the navigation that shows it runs (before
        /// the navigation's own OnNavigatedTo): when the main page is set, a modal page comes or goes,
        /// or a navigation page pushes or pops.
        /// </summary>
        private void Follow()
        {
            var application = Application.Current;
            if (application == null || application == _followed)
            {
                return;
            }

            _followed = application;
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    _changed |= Refresh();
                }
            };
            application.ModalPushed += (sender, e) => _changed |= Refresh();
            application.ModalPopped += (sender, e) => _changed |= Refresh();
        }

        private bool Refresh()
        {
            if (_refreshing)
            {
                _refreshAgain = true;
                return false;
            }

            _refreshing = true;
            try
            {
                var changed = false;
                do
                {
                    _refreshAgain = false;
                    changed |= RefreshOnce();
                }
                while (_refreshAgain);
                return changed;
            }
            finally
            {
                _refreshing = false;
            }
        }

        private bool RefreshOnce()
        {
            var shown = new List<Page>();
            var page = Application.Current?.MainPage?.Navigation.ModalStack.LastOrDefault() ?? Application.Current?.MainPage;
            while (page != null)
            {
                shown.Add(page);
                page = page is NavigationPage navigation ? navigation.CurrentPage
                    : page is MultiPage<Page> multi ? multi.CurrentPage
                    : page is FlyoutPage flyout ? flyout.Detail : null;
            }

            if (shown.SequenceEqual(_shown))
            {
                return false;
            }

            foreach (var gone in _shown.Except(shown).Reverse())
            {
                gone.SendDisappearing();
            }

            _shown.Clear();
            _shown.AddRange(shown);
            foreach (var navigation in shown.OfType<NavigationPage>().Where(_followedNavigation.Add))
            {
                navigation.Pushed += (sender, e) => _changed |= Refresh();
                navigation.Popped += (sender, e) => _changed |= Refresh();
                navigation.PoppedToRoot += (sender, e) => _changed |= Refresh();

                // Android's renderer ends a pop after its transition, through Device.StartTimer on the main thread:
                // 220 ms when animated, else 1 ms.
                ((INavigationPageController)navigation).PopRequested += (sender, e) => e.Task = AfterTransition(e.Animated);
            }

            foreach (var come in shown)
            {
                // Only the pages on show are marked platform-enabled here and their child views
                // never are, whereas Android's renderers mark each element they create a renderer
                // for.
                come.IsPlatformEnabled = true;
                come.SendAppearing();
            }

            return true;
        }

        private static Task<bool> AfterTransition(bool animated)
        {
            var done = new TaskCompletionSource<bool>();
            Device.StartTimer(TimeSpan.FromMilliseconds(animated ? 220 : 1), () =>
            {
                Device.BeginInvokeOnMainThread(() => done.SetResult(true));
                return false;
            });
            return done.Task;
        }

        /// <summary>
        /// The activity went to the background: the pages on show get Disappearing, as their
        /// fragments pause, and Appearing again when the next Update finds them.
        /// </summary>
        public void Hide()
        {
            foreach (var gone in Enumerable.Reverse(_shown))
            {
                gone.SendDisappearing();
            }

            _shown.Clear();
        }

        /// <summary>Prints the screen when it looks different from the last print.</summary>
        public void Print()
        {
            string text;
            try
            {
                text = Render();
            }
            catch (Exception ex)
            {
                text = $"[screen] cannot draw the page: {ex}";
            }

            if (text != _printed)
            {
                Console.WriteLine(text);
                _printed = text;
            }
        }

        /// <summary>Lets the next Print show the screen even when it looks as before.</summary>
        public void Forget()
        {
            _printed = null;
        }

        public void Run(string line)
        {
            Render();
            var space = line.IndexOf(' ');
            var verb = space < 0 ? line : line.Substring(0, space);
            var rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            var dialog = _dialogs.FirstOrDefault();
            switch (verb)
            {
                case "show":
                    break;
                case "tap":
                case "pick" when dialog != null:
                    var choices = dialog?.Buttons ?? _taps;
                    Act(dialog != null && int.TryParse(rest, out var number) && number >= 1 && number <= choices.Count ? choices[number - 1] : Find(choices, rest), rest, dialog);
                    break;
                case "type" when dialog == null:
                    var field = FindField(rest, out var text);
                    if (field?.Element is DatePicker date && DateTime.TryParse(text, out var day))
                    {
                        // As Android's date dialog: the picker has the focus while it is open, and its OK sets the date and ends it.
                        SetFocused(date, true);
                        date.Date = day;
                        SetFocused(date, false);
                    }
                    else if (field?.Element is TimePicker time && TimeSpan.TryParse(text, out var clock))
                    {
                        time.Time = clock;
                    }
                    else if (field != null && field.Element is InputView)
                    {
                        // As on a device, the field has the focus while it is typed into and loses it after.
                        SetFocused(field.Element, true);
                        field.Element.SetValue(field.Element is SearchBar ? SearchBar.TextProperty : InputView.TextProperty, text);
                        SetFocused(field.Element, false);
                    }
                    else
                    {
                        Console.WriteLine($"[screen] no field for \"{rest}\" (or not a date/time for a picker)");
                    }

                    break;
                case "pick" when dialog == null:
                    Act(int.TryParse(rest, out var row) && row >= 1 && row <= _rows.Count ? _rows[row - 1] : Find(_rows, rest), rest, null);
                    break;
                case "toggle" when dialog == null:
                    Act(Find(_switches, rest), rest, null);
                    break;
                case "scan" when dialog == null:
                    Scan(rest);
                    break;
                case "taps" when dialog == null:
                    // A quick run of taps on one control, as a finger taps twice or three times.
                    var count = rest.Split(' ')[0];
                    for (var tap = int.TryParse(count, out var times) ? times : 0; tap > 0; tap--)
                    {
                        Act(Find(_taps, rest.Substring(count.Length).Trim()), rest, null);
                    }

                    break;
                default:
                    Console.WriteLine(dialog != null
                        ? "[screen] answer the dialog first: tap <button> or back"
                        : "[screen] commands: tap <text>, taps <count> <text>, type <field> <text or date>, pick <row>, toggle <switch>, scan <code>, back, show, quit");
                    break;
            }
        }

        /// <summary>
        /// Android's Back: it answers an open dialog with its cancel button, else goes to the top modal
        /// page, else to the main page. False when nothing took it, and the activity finishes.
        /// </summary>
        public bool Back()
        {
            var dialog = _dialogs.FirstOrDefault();
            if (dialog != null)
            {
                Act(dialog.Buttons.Last(), "back", dialog);
                return true;
            }

            var main = Application.Current?.MainPage;
            var modal = main?.Navigation.ModalStack.LastOrDefault();
            if (modal != null)
            {
                if (!modal.SendBackButtonPressed())
                {
                    main.Navigation.PopModalAsync();
                }

                return true;
            }

            return main != null && main.SendBackButtonPressed();
        }

        /// <summary>The camera reads a code: the scanner view on show reports it from the camera's thread.</summary>
        private void Scan(string code)
        {
            var scanner = _scanners.FirstOrDefault();
            if (scanner == null)
            {
                Console.WriteLine("[screen] no camera is scanning on this page");
                return;
            }

            // Every code scanned here reports the QR_CODE format with no raw bytes and no result
            // points, whereas the real scanner reports the format and data it actually decoded.
            Task.Run(() => scanner.RaiseScanResult(new Result(code, null, null, BarcodeFormat.QR_CODE)));
        }

        private void AddDialog(Dialog dialog)
        {
            lock (_dialogs)
            {
                _dialogs.Add(dialog);
            }
        }

        /// <summary>A tapped picker opens its list as a dialog, as Android's does.</summary>
        private static Dialog PickerDialog(Picker picker, string name)
        {
            var dialog = new Dialog($"[choose] {name}", null, null, () => { }, "Cancel");
            for (var index = 0; index < picker.Items.Count; index++)
            {
                var chosen = index;
                dialog.Buttons.Insert(index, new Target(picker.Items[index], () => picker.SelectedIndex = chosen));
            }

            return dialog;
        }

        private void Act(Target target, string query, Dialog dialog)
        {
            if (target == null)
            {
                Console.WriteLine($"[screen] nothing to do for \"{query}\" here");
            }
            else if (target.Element is VisualElement element && !element.IsEnabled)
            {
                Console.WriteLine($"[screen] \"{target.Names[0]}\" is disabled");
            }
            else
            {
                if (dialog != null)
                {
                    lock (_dialogs)
                    {
                        _dialogs.Remove(dialog);
                    }
                }

                target.Action();
            }
        }

        /// <summary>The first target named exactly so (any case), else the first starting so, else containing it.</summary>
        private static Target Find(IList<Target> targets, string query)
        {
            return query.Length == 0 ? null
                : targets.FirstOrDefault(t => t.Names.Any(n => string.Equals(n, query, StringComparison.OrdinalIgnoreCase)))
                ?? targets.FirstOrDefault(t => t.Names.Any(n => n.StartsWith(query, StringComparison.OrdinalIgnoreCase)))
                ?? targets.FirstOrDefault(t => t.Names.Any(n => n.Contains(query, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>The field named by the longest run of leading words (or a "quoted" name); the words after it are the text.</summary>
        private Target FindField(string rest, out string text)
        {
            if (rest.StartsWith("\""))
            {
                var end = rest.IndexOf('"', 1);
                text = end < 0 ? string.Empty : rest.Substring(end + 1).Trim();
                return Find(_fields, end < 0 ? rest.Trim('"') : rest.Substring(1, end - 1));
            }

            var words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            for (var count = words.Length - 1; count >= 1; count--)
            {
                var found = Find(_fields, string.Join(" ", words.Take(count)));
                if (found != null)
                {
                    text = string.Join(" ", words.Skip(count));
                    return found;
                }
            }

            text = rest;
            return null;
        }

        private string Render()
        {
            _taps.Clear();
            _fields.Clear();
            _switches.Clear();
            _rows.Clear();
            _scanners.Clear();
            _names.Clear();
            var page = _shown.LastOrDefault();
            if (page == null)
            {
                return "== (no page) ==";
            }

            var screen = new StringBuilder();
            screen.AppendLine(string.IsNullOrEmpty(page.Title) ? $"== {page.GetType().Name} ==" : $"== {page.Title} ({page.GetType().Name}) ==");
            foreach (var item in _shown.SelectMany(p => p.ToolbarItems))
            {
                screen.AppendLine($"  [toolbar: {item.Text}]");
                _taps.Add(new Target(item.Text, () => ((IMenuItemController)item).Activate(), item));
            }

            Walk(page, screen);
            lock (_dialogs)
            {
                foreach (var dialog in _dialogs.Take(1))
                {
                    screen.AppendLine(dialog.Title);
                    screen.AppendLine(dialog.Buttons.Count <= 3
                        ? "  " + string.Join("   ", dialog.Buttons.Select(b => $"[ {b.Names[0]} ]"))
                        : string.Join(System.Environment.NewLine, dialog.Buttons.Select((b, i) => $"  {i + 1}. [ {b.Names[0]} ]")));
                }
            }

            return screen.ToString().TrimEnd();
        }

        private void Walk(Element element, StringBuilder screen)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }

            CollectNames(element);
            switch (element)
            {
                case Button button:
                    var buttonNames = Names(button, button.Text);
                    screen.AppendLine($"  [ {buttonNames.FirstOrDefault()} ]{Disabled(button)}");
                    _taps.Add(new Target(buttonNames, button.SendClicked, button));
                    return;
                case ImageButton imageButton:
                    var imageName = Names(imageButton, (imageButton.Source as FileImageSource)?.File);
                    screen.AppendLine($"  [ {imageName.FirstOrDefault()} ]{Disabled(imageButton)}");
                    _taps.Add(new Target(imageName, imageButton.SendClicked, imageButton));
                    return;
                case Entry _:
                case Editor _:
                case SearchBar _:
                    var input = (InputView)element;
                    var placeholder = (string)input.GetType().GetProperty("Placeholder")?.GetValue(input);
                    var shown = input is Entry entry && entry.IsPassword ? new string('*', input.Text?.Length ?? 0) : input.Text;
                    var fieldNames = Names(input, placeholder);
                    screen.AppendLine($"  [{input.GetType().Name} {fieldNames.FirstOrDefault()}: \"{shown}\"]");
                    _fields.Add(new Target(fieldNames, null, input));
                    return;
                case DatePicker date:
                    var dateNames = Names(date);
                    screen.AppendLine($"  [date {dateNames.FirstOrDefault()}: {date.Date:yyyy-MM-dd}]");
                    _fields.Add(new Target(dateNames, null, date));
                    return;
                case TimePicker time:
                    var timeNames = Names(time);
                    screen.AppendLine($"  [time {timeNames.FirstOrDefault()}: {time.Time:hh\\:mm}]");
                    _fields.Add(new Target(timeNames, null, time));
                    return;
                case Switch toggle:
                    var switchNames = Names(toggle);
                    screen.AppendLine($"  [switch {switchNames.FirstOrDefault()}: {(toggle.IsToggled ? "on" : "off")}]");
                    _switches.Add(new Target(switchNames, () => toggle.IsToggled = !toggle.IsToggled, toggle));
                    return;
                case CheckBox check:
                    var checkNames = Names(check);
                    screen.AppendLine($"  [{(check.IsChecked ? "x" : " ")}] {checkNames.FirstOrDefault()}");
                    _switches.Add(new Target(checkNames, () => check.IsChecked = !check.IsChecked, check));
                    return;
                case Picker picker:
                    var pickerNames = Names(picker, picker.Title);
                    screen.AppendLine($"  [picker {pickerNames.FirstOrDefault()}: {(picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : null)}]");
                    _taps.Add(new Target(pickerNames, () => AddDialog(PickerDialog(picker, pickerNames[0])), picker));
                    return;
                case ListView list:
                    WalkRows(list, screen);
                    return;
                case WebView web:
                    screen.AppendLine(WebViewRenderer.Show(web));
                    return;
                case ZXingScannerView scanner:
                    screen.AppendLine($"  [camera {(scanner.IsScanning ? "scanning: scan <code>" : "off")}]");
                    if (scanner.IsScanning)
                    {
                        _scanners.Add(scanner);
                    }

                    return;
                case ActivityIndicator busy when busy.IsRunning:
                    screen.AppendLine("  (busy...)");
                    return;
            }

            var tap = element is View view ? view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() : null;
            if (tap != null && !HasControls(element))
            {
                var text = string.Join(" ", Texts(element));
                var tapNames = Names(element, text.Length > 0 ? text : (element as Image)?.Source is FileImageSource file ? file.File : null);
                screen.AppendLine($"  [ {tapNames.FirstOrDefault()} ]");
                _taps.Add(new Target(tapNames, () => tap.SendTapped((View)element), element));
                return;
            }

            if (tap != null)
            {
                // A tile that holds controls of its own is touched beside them: it answers to its texts.
                var tileNames = Names(element, string.Join(" ", Texts(element)));
                screen.AppendLine($"  [ {tileNames.FirstOrDefault()} ]");
                _taps.Add(new Target(tileNames, () => tap.SendTapped((View)element), element));
            }

            if (element is Label label && !string.IsNullOrWhiteSpace(LabelText(label)))
            {
                screen.AppendLine($"  {LabelText(label)}");
            }

            foreach (var child in element.LogicalChildren.ToList())
            {
                Walk(child, screen);
            }
        }

        /// <summary>The list's rows through its own templates, numbered on the screen; pick taps one as a finger does.</summary>
        private void WalkRows(ListView list, StringBuilder screen)
        {
            // As Android draws a list, its renderer is set on it once (the Renderer property changes).
            if (list.GetValue(RendererProperty) == null)
            {
                list.SetValue(RendererProperty, this);
            }

            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            var groups = list.IsGroupingEnabled ? Enumerable.Range(0, items.Count).Select(i => items.GetGroup(i)).ToList() : new List<ITemplatedItemsList<Cell>> { items };
            for (var group = 0; group < groups.Count; group++)
            {
                if (list.IsGroupingEnabled && groups[group].HeaderContent != null)
                {
                    screen.AppendLine($"  -- {CellText(groups[group].HeaderContent)} --");
                }

                for (var index = 0; index < groups[group].Count; index++)
                {
                    var cell = groups[group][index];
                    var (g, i) = (group, index);
                    var counts = (_taps.Count, _fields.Count, _switches.Count);
                    var text = CellText(cell);
                    NameRowControls(_rows.Count + 1, counts);
                    _rows.Add(new Target(text, () => list.NotifyRowTapped(g, i, cell), list));
                    screen.AppendLine($"  {_rows.Count}. {text}");
                }
            }
        }

        /// <summary>
        /// The controls of a list row also answer to their names after the row's number and a dot
        /// ("tap 2.Yes"), as a finger picks the Yes of the second row.
        /// </summary>
        private void NameRowControls(int row, (int Taps, int Fields, int Switches) before)
        {
            foreach (var (targets, start) in new[] { (_taps, before.Taps), (_fields, before.Fields), (_switches, before.Switches) })
            {
                for (var index = start; index < targets.Count; index++)
                {
                    var target = targets[index];
                    targets[index] = new Target(target.Names.Concat(target.Names.Select(n => $"{row}.{n}")).ToArray(), target.Action, target.Element);
                }
            }
        }

        private string CellText(Cell cell)
        {
            switch (cell)
            {
                case TextCell text:
                    return string.IsNullOrEmpty(text.Detail) ? text.Text : $"{text.Text} | {text.Detail}";
                case ViewCell view when view.View != null:
                    var row = new StringBuilder();
                    Walk(view.View, row);
                    return string.Join(" | ", row.ToString().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0));
                default:
                    return cell?.BindingContext?.ToString();
            }
        }

        private static string LabelText(Label label) => label.FormattedText?.ToString() ?? label.Text;

        private static string Disabled(VisualElement element) => element.IsEnabled ? string.Empty : " (disabled)";

        private static IEnumerable<string> Texts(Element element)
        {
            var own = element is Label label ? LabelText(label) : null;
            return (string.IsNullOrWhiteSpace(own) ? Enumerable.Empty<string>() : new[] { own.Trim() })
                .Concat(element.LogicalChildren.Where(c => !(c is VisualElement v) || v.IsVisible).SelectMany(Texts));
        }

        private static bool HasControls(Element element) =>
            element.LogicalChildren.Any(c => c is Button || c is ImageButton || c is InputView || c is ListView || c is Switch || HasControls(c));

        /// <summary>
        /// What a control answers to: its text, its x:Name, its AutomationId, and the label just before
        /// it in its layout.
        /// </summary>
        private string[] Names(Element element, params string[] own)
        {
            var before = element.Parent is Layout<View> layout ? layout.Children.TakeWhile(c => c != element).LastOrDefault() as Label : null;
            return own.Concat(new[] { before == null ? null : LabelText(before), _names.GetValueOrDefault(element), element.AutomationId })
                .Where(n => !string.IsNullOrWhiteSpace(n)).Select(n => n.Trim()).Distinct().DefaultIfEmpty(element.GetType().Name).ToArray();
        }

        /// <summary>The x:Name fields of the app's pages and controls.</summary>
        private void CollectNames(Element element)
        {
            if (element.GetType().Assembly == typeof(Element).Assembly)
            {
                return;
            }

            foreach (var field in element.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(f => typeof(Element).IsAssignableFrom(f.FieldType)))
            {
                if (field.GetValue(element) is Element named)
                {
                    _names[named] = field.Name;
                }
            }
        }

        private sealed class Target
        {
            public Target(string name, Action action, Element element = null)
                : this(new[] { name ?? string.Empty }, action, element)
            {
            }

            public Target(string[] names, Action action, Element element)
            {
                Names = names;
                Action = action;
                Element = element;
            }

            public string[] Names { get; }

            public Action Action { get; }

            public Element Element { get; }
        }

        private sealed class Dialog
        {
            public Dialog(string title, Action accept, string acceptText, Action cancel, string cancelText)
            {
                Title = title;
                if (accept != null)
                {
                    Buttons.Add(new Target(acceptText, accept));
                }

                Buttons.Add(new Target(cancelText ?? "Cancel", cancel));
            }

            public string Title { get; }

            public List<Target> Buttons { get; } = new List<Target>();
        }

        /// <summary>Sets IsFocused as Android's renderer does, so Focused/Unfocused and bindings to it run.</summary>
        private static void SetFocused(Element element, bool focused)
        {
            ((IElementController)element).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, focused);
        }
    }
}
