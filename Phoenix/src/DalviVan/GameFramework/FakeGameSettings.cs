/*
 * A settings store that keeps nothing. Every getter returns the caller's default, the setters and
 * DeleteKey do nothing, and HasKey is always false, so a value that was set is never read back.
 */
namespace DalviVan.GameFramework
{
    public class FakeGameSettings : IGameSettings
    {
        public bool GetBool(string key, bool defaultValue)
        {
            return defaultValue;
        }

        public float GetFloat(string key, float defaultValue)
        {
            return defaultValue;
        }

        public int GetInt(string key, int defaultValue)
        {
            return defaultValue;
        }

        public string GetString(string key, string defaultValue)
        {
            return defaultValue;
        }

        public void SetBool(string key, bool value)
        {
        }

        public void SetFloat(string key, float value)
        {
        }

        public void SetInt(string key, int value)
        {
        }

        public void SetString(string key, string value)
        {
        }

        public bool HasKey(string key)
        {
            // Reporting no key fits the getters, which always fall back to the default.
            return false;
        }

        public void DeleteKey(string key)
        {
        }
    }
}
