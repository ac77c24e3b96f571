#pragma warning disable 1591

namespace FlashLight
{
	// Identifier for various resources.
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource
	{
		static Resource ()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
		}

		public static void UpdateIdValues ()
		{
		}
		
		public class Attribute
		{
			
			static Attribute ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Attribute ()
			{
			}
		}
		
		public class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int ButtonFlash = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int ButtonFlashOn = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int ButtonSettings = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ButtonSettingsOn = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int Icon = 2130837508;
			
			static Drawable ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Drawable ()
			{
			}
		}
		
		public class Id
		{
			
			// aapt resource value: 0x7f050003
			public const int FlashButton = 2131034115;
			
			// aapt resource value: 0x7f050006
			public const int FlashButtonLightScreen = 2131034118;
			
			// aapt resource value: 0x7f050004
			public const int FlashSettings = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int ScreenSettings = 2131034117;
			
			// aapt resource value: 0x7f050000
			public const int gridLayout1 = 2131034112;
			
			// aapt resource value: 0x7f050002
			public const int linearLayout1 = 2131034114;
			
			// aapt resource value: 0x7f050001
			public const int textView1 = 2131034113;
			
			static Id ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Id ()
			{
			}
		}
		
		public class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int Main = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int ScreenLight = 2130903041;
			
			static Layout ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Layout ()
			{
			}
		}
		
		public class String
		{
			
			// aapt resource value: 0x7f040000
			public const int ApplicationName = 2130968576;
			
			// aapt resource value: 0x7f040005
			public const int CameraFlashError = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int CameraFlashErrorButton = 2130968582;
			
			// aapt resource value: 0x7f040001
			public const int FlashButtonOn = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int OnScreenFlashButtonOn = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int UseCameraFlash = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int UseScreen = 2130968580;
			
			static String ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private String ()
			{
			}
		}
	}
}
#pragma warning restore 1591
