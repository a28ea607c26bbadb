#pragma warning disable 1591

namespace RalmeMex.Droid
{
	public partial class Resource
	{
		public partial class Layout
		{
			
			// aapt resource value: 0x7F030000
			public const int Toolbar = 2130903040;
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7F060000
			public const int MainTheme = 2131099648;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}

		public class Xml
		{
			
			// aapt resource value: 0x7F070000
			public const int image_share_filepaths = 2131165184;
			
			// aapt resource value: 0x7F070001
			public const int standalone_badge = 2131165185;
			
			// aapt resource value: 0x7F070002
			public const int standalone_badge_gravity_bottom_end = 2131165186;
			
			// aapt resource value: 0x7F070003
			public const int standalone_badge_gravity_bottom_start = 2131165187;
			
			// aapt resource value: 0x7F070004
			public const int standalone_badge_gravity_top_start = 2131165188;
			
			// aapt resource value: 0x7F070005
			public const int standalone_badge_offset = 2131165189;
			
			// aapt resource value: 0x7F070006
			public const int xamarin_essentials_fileprovider_file_paths = 2131165190;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Xml()
			{
			}
		}
	}
}
#pragma warning restore 1591
