// The phone's part: starts FlashLight, then takes the user's actions from standard input and prints the screen after each.
// Arguments set the back camera's flash modes, or "none" for a camera without flash.
using System;
using Android.App;
using Android.Hardware;
using Android.Views;
using Android.Widget;
using FlashLight;

// "none" stands for a camera without flash; any other arguments replace the whole list of flash
// modes offered.
if (args.Length > 0)
	Camera.FlashModes = args [0] == "none" ? null : args;
Phone.Launch (typeof (MainActivity).Assembly);
Show ();
// The loop stops once the last activity has finished or the input ends; the screen is printed
// after every line, even one that matches no action.
for (string line; Phone.Top != null && (line = Console.ReadLine ()) != null; Show ()) {
	if (line == "back")
		Phone.Top.OnBackPressed ();
	else if (line == "tap dialog")
		Phone.Dialog?.Tap ();
	else if (line.StartsWith ("tap "))
		Phone.Top.FindViewById<View> (Phone.Top.Resources.GetIdentifier (line [4..], "id", null))?.Tap ();
}

static void Show ()
{
	Console.WriteLine ($"camera LED {(Camera.Lit ? "lit" : "out")}; " + (Phone.Top == null ? "the app has closed" : $"{Phone.Top.GetType ().Name}, brightness {Phone.Top.Window.Attributes.ScreenBrightness}"));
	foreach (var id in typeof (Resource.Id).GetFields ())
		if (Phone.Top?.FindViewById<View> ((int) id.GetRawConstantValue ()) is View view)
			Console.WriteLine ($"  {id.Name} \"{(view as Button)?.Text}\" {(view.Enabled ? "enabled" : "disabled")}, background {view.Background ?? "none"}");
	if (Phone.Dialog != null)
		Console.WriteLine ($"  dialog \"{Phone.Dialog.Message}\" [{Phone.Dialog.ButtonText}]");
}
