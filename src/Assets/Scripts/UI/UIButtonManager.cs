/*
 * Holds a static world-map position shared by all instances, plus the map's loading panel, which
 * Scenes.Map assigns.
 */
using UnityEngine;

namespace Assets.Scripts.UI
{
    public class UIButtonManager : MonoBehaviour
    {
        public static Vector3 WorldMapPosition;
        public GameObject LoadPanel;
    }
}
