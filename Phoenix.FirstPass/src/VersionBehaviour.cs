/*
 * On Awake, writes the four constants below into GameSettings, each under its matching
 * SettingsKey.
 */
using Phoenix;
using UnityEngine;
using static DalviVan.GameFramework.GameBase;

public class VersionBehaviour : MonoBehaviour
{
	/// <summary>
	/// These are const, so other assemblies that use them must be rebuilt after a change.
	/// </summary>
	public const int BUILD = 1191;
	public const string PLATFORM = "Android";
	public const string MULTIAPK = "ASTC";
	public const string VERSION = "1.8.3";

	void Awake()
	{
		GameSettings.SetInt(SettingsKey.BUILD, BUILD);
		GameSettings.SetString(SettingsKey.PLATFORM, PLATFORM);
		GameSettings.SetString(SettingsKey.MULTIAPK, MULTIAPK);
		GameSettings.SetString(SettingsKey.VERSION, VERSION);
    }
}
