/*
 * Declares the per-platform contract for showing a native alert with button callbacks.
 */
using System;

namespace DalviVan.MultiplatformSDK
{
	public static class NativeAlert
	{
		internal interface IPlatformNativeAlert
		{
			bool ShowAlert(string title, string message, string[] buttonTitles, Action<int> buttonPressedAction);
			bool CanShowAlert();
		}
	}
}
