// Part of the Xamarin.Forms.Platform.Android stand-in: the system resources Application asks for, the
// Device.Styles label styles at Android's named sizes.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// In this stub each style sets only the font size, taken from Device.GetNamedSize, while the
    /// Forms Android provider builds these styles from the Android theme's text appearances.
    /// </summary>
    internal class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(NamedSize.Title),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(NamedSize.Subtitle),
                [Device.Styles.BodyStyleKey] = LabelStyle(NamedSize.Body),
                [Device.Styles.CaptionStyleKey] = LabelStyle(NamedSize.Caption),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(NamedSize.Medium),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(NamedSize.Small),
            };
        }

        private static Style LabelStyle(NamedSize size)
        {
            return new Style(typeof(Label))
            {
                Setters = { new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) } },
            };
        }
    }
}
