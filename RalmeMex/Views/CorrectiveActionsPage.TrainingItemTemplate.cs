/*
 * Builds in code the row template for the trainings list on the corrective actions page. Each call
 * to LoadDataTemplate returns a new ViewCell: a shadowed Frame around a two-row grid with an
 * image, a name and a description, all bound to the row's item. FindResource and FindReference
 * resolve resource keys and named elements by searching the page in root. For resources, the
 * lookup then falls back to the application. Both helpers read root through parentValues, so root
 * should be assigned before LoadDataTemplate runs.
 */
using System.Linq;
using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using RalmeMex.Effects;
using RalmeMex.ViewModels;
using RalmeMex.Common.Localization;


namespace RalmeMex.Views
{
    public partial class CorrectiveActionsPage : ContentPage
    {
        private sealed partial class TrainingItemTemplate
        {
            internal CorrectiveActionsPage root;
            /// <summary>
            /// Rebuilt on every access, so it reflects root's current value; a null root is dropped
            /// by OfType in both helpers.
            /// </summary>
            private object[] parentValues => new object[] { root };

            internal object LoadDataTemplate()
            {
                var cell = new ViewCell();
                var frame = new Frame();

                // OnIdiom picks by device type; on a phone the frame gets 16 left and right, 1 top
                // and 2 bottom.
                frame.Margin = new OnIdiom<Thickness>
                {
                    Tablet = new Thickness(32, 1, 32, 2),
                    Phone = new Thickness(16, 1, 16, 2)
                };
                frame.SetValue(ShadowEffect.HasShadowProperty, true);
                // One resource drives both shadow offsets and the radius; each cast unboxes and
                // throws if the resource is not a boxed double.
                frame.SetValue(ShadowEffect.DistanceXProperty, (double)FindResource("ShadowGridValue"));
                frame.SetValue(ShadowEffect.DistanceYProperty, (double)FindResource("ShadowGridValue"));
                frame.SetValue(ShadowEffect.RadiusProperty, (double)FindResource("ShadowGridValue"));

                var grid = new Grid();
                grid.AutomationId = "CorrectiveActionsTrainingsDataTemplateGrid";

                var tapGesture = new TapGestureRecognizer();
                // Bound through the list view's BindingContext rather than the row's, because a
                // row's BindingContext is its training item, which is passed as the parameter
                // below.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.TrainingItemCommand", source: FindReference("lvTrainings")));
                tapGesture.AutomationId = "traningTapGestureId";
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                grid.GestureRecognizers.Add(tapGesture);

                grid.Padding = new OnIdiom<Thickness>
                {
                    Tablet = new Thickness(10),
                    Phone = new Thickness(5)
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var trainingImage = new Image();
                trainingImage.AutomationId = "CorrectiveActionsTrainingImage";
                trainingImage.SetBinding(Image.SourceProperty,
                    new Binding("TrainingTypeText", converter: (IValueConverter)FindResource("CITrainingsImageSourceConverter")));
                Grid.SetColumn(trainingImage, 0);
                // Spanning both rows in column 0 keeps the icon beside the name and description,
                // which stack in column 1.
                Grid.SetRowSpan(trainingImage, 2);
                trainingImage.VerticalOptions = LayoutOptions.Start;
                trainingImage.HeightRequest = 40d;
                trainingImage.WidthRequest = 40d;
                grid.Children.Add(trainingImage);

                var nameLabel = new Label();
                nameLabel.AutomationId = "CorrectiveActionsTrainingNameLabel";
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 1);
                nameLabel.SetBinding(Label.TextProperty, new Binding("TrainingName"));
                nameLabel.FontFamily = (string)FindResource("RobotoRegularFontFamily");
                nameLabel.FontSize = new OnIdiom<double>
                {
                    Tablet = (double)FindResource("Font_Medium_Tablet"),
                    Phone = (double)FindResource("Font_Medium_Phone")
                };
                nameLabel.TextColor = (Color)FindResource("SelctedColor");
                grid.Children.Add(nameLabel);

                var descriptionLabel = new Label();
                descriptionLabel.AutomationId = "CorrectiveActionsTrainingsDescription";
                Grid.SetRow(descriptionLabel, 1);
                Grid.SetColumn(descriptionLabel, 1);
                Grid.SetColumnSpan(descriptionLabel, 3);
                descriptionLabel.VerticalOptions = LayoutOptions.Start;
                descriptionLabel.FontFamily = (string)FindResource("RobotoRegularFontFamily");
                descriptionLabel.SetBinding(Label.TextProperty, new Binding("TrainingDescription"));
                descriptionLabel.TextColor = (Color)FindResource("GrayColor");
                descriptionLabel.FontSize = new OnIdiom<double>
                {
                    Tablet = (double)FindResource("Font_Small_Tablet"),
                    Phone = (double)FindResource("Font_Small_Phone")
                };
                // Set after the explicit font, color and options; in Xamarin.Forms, locally set
                // values override style setters.
                descriptionLabel.Style = (Style)FindResource("CriticalItemDescStyle");
                grid.Children.Add(descriptionLabel);

                frame.Content = grid;
                cell.View = frame;
                return cell;
            }

            private object FindResource(string key)
            {
                // The page's own dictionary wins over the application's, so the page can override
                // a shared key.
                foreach (var element in parentValues.OfType<VisualElement>())
                {
                    if (element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
                // Reached only when root is null or lacks the key; the dictionary indexer throws
                // if the application has no such key either.
                return Application.Current.Resources[key];
            }

            private object FindReference(string name)
            {
                foreach (var element in parentValues.OfType<BindableObject>())
                {
                    // Returns null when root has no name scope or the name is not registered; the
                    // method then returns null, leaving the tap binding's source unset.
                    var found = NameScope.GetNameScope(element)?.FindByName(name);
                    if (found != null)
                        return found;
                }
                return null;
            }
        }
    }
}
