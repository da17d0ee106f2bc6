/*
 * Restores which world-map pieces are shown at scene start. For each entry of Word1 it reads a
 * saved 0/1 flag from PlayerPrefs, then activates each Map1g object whose flag is set.
 */
using UnityEngine;

namespace Assets.Scripts.WorldMap
{
    public class LoadWorldMap : MonoBehaviour
    {

        [SerializeField] private int _worldNember;
        public GameObject[] Map1g;
        public bool[] Word1;


        // Start is called before the first frame update
        void Start()
        {
            LoadSaveMap();
        }
        private void LoadSaveMap()
        {
            for (int i = 0; i < Word1.Length; i++)
            {
                // For example, _worldNember 2 and i 3 read the key "Word23". A missing key returns
                // 0 and so gives false.
                Word1[i] = PlayerPrefs.GetInt("Word" + _worldNember + i) == 1 ? true : false;
            }
            for (int i = 0; i < Map1g.Length; i++)
            {
                // Word1 is indexed with Map1g's indices, so Word1 must be at least as long as
                // Map1g.
                if (Word1[i])
                {
                    Map1g[i].SetActive(true);
                }
            }
        }
    }
}
