/*
 * Describes one downloadable bundle: name, URL, version, CRC and sizes serialized with
 * Newtonsoft.Json, plus two runtime flags.
 */
using Newtonsoft.Json;
using System;


namespace DalviVan.GameFramework.Unity
{
    public class BundleInfo
    {
        public string Name { get; set; }
        public string Url { get; set; }


        public int Version { get; set; }
        public uint CRC { get; set; }
        public long Size { get; set; }
        public long UncompressedSize { get; set; }

        public bool IsTutorialBundle { get; set; }

        /// <summary>
        /// JsonIgnore keeps the decompression and download flags out of the JSON, so after
        /// deserializing they hold the constructor's false.
        /// </summary>
        [JsonIgnore]
        public bool IsDecompressed { get; set; }

        [JsonIgnore]
        public bool IsDownloaded { get; set; }


        public BundleInfo()
        {
            IsTutorialBundle = false;

            IsDecompressed = false;
            IsDownloaded = false;
        }

    }
    
}
