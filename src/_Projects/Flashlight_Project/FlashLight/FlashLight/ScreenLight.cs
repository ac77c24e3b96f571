/*
 * Full-screen light opened by MainActivity. It raises the window brightness to maximum and
 * finishes when its button is clicked, which returns to MainActivity's OnActivityResult.
 */
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Content.PM;

namespace FlashLight
{
	[Activity (Label = "ScreenLightActivity", Icon = "@drawable/icon", Name = "com.ixvinor.FlashLight.ScreenLightActivity", ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
	public class ScreenLightActivity : Activity
	{
		Button flashButtonLightScreen;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			SetContentView (Resource.Layout.ScreenLight);

			flashButtonLightScreen = FindViewById<Button> (Resource.Id.FlashButtonLightScreen);
			flashButtonLightScreen.Click += delegate { 
				OnFlashButtonTouched ();
			};

			// Window brightness runs from 0 to 1, so 1 requests the brightest level.
			Window.Attributes.ScreenBrightness = 1;
		}

		void OnFlashButtonTouched ()
		{
			this.Finish ();
		}
	}
}
