/*
 * Builds in code the list cell for one training item on the corrective action page: a ViewCell
 * holding a shadowed Frame around a grid with an image, a name label and a description label.
 * Styling values come from FindResource, which looks in the root page's resources and then in the
 * application's. The tap command comes from FindReference, which searches the root page's name
 * scope. Both helpers read the root field, so it has to be set before LoadDataTemplate is called.
 */
#pragma warning disable RCS1021
using System.Collections.Generic;
using RalmeMex.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace RalmeMex.Views
{
    public partial class DynamicCorrectiveActionPage : ContentPage
    {
        private sealed partial class TrainingItemTemplate
        {
            internal DynamicCorrectiveActionPage root;
            /// <summary>
            /// A new one-element array is built on each access, so every lookup walks only the root
            /// page; a null root is skipped by the type checks below.
            /// </summary>
            private object[] parentValues => new object[] { root };

            internal object LoadDataTemplate()
            {
                var viewCell = new ViewCell();
                var frame = new Frame();
                var trainingItemGrid = new Grid();

                // Each cell gets its own name scope, so the grid name registered below belongs to
                // this cell and not to the page.
                var nameScope = new NameScope();
                NameScope.SetNameScope(viewCell, nameScope);
                ((INameScope)nameScope).RegisterName("trainingItemGrid", trainingItemGrid);
                // StyleId falls back to the registered name only when nothing else has set it.
                if (trainingItemGrid.StyleId == null)
                    trainingItemGrid.StyleId = "trainingItemGrid";

                // OnIdiom picks the margin per device: a tablet gets 32 left and right, a phone
                // 16, and both get 1 on top and 2 below.
                frame.Margin = new OnIdiom<Thickness>
                {
                    Tablet = new Thickness(32, 1, 32, 2),
                    Phone = new Thickness(16, 1, 16, 2)
                };
                frame.SetValue(ShadowEffect.HasShadowProperty, true);
                // The same resource feeds DistanceX, DistanceY and Radius; a value that is not a
                // double makes the cast throw, and a missing key throws KeyNotFoundException.
                frame.SetValue(ShadowEffect.DistanceXProperty, (double)FindResource("ShadowGridValue"));
                frame.SetValue(ShadowEffect.DistanceYProperty, (double)FindResource("ShadowGridValue"));
                frame.SetValue(ShadowEffect.RadiusProperty, (double)FindResource("ShadowGridValue"));

                trainingItemGrid.AutomationId = "DynamicCorrectiveActionTrainingGrid";

                var tapGestureRecognizer = new TapGestureRecognizer();
                // The source is the element named lvTrainings in the root page's scope, so the
                // path reads that list's BindingContext; the parameter binding "." passes this
                // cell's own item. If the name is not registered, building the cell throws.
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.TrainingItemCommand", source: FindReference("lvTrainings")));
                tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                tapGestureRecognizer.AutomationId = "traningTapGestureId";
                trainingItemGrid.GestureRecognizers.Add(tapGestureRecognizer);

                trainingItemGrid.Padding = new OnIdiom<Thickness>
                {
                    Tablet = new Thickness(10),
                    Phone = new Thickness(5)
                };
                // The rows and columns all size to their content; the image spans both rows of
                // column 0, and the labels take rows 0 and 1 of column 1.
                trainingItemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                trainingItemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                trainingItemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                trainingItemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                var trainingImage = new Image { AutomationId = "CiTrainingImage" };
                // The image is not bound to a source directly; the converter resource turns
                // TrainingTypeText into the image source.
                trainingImage.SetBinding(Image.SourceProperty, new Binding("TrainingTypeText", converter: (IValueConverter)FindResource("CITrainingsImageSourceConverter")));
                Grid.SetColumn(trainingImage, 0);
                Grid.SetRowSpan(trainingImage, 2);
                trainingImage.VerticalOptions = LayoutOptions.Start;
                trainingImage.HeightRequest = 40d;
                trainingImage.WidthRequest = 40d;
                trainingItemGrid.Children.Add(trainingImage);

                var trainingNameLabel = new Label { AutomationId = "TrainingNameLabel" };
                Grid.SetRow(trainingNameLabel, 0);
                Grid.SetColumn(trainingNameLabel, 1);
                trainingNameLabel.SetBinding(Label.TextProperty, new Binding("TrainingName"));
                trainingNameLabel.FontFamily = (string)FindResource("RobotoRegularFontFamily");
                trainingNameLabel.FontSize = new OnIdiom<double>
                {
                    Tablet = (double)FindResource("Font_Medium_Tablet"),
                    Phone = (double)FindResource("Font_Medium_Phone")
                };
                trainingNameLabel.TextColor = (Color)FindResource("SelctedColor");
                trainingItemGrid.Children.Add(trainingNameLabel);

                var trainingDescriptionLabel = new Label { AutomationId = "TrainingDescriptionLabel" };
                Grid.SetRow(trainingDescriptionLabel, 1);
                Grid.SetColumn(trainingDescriptionLabel, 1);
                Grid.SetColumnSpan(trainingDescriptionLabel, 3);
                trainingDescriptionLabel.VerticalOptions = LayoutOptions.Start;
                trainingDescriptionLabel.TextColor = (Color)FindResource("GrayColor");
                trainingDescriptionLabel.FontSize = new OnIdiom<double>
                {
                    Tablet = (double)FindResource("Font_Small_Tablet"),
                    Phone = (double)FindResource("Font_Small_Phone")
                };
                trainingDescriptionLabel.SetBinding(Label.TextProperty, new Binding("TrainingDescription"));
                // The style is applied after the explicit color and size; in Xamarin.Forms, values
                // set directly take precedence over style setters.
                trainingDescriptionLabel.Style = (Style)FindResource("CriticalItemDescStyle");
                trainingItemGrid.Children.Add(trainingDescriptionLabel);

                // The frame wraps the grid, the cell wraps the frame, and the cell is returned as
                // object.
                frame.Content = trainingItemGrid;
                viewCell.View = frame;
                return viewCell;
            }

            /// <summary>
            /// Returns the first match from a parent's Resources, then from
            /// Application.Current.Resources, and throws KeyNotFoundException naming the key if
            /// neither has it.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out var applicationValue))
                    return applicationValue;
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            /// <summary>
            /// Returns the first non-null match from a parent's name scope; with no match, or no
            /// scope on the root, it throws KeyNotFoundException naming the element.
            /// </summary>
            private object FindReference(string name)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is BindableObject bindable && NameScope.GetNameScope(bindable) is INameScope scope)
                    {
                        var found = scope.FindByName(name);
                        if (found != null)
                            return found;
                    }
                }
                throw new KeyNotFoundException($"Can not find the object referenced by {name}");
            }
        }
    }
}
#pragma warning restore RCS1021
