/*
 * Loads one asset as a step-by-step enumerator meant to be driven as a Unity coroutine. MoveNext
 * advances a small state machine: make sure the bundle is downloading or loaded, confirm it
 * loaded, start the asynchronous asset request, then read the result into Asset. Whenever a step
 * puts a WWW or AsyncOperation in Current, the coroutine waits on it before the next MoveNext. The
 * enumeration ends with Asset still null when the path is empty, the bundle fails, or no request
 * can be opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DalviVan.GameFramework.Unity
{
    public class AssetLoader<T> : IEnumerator where T : UnityEngine.Object
    {
        enum State
        {
            CheckAssetBundle,
            CheckAssetBundle3,
            OpenAssetAsync,
            FetchResult,
            Done
        }

        FileSystem m_fs;
        object m_current;

        public T Asset { get; set; }

        AssetPath m_assetPath;
        /// <summary>
        /// Starts at CheckAssetBundle, the enum's default value.
        /// </summary>
        State m_state;

        protected AssetLoader(FileSystem fs, AssetPath assetPath)
        {
            m_fs = fs;
            m_assetPath = assetPath;
        }

        public static AssetLoader<T> LoadAsset(FileSystem fs, AssetPath assetPath)
        {
            return new AssetLoader<T>(fs,assetPath);
        }


        #region IAsyncLoader implementation

        public object Current
        {
            get
            {
                return m_current;
            }
        }

        /// <summary>
        /// Steps that return true keep the enumeration going; FetchResult and the Done state both
        /// end it by falling through to false.
        /// </summary>
        public bool MoveNext()
        {
            switch (m_state)
            {
                case State.CheckAssetBundle:
                    m_current = null;
                    return CheckAssetBundle();
                case State.CheckAssetBundle3:
                    m_current = null;
                    return CheckAssetBundle3();
                case State.OpenAssetAsync:
                    m_current = null;
                    return OpenAssetAsync();
                case State.FetchResult:
                    FetchResult();
                    break;
            }
            return false;
        }

        /// <summary>
        /// Does nothing, so a finished loader cannot be rerun.
        /// </summary>
        public void Reset()
        {
        }

        bool CheckAssetBundle()
        {
            // With neither a bundle name nor a path there is nothing to load, and the enumeration
            // stops at once.
            if (string.IsNullOrEmpty(m_assetPath.BundleName) && string.IsNullOrEmpty(m_assetPath.Path))
                return false;

            if(string.IsNullOrEmpty(m_assetPath.BundleName) == false)
            {
                // Only a bundle that is not yet loaded gets a download; its WWW goes into Current
                // so the coroutine waits for it.
                if(m_fs.CheckAssetBundle(m_assetPath.BundleName) != CheckAssetBundleResult.Loaded)
                {
                    WWW result = m_fs.PrepareAssetBundle(m_assetPath.BundleName);
                    if (result == null)
                        return false;

                    m_current = result;
                }
            }

            m_state = State.CheckAssetBundle3;
            return true;
        }

        bool CheckAssetBundle3()
        {
            if(string.IsNullOrEmpty(m_assetPath.BundleName) == false)
            {
                CheckAssetBundleResult res = m_fs.CheckAssetBundle(m_assetPath.BundleName);
                switch (res)
                {
                    case CheckAssetBundleResult.Loaded:
                        //Everything is success
                        break;
                    // On error the bundle reference is released and the state jumps to Done, so
                    // the next MoveNext returns false with Asset unset.
                    case CheckAssetBundleResult.Error:
                        m_fs.RemoveAsyncReference(m_assetPath.BundleName);
                        m_state = State.Done;
                        return true;
                    // Any other result ends the enumeration here, with Asset still null.
                    default:
                        return false;
                }
            }

            m_state = State.OpenAssetAsync;
            return true;
        }

        bool OpenAssetAsync()
        {
            AsyncOperation req = m_fs.OpenAssetAsync<T>(m_assetPath);
            if (req == null)
                return false;

            // The request becomes Current so the coroutine waits for it to finish before
            // FetchResult reads it.
            m_current = req;
            m_state = State.FetchResult;
            return true;
        }

        void FetchResult()
        {
            // Exact runtime types are compared; a request of any other type leaves Asset null, as
            // does an asset that is not a T.
            if (m_current.GetType().Equals(typeof(ResourceRequest)))
            {
                ResourceRequest req = (ResourceRequest)m_current;
                Asset = req.asset as T;
            } else if (m_current.GetType().Equals(typeof(AssetBundleRequest)))
            {
                AssetBundleRequest req = (AssetBundleRequest)m_current;
                Asset = req.asset as T;
            }
            // A bundle-backed load releases its bundle reference once the asset is read.
            if (string.IsNullOrEmpty(m_assetPath.BundleName) == false)
                m_fs.RemoveAsyncReference(m_assetPath.BundleName);
            m_state = State.Done;

        }

        #endregion

    }
}
