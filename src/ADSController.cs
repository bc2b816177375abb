/*
 * Spawns the admob prefab as a child at this object's position, and DestroyADS removes every
 * child, so ads live only under this transform.
 */
using UnityEngine;

public class ADSController : MonoBehaviour {
    public GameObject adwhirlPrefab;
    public GameObject admobPrefab;

    public void CreateADS()
    {
        GameObject objectAds =  (GameObject)Instantiate(admobPrefab, transform.position, Quaternion.identity);
        objectAds.transform.parent = this.transform;
    }

    public void DestroyADS()
    {
        foreach (Transform objectAds in transform)
        {
            Destroy(objectAds.gameObject);
        }
    }
}
