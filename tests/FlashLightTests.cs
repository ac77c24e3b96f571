/*
 * Each test drives the app through a fresh launch of its launcher activity and checks what the
 * user would see. xUnit builds a new FlashLightTests for every test, so the constructor runs
 * before each one. It puts back the camera settings that Camera keeps in static fields, then
 * relaunches. The helpers find buttons on the top activity by resource id. AssertLightOff checks
 * the state once the light is out again.
 */
using Android.App;
using Android.Hardware;
using Android.Widget;
using FlashLight;
using Xunit;

// The jobs, each through MainActivity as the stand-in phone starts it
public class FlashLightTests
{
	public FlashLightTests ()
	{
		// These static fields outlive a test, so they are reset here; otherwise a no-flash case of
		// the Theory would leave later tests with a phone that has no flash.
		Camera.FlashModes = new [] { "off", "on", "auto", "torch" };
		Camera.Present = true;
		Phone.Launch (typeof (MainActivity).Assembly);
	}

	static Button View (int id) => Phone.Top.FindViewById<Button> (id);

	static void Tap (int id) => View (id).Tap ();

	static void AssertLightOff ()
	{
		Assert.False (Camera.Lit);
		Assert.Equal ("ButtonFlash", View (Resource.Id.FlashButton).Background);
		Assert.True (View (Resource.Id.FlashSettings).Enabled);
		Assert.True (View (Resource.Id.ScreenSettings).Enabled);
	}

	[Fact]
	public void ChoosingALightSourceEnablesTheLightButton ()
	{
		Assert.False (View (Resource.Id.FlashButton).Enabled);
		Tap (Resource.Id.FlashSettings);
		Assert.Equal ("ButtonSettingsOn", View (Resource.Id.FlashSettings).Background);
		Assert.True (View (Resource.Id.FlashButton).Enabled);
		Tap (Resource.Id.FlashSettings);
		Assert.Equal ("ButtonSettings", View (Resource.Id.FlashSettings).Background);
		Assert.False (View (Resource.Id.FlashButton).Enabled);
	}

	[Fact]
	public void TheFlashButtonSwitchesTheTorchOnAndOff ()
	{
		Tap (Resource.Id.FlashSettings);
		Tap (Resource.Id.FlashButton);
		Assert.True (Camera.Lit);
		Assert.Equal ("ButtonFlashOn", View (Resource.Id.FlashButton).Background);
		Assert.False (View (Resource.Id.FlashSettings).Enabled);
		Assert.False (View (Resource.Id.ScreenSettings).Enabled);
		Tap (Resource.Id.FlashButton);
		AssertLightOff ();
		// Camera.Open throws while the camera is still open, so this passes only if the app
		// released it; releasing it again leaves it free for the next test.
		Camera.Open ().Release ();
	}

	[Theory]
	[InlineData ("off")]
	[InlineData ("no flash")]
	[InlineData ("no camera")]
	public void APhoneWithoutFlashShowsTheErrorDialog (string phone)
	{
		// "off" offers a flash with no torch mode, the other two cases offer no flash modes at
		// all, and "no camera" also makes Camera.Open return null.
		Camera.FlashModes = phone == "off" ? new [] { "off" } : null;
		Camera.Present = phone != "no camera";
		Tap (Resource.Id.FlashSettings);
		Tap (Resource.Id.FlashButton);
		Assert.Equal ("This phone has no camera flash.", Phone.Dialog.Message);
		Assert.Equal ("OK", Phone.Dialog.ButtonText);
		AssertLightOff ();
		Assert.True (View (Resource.Id.FlashButton).Enabled);
		// With "no camera" Open gives null, hence the null check; in the other cases this proves
		// the app released the camera.
		Camera.Open ()?.Release ();
		Phone.Dialog.Tap ();
		Assert.Null (Phone.Dialog);
	}

	[Fact]
	public void TheScreenLightGoesBackWithTheLightOff ()
	{
		Tap (Resource.Id.ScreenSettings);
		Tap (Resource.Id.FlashButton);
		Assert.IsType<ScreenLightActivity> (Phone.Top);
		Assert.Equal (1, Phone.Top.Window.Attributes.ScreenBrightness);
		Tap (Resource.Id.FlashButtonLightScreen);
		Assert.IsType<MainActivity> (Phone.Top);
		AssertLightOff ();
	}

	[Fact]
	public void TheBackKeyTurnsTheTorchOffAndClosesTheApp ()
	{
		Tap (Resource.Id.FlashSettings);
		Tap (Resource.Id.FlashButton);
		Phone.Top.OnBackPressed ();
		Assert.False (Camera.Lit);
		Assert.Empty (Phone.Activities);
	}
}
