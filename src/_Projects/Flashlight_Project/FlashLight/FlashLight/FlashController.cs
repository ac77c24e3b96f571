/*
 * Drives the camera flash as a torch through the legacy Camera API. IsFlashAvailable opens and
 * releases its own camera, while SwitchFlashOn keeps the opened camera in a field until
 * SwitchFlashOff releases it, so the two switch calls must be paired.
 */
using System;
using System.Collections.Generic;

using Android.Hardware;
using Android.Content.PM;

namespace FlashLight
{
	class FlashController
	{
		private PackageManager packageManager;
		private Camera camera;

		public FlashController (PackageManager packageManager)
		{
			this.packageManager = packageManager;
		}

		public bool IsFlashAvailable ()
		{
			Camera camera = null;
			// Camera.Open can throw when there is no camera or it is held elsewhere; both that
			// case and a null result report no flash.
			try {
				camera = Camera.Open ();
			} catch (Exception) {
			}

			if (camera == null) {
				return false;
			}

			Camera.Parameters parameters = camera.GetParameters ();
			if (parameters.FlashMode == null) {
				camera.Release ();
				return false;
			}

			IList<String> supportedFlashModes = parameters.SupportedFlashModes;
			// A list holding only the off mode means the flash can't be lit.
			if (supportedFlashModes == null || (supportedFlashModes.Count == 1 && supportedFlashModes [0].Equals (Camera.Parameters.FlashModeOff))) {
				camera.Release ();
				return false;
			}

			camera.Release ();
			return true;
		}

		public bool IsFlashOn ()
		{
			if (camera != null && camera.GetParameters ().FlashMode == Camera.Parameters.FlashModeOn) {
				return true;
			}
			return false;
		}

		public void SwitchFlashOn ()
		{
			camera = Camera.Open ();

			if (camera != null) {
				Camera.Parameters parameters = camera.GetParameters ();
				parameters.FlashMode = Camera.Parameters.FlashModeTorch;
				camera.SetParameters (parameters);
			}
		}

		public void SwitchFlashOff ()
		{
			if (camera != null) {
				Camera.Parameters parameters = camera.GetParameters ();
				parameters.FlashMode = Camera.Parameters.FlashModeOff;
				camera.SetParameters (parameters);
				camera.Release ();
			}
			// Clearing the field makes IsFlashOn report false and makes a second call a no-op.
			camera = null;
		}
	}
}
