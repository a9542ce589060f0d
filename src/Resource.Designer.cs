#pragma warning disable 1591

namespace androidclock {
	
	
	/// <summary>Resource designer class.</summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public class Attribute {
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
			
			public const int adSize = 2130771971;
			
			public const int adSizes = 2130771972;
			
			public const int adUnitId = 2130771973;
			
			public const int circleCrop = 2130771970;
			
			public const int imageAspectRatio = 2130771969;
			
			public const int imageAspectRatioAdjust = 2130771968;
		}
		
		public class Drawable {
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
			
			public const int clock_PNG6611 = 2130837504;
			
			public const int Icon = 2130837505;
		}
		
		public class Id {
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
			
			public const int adView = 2131165190;
			
			public const int adView1 = 2131165189;
			
			public const int adjust_height = 2131165184;
			
			public const int adjust_width = 2131165185;
			
			public const int button1 = 2131165199;
			
			public const int checkBox1 = 2131165193;
			
			public const int checkBox2 = 2131165192;
			
			public const int checkBox3 = 2131165194;
			
			public const int checkBox4 = 2131165195;
			
			public const int linearLayout1 = 2131165187;
			
			public const int linearLayout2 = 2131165191;
			
			public const int none = 2131165186;
			
			public const int seekBar1 = 2131165196;
			
			public const int seekBar2 = 2131165197;
			
			public const int seekBar3 = 2131165198;
			
			public const int textClock1 = 2131165188;
		}
		
		public class Integer {
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
			
			public const int google_play_services_version = 2131034112;
		}
		
		public class Layout {
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
			
			public const int Main = 2130903040;
			
			public const int settings = 2130903041;
		}
		
		public class String {
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
			
			public const int ApplicationName = 2130968586;
			
			public const int Hello = 2130968585;
			
			public const int accept = 2130968581;
			
			public const int auth_google_play_services_client_facebook_display_name = 2130968577;
			
			public const int auth_google_play_services_client_google_display_name = 2130968576;
			
			public const int banner_ad_unit_id = 2130968587;
			
			public const int banner_ad_unit_id2 = 2130968588;
			
			public const int banner_ad_unit_id3 = 2130968589;
			
			public const int banner_ad_unit_id4 = 2130968590;
			
			public const int common_google_play_services_unknown_issue = 2130968578;
			
			public const int create_calendar_message = 2130968584;
			
			public const int create_calendar_title = 2130968583;
			
			public const int decline = 2130968582;
			
			public const int store_picture_message = 2130968580;
			
			public const int store_picture_title = 2130968579;
		}
		
		public class Style {
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
			
			public const int Theme_IAPTheme = 2131099648;
		}
		
		public class Styleable {
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
			
			public static int[] AdsAttrs = new int[] {
					2130771971,
					2130771972,
					2130771973};
			
			public const int AdsAttrs_adSize = 0;
			
			public const int AdsAttrs_adSizes = 1;
			
			public const int AdsAttrs_adUnitId = 2;
			
			public static int[] LoadingImageView = new int[] {
					2130771968,
					2130771969,
					2130771970};
			
			public const int LoadingImageView_circleCrop = 2;
			
			public const int LoadingImageView_imageAspectRatio = 1;
			
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
		}
	}
}
#pragma warning restore 1591
