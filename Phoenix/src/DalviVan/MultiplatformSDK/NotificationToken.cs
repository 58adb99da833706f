/*
 * Push token record that serializes to text as device id, platform and Base64 token separated by
 * single spaces, and parses that form back.
 */
using System;

namespace DalviVan.MultiplatformSDK
{
	public class NotificationToken
	{
		public string DeviceId
		{
			get;
			set;
		}

		public string Platform
		{
			get;
			set;
		}

		/// <summary>
		/// The raw bytes stay out of JSON; EncodedToken carries them as Base64 instead, and needs
		/// Token set before it is read.
		/// </summary>
		[global::Newtonsoft.Json.JsonIgnore]
		public byte[] Token
		{
			get;
			set;
		}

		public string EncodedToken
		{
			get
			{
				return Convert.ToBase64String(Token);
			}
			set
			{
				Token = Convert.FromBase64String(value);
			}
		}

		public override string ToString()
		{
			return DeviceId + " " + Platform + " " + EncodedToken;
		}

		/// <summary>
		/// Splits on whitespace, so fields containing whitespace do not round-trip. Fewer than
		/// three parts return null, extra parts are ignored, and invalid Base64 makes the
		/// EncodedToken setter throw FormatException.
		/// </summary>
		public static NotificationToken FromString(string serializedToken)
		{
			string[] array = serializedToken.Split();
			if (array.Length < 3)
			{
				return null;
			}
			return new NotificationToken
			{
				DeviceId = array[0],
				Platform = array[1],
				EncodedToken = array[2]
			};
		}
	}
}
