// Stand-in for Unity's Netcode: a behaviour that knows whether it runs on the server.
namespace Unity.Netcode
{
    public class NetworkBehaviour : UnityEngine.MonoBehaviour
    {
        public bool IsServer { get; set; }
    }
}
