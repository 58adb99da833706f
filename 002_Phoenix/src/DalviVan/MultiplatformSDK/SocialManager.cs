using DalviVan;
using Phoenix.Newtonsoft.Json.Linq;
using Phoenix.Newtonsoft.Json.Schema;
using Phoenix.Newtonsoft.Json.Serialization;
using UnityEngine;
using DalviVan.MultiplatformSDK;

namespace DalviVan.MultiplatformSDK
{
}
