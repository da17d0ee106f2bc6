// Stand-in for PunRPC (Photon PUN classic): marks a method that PhotonView.RPC may call.
using System;

[AttributeUsage(AttributeTargets.Method)]
public sealed class PunRPC : Attribute
{
}
