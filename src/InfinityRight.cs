using UnityEngine;

public class InfinityRight : MonoBehaviour
{
    public GameObject deltrigger;
    public GameObject show1;
    public GameObject show2;
    public GameObject show3;
    public InfinityNumberMap InfinityNumberMap;
    public int NumberMap;
    public GameObject Map;
    public Transform MapPosition;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.name.Contains("Player"))
        {
            deltrigger.SetActive(false); //트리거 맵 지우기
            // The new segment sits 30 units right of MapPosition at the same height, e.g. x 60
            // becomes 90.
            GameObject ins = Instantiate(Map, new Vector2(MapPosition.transform.position.x + 30f, MapPosition.transform.position.y), transform.rotation);
            ins.GetComponent<InfinityNumberMap>().NumberMap = InfinityNumberMap.NumberMap+1;
            GameObject[] maps = GameObject.FindGameObjectsWithTag("InfinityMap"); //같은 태그이름이 있는지 찾기
            for (int i = 0; i < maps.Length; i++) //맵에 깔린 오브젝트 개수 만큼 실행하고
            {
                // Every InfinityMap-tagged object needs an InfinityNumberMap; with current number
                // 7, segment 2 is destroyed and the new one is 8.
                if (maps[i].GetComponent<InfinityNumberMap>().NumberMap == InfinityNumberMap.NumberMap - 5)//현재 맵 -5 번째 맵 찾기
                {
                    Destroy(maps[i].gameObject); //현재 맵 -5 번째 맵은 삭제
                }
            }
        }
    }
}
