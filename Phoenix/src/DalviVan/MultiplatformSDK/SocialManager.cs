using DalviVan;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Schema;
using Newtonsoft.Json.Serialization;
using UnityEngine;
using DalviVan.MultiplatformSDK;

namespace DalviVan.MultiplatformSDK
{
}
