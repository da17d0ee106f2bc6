// Stand-in for PhotonStream (Photon PUN classic): the values one copy of an object writes in
// OnPhotonSerializeView and the other copies read back, in the same order.
using System.Collections.Generic;

public class PhotonStream
{
    readonly Queue<object> values = new Queue<object>();

    public PhotonStream(bool write)
    {
        isWriting = write;
    }

    public bool isWriting { get; internal set; }

    public void SendNext(object obj)
    {
        values.Enqueue(obj);
    }

    public object ReceiveNext()
    {
        return values.Dequeue();
    }
}
