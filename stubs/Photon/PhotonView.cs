// Stand-in for Photon PUN's PhotonView and Photon.MonoBehaviour (the Photon SDK is not available here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// ownerId 0 is a scene view (ID below 1000), owned by the master client.
/// </summary>
public class PhotonView : Photon.MonoBehaviour
{
	public int viewID;
	public int ownerId;
	public List<Component> ObservedComponents = new List<Component>();

	const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	public PhotonPlayer owner
	{
		get
		{
			if (ownerId == 0) return PhotonNetwork.masterClient;
			foreach (PhotonPlayer p in PhotonNetwork.playerList)
			{
				if (p.ID == ownerId) return p;
			}
			return null;
		}
	}

	public bool isMine { get { return ownerId == 0 ? PhotonNetwork.isMasterClient : ownerId == PhotonNetwork.player.ID; } }

	/// <summary>
	/// All runs here at once and goes to the server for the others; Others goes to the server only.
	/// </summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.Others)
		{
			Send(methodName, parameters, "Others");
		}
		else
		{
			Execute(methodName, parameters, false);
			Send(methodName, parameters, "All");
		}
	}

	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		if (targetPlayer.Equals(PhotonNetwork.player)) Execute(methodName, parameters, false);
		else Send(methodName, parameters, targetPlayer.name);
	}

	void Send(string methodName, object[] parameters, string target)
	{
		if (PhotonNetwork.offlineMode) return;
		string[] texts = Array.ConvertAll(parameters, p => Convert.ToString(p, CultureInfo.InvariantCulture));
		Console.WriteLine("RPC " + methodName + "(" + string.Join(", ", texts) + ") -> " + target);
	}

	/// <summary>
	/// Runs the [PunRPC] methods of that name (any access) on this object's behaviours whose
	/// parameters take the arguments; with convert, text arguments are parsed to the parameter types.
	/// </summary>
	internal void Execute(string methodName, object[] parameters, bool convert)
	{
		bool found = false;
		foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
		{
			for (Type type = behaviour.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = Array.Find(type.GetMethods(AnyMethod), m => m.Name == methodName && m.IsDefined(typeof(PunRPC), true) && Match(m, parameters, convert) != null);
				if (method == null) continue;
				found = true;
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, Match(method, parameters, convert), null);
				break;
			}
		}
		if (!found) Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with [PunRPC] that takes " + parameters.Length + " argument(s).");
	}

	static object[] Match(MethodInfo method, object[] parameters, bool convert)
	{
		ParameterInfo[] infos = method.GetParameters();
		if (infos.Length != parameters.Length) return null;
		object[] args = (object[])parameters.Clone();
		for (int i = 0; i < args.Length; i++)
		{
			Type type = infos[i].ParameterType;
			if (convert && args[i] is string && type != typeof(string) && typeof(IConvertible).IsAssignableFrom(type))
			{
				try { args[i] = Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture); }
				catch (FormatException) { return null; }
			}
			if (args[i] == null ? type.IsValueType : !type.IsInstanceOfType(args[i])) return null;
		}
		return args;
	}

	/// <summary>
	/// OnPhotonSerializeView (found by name, any access) of each observed component, or of this
	/// object's behaviours when none is observed.
	/// </summary>
	internal void Serialize(PhotonStream stream)
	{
		PhotonMessageInfo info = new PhotonMessageInfo { sender = owner, timestamp = PhotonNetwork.time };
		IEnumerable<Component> observed = ObservedComponents.Count > 0 ? ObservedComponents : (IEnumerable<Component>)GetComponents<MonoBehaviour>();
		foreach (Component component in observed)
		{
			if (component == null) continue;
			for (Type type = component.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod("OnPhotonSerializeView", AnyMethod, null, new[] { typeof(PhotonStream), typeof(PhotonMessageInfo) }, null);
				if (method == null) continue;
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, new object[] { stream, info }, null);
				break;
			}
		}
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}

	public class PunBehaviour : MonoBehaviour
	{
	}
}
