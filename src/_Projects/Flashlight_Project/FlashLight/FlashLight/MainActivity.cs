/*
 * Main screen with a light button and two toggles, one for the camera flash and one for the screen
 * light. Each toggle flips its own flag and background, and the light button is enabled only while
 * at least one toggle is on. Turning the light on locks both toggles. It then switches the flash
 * through FlashController and/or opens ScreenLightActivity. Every way back, whether finishing the
 * screen activity, pressing back or a flash error, goes through OnLightDisable, which undoes this.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.Views;

using Android.Content.PM;

namespace FlashLight
{
	[Activity (Label = "FlashLight", Icon = "@drawable/icon", Name = "com.ixvinor.FlashLight.MainActivity", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.ScreenSize)]
	public class MainActivity : Activity
	{
		private FlashController flashController;

		private Button lightButton;
		private Button flashButton;
		private Button screenButton;

		private Boolean isLightOn;
		private Boolean isFlashEnabled;
		private Boolean isScreenEnabled;

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			flashController = new FlashController (PackageManager);

			isLightOn = false;
			isFlashEnabled = false;
			isScreenEnabled = false;

			SetContentView (Resource.Layout.Main);

			lightButton = FindViewById<Button> (Resource.Id.FlashButton);
			lightButton.Click += delegate { 
				OnLightButtonClicked ();
			};
			lightButton.Enabled = false;

			flashButton = FindViewById<Button> (Resource.Id.FlashSettings);
			flashButton.Click += delegate { 
				OnFlashButtonClicked ();
				// Runs after the toggle so the light button follows the updated flag.
				LightButtonListener ();
			};
			
			screenButton = FindViewById<Button> (Resource.Id.ScreenSettings);
			screenButton.Click += delegate { 
				OnScreenButtonClicked ();
				LightButtonListener ();
			};
		}

		private void OnScreenButtonClicked ()
		{
			if (!isScreenEnabled) {
				OnScreenEnable ();
			} else {
				OnScreenDisable ();
			}
		}

		private void OnScreenEnable ()
		{
			screenButton.SetBackgroundResource (Resource.Drawable.ButtonSettingsOn);
			isScreenEnabled = true;
		}

		private void OnScreenDisable ()
		{
			screenButton.SetBackgroundResource (Resource.Drawable.ButtonSettings);
			isScreenEnabled = false;
		}

		private void OnFlashButtonClicked ()
		{
			if (!isFlashEnabled) {
				OnFlashEnable ();
			} else {
				OnFlashDisable ();
			}
		}

		private void OnFlashEnable ()
		{
			flashButton.SetBackgroundResource (Resource.Drawable.ButtonSettingsOn);
			isFlashEnabled = true;
		}

		private void OnFlashDisable ()
		{
			flashButton.SetBackgroundResource (Resource.Drawable.ButtonSettings);
			isFlashEnabled = false;
		}

		private void LightButtonListener ()
		{
			if (isFlashEnabled || isScreenEnabled) {
				lightButton.Enabled = true;
			} else {
				lightButton.Enabled = false;
			}
		}

		private void OnLightButtonClicked ()
		{
			if (!isLightOn) {
				OnLightEnable ();
			} else {
				OnLightDisable ();
			}
		}

		private void OnLightEnable ()
		{
			lightButton.SetBackgroundResource (Resource.Drawable.ButtonFlashOn);
			isLightOn = true;
			// Toggles are frozen while lit, so OnLightDisable switches off exactly the outputs
			// that were turned on.
			flashButton.Enabled = false;
			screenButton.Enabled = false;

			// The flash is started before the screen activity opens, so with both toggles set both
			// outputs are lit together.
			if (isFlashEnabled) {
				if (flashController.IsFlashAvailable ()) {
					flashController.SwitchFlashOn ();
				} else {
					AlertDialog cameraFlashNotAvailableDialog = new AlertDialog.Builder (this).Create ();
					cameraFlashNotAvailableDialog.SetMessage (Resources.GetString (Resource.String.CameraFlashError));
					cameraFlashNotAvailableDialog.SetButton (Resources.GetString (Resource.String.CameraFlashErrorButton), (index, e) => OnLightDisable ());
					cameraFlashNotAvailableDialog.Show ();
					// The light is reset at once, not only when the dialog button is pressed. The
					// button's later call finds no open camera, so SwitchFlashOff just clears the
					// field again.
					OnLightDisable ();
					return;
				}
			}
			if (isScreenEnabled) {
				Intent screenLight = new Intent (this, typeof(ScreenLightActivity));
				// OnActivityResult checks neither this request code nor the result, so any return
				// from the screen light turns everything off.
				StartActivityForResult (screenLight, 0);
			}
		}

		private void OnLightDisable ()
		{
			// The flag can't change while lit, so it still tells whether the flash was switched
			// on.
			if (isFlashEnabled) {
				flashController.SwitchFlashOff ();
			}
			
			lightButton.SetBackgroundResource (Resource.Drawable.ButtonFlash);
			isLightOn = false;
			flashButton.Enabled = true;
			screenButton.Enabled = true;
		}

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			OnLightDisable ();
		}

		public override void OnBackPressed ()
		{
			// Turns the flash off and releases the camera before the activity finishes.
			OnLightDisable ();
			this.Finish ();
		}
	}
}
