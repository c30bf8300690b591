// Stand-in for Photon's ExitGames.Client.Photon.Hashtable (the Photon SDK is not available here).
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	/// <summary>
	/// A missing key reads as null, as Photon's table does.
	/// </summary>
	public class Hashtable : Dictionary<object, object>
	{
		public new object this[object key]
		{
			get
			{
				object value;
				return TryGetValue(key, out value) ? value : null;
			}
			set { base[key] = value; }
		}
	}
}
