/*
 * Implements the framework's settings interface on top of Unity PlayerPrefs, storing booleans as
 * integers. Every setter and DeleteKey calls Save, so each change is written out immediately
 * instead of waiting for shutdown.
 */
using DalviVan.GameFramework;
using UnityEngine;

namespace Phoenix
{
    internal class PhoenixGameSettings : IGameSettings
    {
        #region IGameSettings

            public bool GetBool(string key, bool defaultValue)
            {
                // A missing key yields defaultValue as 1 or 0, and any stored nonzero integer
                // reads as true, so values written by SetInt can also be read here.
                return (PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0) ? true : false;
            }

            public float GetFloat(string key, float defaultValue)
            {
                return PlayerPrefs.GetFloat(key, defaultValue);
            }

            public int GetInt(string key, int defaultValue)
            {
                return PlayerPrefs.GetInt(key, defaultValue);
            }

            public string GetString(string key, string defaultValue)
            {
                return PlayerPrefs.GetString(key, defaultValue);
            }

            public void SetBool(string key, bool value)
            {
                // Booleans share the key space with integers, so GetInt on this key returns 1 or
                // 0.
                PlayerPrefs.SetInt(key, value ? 1 : 0);
                PlayerPrefs.Save();
            }

            public void SetFloat(string key, float value)
            {
                PlayerPrefs.SetFloat(key, value);
                PlayerPrefs.Save();
            }

            public void SetInt(string key, int value)
            {
                PlayerPrefs.SetInt(key, value);
                PlayerPrefs.Save();
            }

            public void SetString(string key, string value)
            {
                PlayerPrefs.SetString(key, value);
                PlayerPrefs.Save();
            }

            public bool HasKey(string key)
            {
                return PlayerPrefs.HasKey(key);
            }

            public void DeleteKey(string key)
            {
                // Saved immediately like the setters, so reads after a restart fall back to their
                // defaults.
                PlayerPrefs.DeleteKey(key);
                PlayerPrefs.Save();
            }

        #endregion
    }
}
