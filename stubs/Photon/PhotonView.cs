// Stand-in for PhotonView (Photon PUN classic): the network identity of an object. A view the scene holds
// belongs to the room (owner null) and is run by the local client, the master; an instantiated one
// belongs to whoever instantiated it. RPC calls the [PunRPC] methods of that name on the object for the
// targets that are in this room, which is only the local client.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
    internal PhotonPlayer ownerPlayer;
    public object[] instantiationData;

    public PhotonPlayer owner
    {
        get { return ownerPlayer; }
    }

    public bool isSceneView
    {
        get { return ownerPlayer == null; }
    }

    public bool isMine
    {
        get { return ownerPlayer == null || ownerPlayer.IsLocal; }
    }

    // Hands the view to another client; the host uses it for a copy another player owns (new PhotonPlayer(2, false)).
    public void TransferOwnership(PhotonPlayer newOwner)
    {
        ownerPlayer = newOwner;
    }

    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (target == PhotonTargets.Others)
            return;
        bool found = false;
        foreach (var script in GetComponents<UnityEngine.MonoBehaviour>())
            foreach (var m in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.Name == methodName && m.IsDefined(typeof(PunRPC))))
            {
                var args = Arguments(m, parameters ?? new object[0]);
                if (args == null)
                    continue;
                found = true;
                object result = null;
                try
                {
                    result = m.Invoke(script, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
                if (result is IEnumerator)
                    script.StartCoroutine((IEnumerator)result);
                break;
            }
        if (!found)
            Debug.LogError("PhotonView with ID " + GetInstanceID() + " has no method \"" + methodName + "\" marked with the [PunRPC](C#) or @PunRPC(JS) property! Args: "
                + string.Join(", ", (parameters ?? new object[0]).Select(p => p == null ? "null" : p.GetType().Name)));
    }

    object[] Arguments(MethodInfo m, object[] parameters)
    {
        var types = m.GetParameters().Select(p => p.ParameterType).ToArray();
        bool withInfo = types.Length == parameters.Length + 1 && types[types.Length - 1] == typeof(PhotonMessageInfo);
        if (types.Length != parameters.Length && !withInfo)
            return null;
        for (int i = 0; i < parameters.Length; i++)
            if (parameters[i] == null ? types[i].IsValueType : !types[i].IsInstanceOfType(parameters[i]))
                return null;
        return withInfo ? parameters.Concat(new object[] { new PhotonMessageInfo(PhotonNetwork.player, this) }).ToArray() : parameters;
    }

    internal void Serialize(PhotonStream stream)
    {
        foreach (var script in GetComponents<UnityEngine.MonoBehaviour>())
            Engine.Call(script, "OnPhotonSerializeView", new object[] { stream, new PhotonMessageInfo(PhotonNetwork.player, this) });
    }
}
