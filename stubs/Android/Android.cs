// Stand-in for Android and the phone (screen, keys, back camera) on plain .NET: the members FlashLight uses,
// and what the phone's part needs to drive it. It reads the app's resource files copied beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public class ActivityAttribute : Attribute
	{
		public string Label, Icon, Name;
		public bool MainLauncher;
		public ScreenOrientation ScreenOrientation;
		public ConfigChanges ConfigurationChanges;
	}

	public enum Result { Canceled = 0 }

	// The phone: the started activities, top last, and the dialog it shows
	public static class Phone
	{
		public static List<Activity> Activities { get; } = new ();
		public static AlertDialog Dialog { get; internal set; }
		public static Activity Top => Activities.LastOrDefault ();
		internal static readonly XNamespace Schema = "http://schemas.android.com/apk/res/android";

		// Starts the app anew with the activity whose [Activity] has MainLauncher = true
		public static void Launch (Assembly app)
		{
			Activities.Clear ();
			Dialog = null;
			Activity.Start (app.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true), null, 0);
		}

		internal static string AppFile (string path) => Path.Combine (AppContext.BaseDirectory, path);
	}

	public class Activity : Context
	{
		readonly List<View> views = new ();
		Activity caller;
		int requestCode;

		public Window Window { get; } = new ();

		internal static void Start (Type type, Activity caller, int requestCode)
		{
			var activity = (Activity) Activator.CreateInstance (type);
			(activity.caller, activity.requestCode) = (caller, requestCode);
			Phone.Activities.Add (activity);
			activity.OnCreate (null);
		}

		protected virtual void OnCreate (Bundle savedInstanceState) { }

		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) { }

		public virtual void OnBackPressed () => Finish ();

		public void StartActivityForResult (Intent intent, int requestCode) => Start (intent.Class, this, requestCode);

		public void Finish ()
		{
			// OnActivityResult runs on the caller at once, inside Finish; Android delivers it
			// later, when the caller resumes.
			if (Phone.Activities.Remove (this))
				caller?.OnActivityResult (requestCode, Result.Canceled, null);
		}

		// Inflates Resources/layout/<name>.axml: a view for each element with android:id
		public void SetContentView (int layoutResID)
		{
			var layout = XDocument.Load (Phone.AppFile ($"Resources/layout/{Resources.GetResourceEntryName (layoutResID)}.axml"));
			// Only elements with android:id become views, each a bare View or Button with no
			// hierarchy; Android inflates every element of the layout.
			foreach (var element in layout.Descendants ().Where (e => e.Attribute (Phone.Schema + "id") != null)) {
				var view = element.Name == "Button" ? new Button (this) : new View (this);
				view.Id = Resources.GetIdentifier (element.Attribute (Phone.Schema + "id").Value.Split ('/') [1], "id", null);
				if (element.Attribute (Phone.Schema + "background") is XAttribute background)
					view.SetBackgroundResource (Resources.GetIdentifier (background.Value.Split ('/') [1], "drawable", null));
				if (view is Button button && element.Attribute (Phone.Schema + "text") is XAttribute text)
					button.Text = text.Value.StartsWith ("@string/") ? Resources.GetString (text.Value [8..]) : text.Value;
				views.Add (view);
			}
		}

		public T FindViewById<T> (int id) where T : View => views.FirstOrDefault (v => v.Id == id) as T;
	}

	public class AlertDialog
	{
		EventHandler<DialogClickEventArgs> handler;

		public string Message { get; private set; }
		public string ButtonText { get; private set; }

		public void SetMessage (string message) => Message = message;

		public void SetButton (string text, EventHandler<DialogClickEventArgs> handler)
		{
			ButtonText = text;
			this.handler = handler;
		}

		public void Show () => Phone.Dialog = this;

		// The user taps the dialog's button: the dialog closes and its handler runs
		public void Tap ()
		{
			Phone.Dialog = null;
			handler?.Invoke (this, new DialogClickEventArgs ());
		}

		public class Builder
		{
			public Builder (Context context) { }

			public AlertDialog Create () => new AlertDialog ();
		}
	}
}

namespace Android.Content
{
	public class Context
	{
		Resources resources;

		public Resources Resources => resources ??= new Resources (GetType ().Assembly.GetTypes ().First (t => t.Name == "Resource"));
		public PackageManager PackageManager { get; } = new ();
	}

	public class Intent
	{
		internal readonly Type Class;

		public Intent (Context packageContext, Type type) => Class = type;
	}

	public class DialogClickEventArgs : EventArgs { }
}

namespace Android.Content.PM
{
	public class PackageManager { }

	public enum ScreenOrientation { Portrait = 1 }

	[Flags]
	public enum ConfigChanges { KeyboardHidden = 0x20, Orientation = 0x80, ScreenSize = 0x400 }
}

namespace Android.Content.Res
{
	// The app's resources: ids and names from its Resource class (as aapt wrote it), strings from Resources/values/Strings.xml
	public class Resources
	{
		readonly Type designer;
		XElement strings;

		internal Resources (Type designer) => this.designer = designer;

		public int GetIdentifier (string name, string defType, string defPackage) =>
			(int?) designer.GetNestedType (defType, BindingFlags.Public | BindingFlags.IgnoreCase)?.GetField (name)?.GetRawConstantValue () ?? 0;

		public string GetResourceEntryName (int resid) =>
			designer.GetNestedTypes ().SelectMany (t => t.GetFields ()).First (f => (int) f.GetRawConstantValue () == resid).Name;

		public string GetString (int id) => GetString (GetResourceEntryName (id));

		/// <summary>
		/// A missing name throws InvalidOperationException from First, where Android throws
		/// Resources.NotFoundException.
		/// </summary>
		internal string GetString (string name) =>
			(strings ??= XDocument.Load (Phone.AppFile ("Resources/values/Strings.xml")).Root).Elements ().First (s => (string) s.Attribute ("name") == name).Value;
	}
}

namespace Android.Hardware
{
	// The phone's back camera. Settings: the flash modes it offers (null: no flash), or no back camera (Present false)
	public class Camera
	{
		public static IList<string> FlashModes = new [] { "off", "on", "auto", "torch" };
		public static bool Present = true;
		// The LED
		public static bool Lit { get; private set; }
		static Camera opened;
		string flashMode;

		public static Camera Open ()
		{
			if (!Present)
				return null;
			// A camera already open throws InvalidOperationException here, and a missing CAMERA
			// permission throws UnauthorizedAccessException; on Android both come as
			// RuntimeException.
			if (opened != null)
				throw new InvalidOperationException ("Camera in use");
			var manifest = XDocument.Load (Phone.AppFile ("Properties/AndroidManifest.xml"));
			if (!manifest.Root.Elements ("uses-permission").Any (p => (string) p.Attribute (Phone.Schema + "name") == "android.permission.CAMERA"))
				throw new UnauthorizedAccessException ("No camera permission");
			return opened = new Camera { flashMode = FlashModes == null ? null : Parameters.FlashModeOff };
		}

		public Parameters GetParameters () => new Parameters { FlashMode = flashMode, SupportedFlashModes = FlashModes };

		public void SetParameters (Parameters parameters)
		{
			// Any flash mode is taken as given; Android's setParameters throws RuntimeException
			// for a mode the camera does not support.
			flashMode = parameters.FlashMode;
			Lit = flashMode == Parameters.FlashModeTorch;
		}

		public void Release ()
		{
			opened = null;
			Lit = false;
		}

		public class Parameters
		{
			public const string FlashModeOff = "off", FlashModeOn = "on", FlashModeTorch = "torch";

			public string FlashMode { get; set; }
			public IList<string> SupportedFlashModes { get; internal set; }
		}
	}
}

// Imported, nothing used: a type makes the namespace exist
namespace Android.Graphics
{
	static class Unused { }
}

namespace Android.OS
{
	public class Bundle { }
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		// Updates library resource ids: the app has none
		public static void UpdateIdValues () { }
	}
}

namespace Android.Views
{
	public class View
	{
		public View (Context context) => Context = context;

		public Context Context { get; }
		public int Id { get; set; }
		public bool Enabled { get; set; } = true;
		// The drawable's name
		public string Background { get; private set; }
		public event EventHandler Click;

		public void SetBackgroundResource (int resid)
		{
			var name = Context.Resources.GetResourceEntryName (resid);
			if (!File.Exists (Phone.AppFile ($"Resources/drawable/{name}.png")))
				throw new FileNotFoundException ("No drawable " + name);
			Background = name;
		}

		// A user's tap: a disabled view can't be tapped
		public void Tap ()
		{
			if (Enabled)
				Click?.Invoke (this, EventArgs.Empty);
		}
	}

	public class Window
	{
		public WindowManagerLayoutParams Attributes { get; } = new ();
	}

	public class WindowManagerLayoutParams
	{
		// -1: no override
		public float ScreenBrightness { get; set; } = -1;
	}
}

namespace Android.Widget
{
	public class Button : View
	{
		public Button (Context context) : base (context) { }

		public string Text { get; set; }
	}
}
