namespace DalviVan.GameFramework
{
    /// <summary>
    /// Persistent key/value settings; each getter returns defaultValue when the key is not stored
    /// (null or 0 where the caller gives none).
    /// </summary>
    public interface IGameSettings
    {
        bool GetBool(string key, bool defaultValue);

        float GetFloat(string key, float defaultValue);

        int GetInt(string key, int defaultValue = 0);

        string GetString(string key, string defaultValue = null);

        void SetBool(string key, bool value);

        void SetFloat(string key, float value);

        void SetInt(string key, int value);

        void SetString(string key, string value);

        bool HasKey(string key);

        void DeleteKey(string key);
    }
}
