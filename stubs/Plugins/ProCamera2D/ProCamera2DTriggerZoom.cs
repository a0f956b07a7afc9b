// Stand-in for the ProCamera2D zoom trigger (plug-in): the game only finds and disables/enables it.
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2DTriggerZoom : MonoBehaviour
    {
    }
}
