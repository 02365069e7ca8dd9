/*
 * Street trigger that tells the zombie manager which respawn direction to use while the object
 * named "player" is inside. It matches by name, not by tag. On entry the direction depends on the
 * street builder's barrage value and this trigger's street index; on exit it is set back to 0.
 * SetStreetIndex must be called before the player arrives, or the index stays at its default of 0.
 */
using UnityEngine;

public class ZombieTriggerStreet : MonoBehaviour {
	private zombieManager mZombieManager;
    private StreetBuilder mStreetBuilder;
    private int streetIndex;

    /// <summary>
    /// The index selects which branch applies in the tables below: 0, 1 or anything else.
    /// </summary>
    public void SetStreetIndex(int value) {
       streetIndex = value;
    }

    void Start() {
        mZombieManager = GameObject.Find("zombieManagerP").GetComponent(typeof(zombieManager)) as zombieManager;
        mStreetBuilder = GameObject.Find("zStreetBuilder").GetComponent(typeof(StreetBuilder)) as StreetBuilder;
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.name == "player") {
            // Barrage 1: index 0 or 1 gives direction 1 and any other index gives 3. Barrage 2:
            // indices 0, 1 and other give 1, 2 and 3. Any other barrage: 1, 2 and 1. For example,
            // barrage 2 with index 1 sets direction 2. The barrage value is fetched again for the
            // second test.
            if (mStreetBuilder.GetRandomStreetBarrage() == 1)
            {
                if (streetIndex == 0)
                    mZombieManager.SetZombieRespawnDir(1);
                else if (streetIndex == 1)
                    mZombieManager.SetZombieRespawnDir(1);
                else
                    mZombieManager.SetZombieRespawnDir(3);
            }
            else if (mStreetBuilder.GetRandomStreetBarrage() == 2)
            {
                if (streetIndex == 0)
                    mZombieManager.SetZombieRespawnDir(1);
                else if (streetIndex == 1)
                    mZombieManager.SetZombieRespawnDir(2);
                else
                    mZombieManager.SetZombieRespawnDir(3);
            }
            else
            {
                if (streetIndex == 0)
                    mZombieManager.SetZombieRespawnDir(1);
                else if (streetIndex == 1)
                    mZombieManager.SetZombieRespawnDir(2);
                else
                    mZombieManager.SetZombieRespawnDir(1);
            }
        }
    }

    /// <summary>
    /// Every branch sets 0, so leaving resets the direction whatever the barrage or index.
    /// </summary>
    void OnTriggerExit(Collider other) {
        if(other.gameObject.name=="player"){
        	if (mStreetBuilder.GetRandomStreetBarrage() == 1)
            {
                if (streetIndex == 0)
                    mZombieManager.SetZombieRespawnDir(0);
                else if (streetIndex == 1)
                    mZombieManager.SetZombieRespawnDir(0);
                else
                    mZombieManager.SetZombieRespawnDir(0);
            }
            else if (mStreetBuilder.GetRandomStreetBarrage() == 2)
            {
                if (streetIndex == 0)
                    mZombieManager.SetZombieRespawnDir(0);
                else if (streetIndex == 1)
                    mZombieManager.SetZombieRespawnDir(0);
                else
                    mZombieManager.SetZombieRespawnDir(0);
            }
            else
            {
                if (streetIndex == 0)
                    mZombieManager.SetZombieRespawnDir(0);
                else if (streetIndex == 1)
                    mZombieManager.SetZombieRespawnDir(0);
                else
                    mZombieManager.SetZombieRespawnDir(0);
            }
        }
    }
}
