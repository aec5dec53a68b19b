// Stand-in for UNet's UnityEngine.Networking.NetworkBehaviour (removed from Unity; no registry serves it):
// a plain MonoBehaviour base class. No networking happens.
namespace UnityEngine.Networking
{
    public class NetworkBehaviour : MonoBehaviour { }
}
