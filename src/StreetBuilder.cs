using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Runs as a Unity component; all of the layout is built inside Awake, so the fields below are
/// filled during that one call.
/// </summary>
[Serializable]
public class StreetBuilder : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Level number behind every seed used here; it stays 1 when no "Level Index" preference
    /// exists, and LoadStreetBuilderState replaces it with the stored value.
    /// </summary>
    private int levelIndex = 1;
    public UnityEngine.Transform endOfLevelTrans;
    public UnityEngine.Transform bossHordeTriggerTrans;
    private UnityEngine.Transform streetsTrans;
    public UnityEngine.Transform trigger1;
    public UnityEngine.Transform trigger2;
    public UnityEngine.Transform trigger3;
    public UnityEngine.Transform trigger4;
    public UnityEngine.Transform trigger5;
    public UnityEngine.Transform trigger6;
    /// <summary>
    /// Last building-type draw, 1..40, shared by every loop step and street; its block of ten
    /// selects the building folder and the remainder selects the prefab number.
    /// </summary>
    private int randomInt = 1;
    /// <summary>
    /// Intersection spot (1, 2 or 3) that received the empty street and the barrage; after
    /// PositionStreets it equals randomStreetBarrage.
    /// </summary>
    private int emptyStreet1;
    /// <summary>
    /// World position of the main street's right2 marker, saved after that street is rescaled; it
    /// is read only when the barrage is at spot 3, to place a mirrored building on StreetB.
    /// </summary>
    private UnityEngine.Vector3 streetRight2Pos = new UnityEngine.Vector3((float) 0, (float) 0, (float) 0);
    /// <summary>
    /// Building being placed in the current loop step; it is kept in a field so the overflow and
    /// corner steps can reach it.
    /// </summary>
    private UnityEngine.GameObject currentBuilding;
    /// <summary>
    /// Last building of the right-hand row from the previous PlaceBuildingsPerStreet call; when the
    /// barrage is at spot 1 or 3, StreetB starts its left row at this building's right marker.
    /// </summary>
    private UnityEngine.GameObject lastBuildingR;
    private UnityEngine.GameObject street;
    private UnityEngine.GameObject streetA;
    private UnityEngine.GameObject streetB;
    /// <summary>
    /// First (lf) and last (ll) left-row buildings of Street (s), StreetA (a) and StreetB (b); each
    /// is set while its street is built, and later streets clone it to fill the corners.
    /// </summary>
    private UnityEngine.GameObject slfbuilding;
    private UnityEngine.GameObject sllbuilding;
    private UnityEngine.GameObject alfbuilding;
    private UnityEngine.GameObject allbuilding;
    private UnityEngine.GameObject blfbuilding;
    private UnityEngine.GameObject bllbuilding;
    /// <summary>
    /// Previous building in the left row; the next building goes on its "right" marker.
    /// </summary>
    private UnityEngine.GameObject lastBuilding;
    /// <summary>
    /// Single scene instances of the street pieces; they are moved into place rather than
    /// recreated.
    /// </summary>
    private UnityEngine.GameObject streetEmpty1;
    private UnityEngine.GameObject intersectA1;
    private UnityEngine.GameObject intersectLevelEnd;
    private UnityEngine.GameObject intersectCrater1;
    private UnityEngine.GameObject barrage1;
    /// <summary>
    /// Width test: dist1 is the span from the current building's pivot to its own right marker, and
    /// dist2 is the span from that pivot to the street's right1 marker.
    /// </summary>
    private float dist1;
    private float dist2;
    private float dist3;
    /// <summary>
    /// Inputs to the street rescale, taken when a building overflows.
    /// </summary>
    private float streetLefttoRight;
    private float streetLeft1toRight1;
    private float streetLeft1toCBuildingRight;
    private float streetLtoR;
    private float streetL1toR1;
    private float streetL1toLBuildingR;
    /// <summary>
    /// Spot (1..3) on intersectA1 that holds the barrage; it decides which spots streetA and
    /// streetB use and is passed on as streetBarrageIndex.
    /// </summary>
    private int randomStreetBarrage;
    /// <summary>
    /// 1 when the level end caps StreetA, 2 when it caps StreetB; it picks the street that gets the
    /// boss horde trigger.
    /// </summary>
    private int eolStreet;
    /// <summary>
    /// Pickup templates created once in Awake and cloned into the streets and the crater;
    /// PositionStreets destroys them at its end.
    /// </summary>
    private UnityEngine.GameObject streetItemAmmo;
    private UnityEngine.GameObject streetItemBandage;
    private UnityEngine.GameObject streetItemEnergy;
    private UnityEngine.GameObject streetItemMedKit;
    private UnityEngine.GameObject streetItemAdrenaline;
    private bool isDemo;
    
    /// <summary>
    /// Reports the barrage spot chosen during Awake; the field is 0 until PositionStreets has
    /// assigned it.
    /// </summary>
    public virtual int GetRandomStreetBarrage()
    {
        return randomStreetBarrage;
    }
    
    /// <summary>
    /// Builds the whole level layout once when the component wakes: it loads or initialises the
    /// level index, seeds the random generator, creates every street piece, names and parks them,
    /// then calls PositionStreets.
    /// </summary>
    public virtual void Awake()
    {
        // A saved index goes through LoadStreetBuilderState, which may switch scenes; on a first
        // run the value 1 is stored so the key exists from then on.
        if (PlayerPrefs.HasKey("Level Index"))
            LoadStreetBuilderState();
        else
            PlayerPrefs.SetInt("Level Index", 1);
        print(RuntimeServices.op_Addition("Level Index is: ", this.levelIndex));
        // In demo mode (the demoMode preference equal to 1), any level above 2 sends the player to
        // scene 1; Application.LoadLevel takes effect later, so the rest of Awake still runs.
        if (!isDemo
            && PlayerPrefs.GetInt("demoMode") == 1 && levelIndex > 2)
            Application.LoadLevel(1);
        // Seeding with twice the level index makes the layout repeat for a given level; for
        // example, level 5 always starts from seed 10. PlaceBuildingsPerStreet reseeds with the
        // same value partway through each street.
        UnityEngine.Random.seed = checked(this.levelIndex * 2);
        // street comes from the prefab, while streetA and streetB are copies of that instance, so
        // all three share the same markers and the zombieStreetTriggers child.
        this.street = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/street/streetPrefab", typeof(UnityEngine.GameObject))));
        this.streetA = ((UnityEngine.GameObject) Instantiate(street, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
        this.streetB = ((UnityEngine.GameObject) Instantiate(street, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
        this.streetEmpty1 = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/street/streetEmpty", typeof(UnityEngine.GameObject))));
        this.intersectA1 = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/street/intersection2", typeof(UnityEngine.GameObject))));
        this.intersectLevelEnd = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/street/intersectionP", typeof(UnityEngine.GameObject))));
        this.intersectCrater1 = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/street/streetCraterP", typeof(UnityEngine.GameObject))));
        this.barrage1 = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/street/barrage", typeof(UnityEngine.GameObject))));
        // Pickup templates remain live scene objects until PositionStreets destroys them.
        this.streetItemAmmo = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/itemsPickup/triggerAmmoP", typeof(UnityEngine.GameObject))));
        this.streetItemBandage = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/itemsPickup/triggerBandageP", typeof(UnityEngine.GameObject))));
        this.streetItemEnergy = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/itemsPickup/triggerEnergyP", typeof(UnityEngine.GameObject))));
        this.streetItemMedKit = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/itemsPickup/triggerMedKitP", typeof(UnityEngine.GameObject))));
        this.streetItemAdrenaline = ((UnityEngine.GameObject) Instantiate(Resources.Load("prefabs/itemsPickup/triggerAdrenalineP", typeof(UnityEngine.GameObject))));
        // These names are more than labels: PlaceBuildingsPerStreet branches on "Street",
        // "StreetA" and "StreetB", so renaming any of them changes which layout rules apply.
        this.street.name = "Street";
        this.streetA.name = "StreetA";
        this.streetB.name = "StreetB";
        ((ZombieTriggerStreet) this.street.transform.Find("zombieStreetTriggers").GetComponent(typeof(ZombieTriggerStreet))).SetStreetIndex(0);
        ((ZombieTriggerStreet) this.streetA.transform.Find("zombieStreetTriggers").GetComponent(typeof(ZombieTriggerStreet))).SetStreetIndex(1);
        ((ZombieTriggerStreet) this.streetB.transform.Find("zombieStreetTriggers").GetComponent(typeof(ZombieTriggerStreet))).SetStreetIndex(2);
        //Set Level end trigger transform here.
        this.endOfLevelTrans.transform.position = this.intersectLevelEnd.transform.Find("endOfLevelHelper").transform.position;
        // Parenting the level-end trigger to the helper inside intersectLevelEnd makes it follow
        // that intersection wherever PositionStreets later moves or turns it.
        this.endOfLevelTrans.parent = this.intersectLevelEnd.transform.Find("endOfLevelHelper").transform;
        this.streetEmpty1.name = "StreetEmpty1";
        this.intersectA1.name = "IntersectA1";
        this.intersectLevelEnd.name = "IntersectLevelEnd";
        this.intersectCrater1.name = "IntersectCrater1";
        this.barrage1.name = "Barrage1";
        // Every piece except the main street is parked at (-4000, 0, -4000) until PositionStreets
        // places it; the main street stays where the prefab puts it, and everything else is laid
        // out relative to it.
        this.streetA.transform.position = new UnityEngine.Vector3((float) (-4000), (float) 0, (float) (-4000));
        this.streetB.transform.position = new UnityEngine.Vector3((float) (-4000), (float) 0, (float) (-4000));
        this.streetEmpty1.transform.position = new UnityEngine.Vector3((float) (-4000), (float) 0, (float) (-4000));
        this.intersectA1.transform.position = new UnityEngine.Vector3((float) (-4000), (float) 0, (float) (-4000));
        this.intersectLevelEnd.transform.position = new UnityEngine.Vector3((float) (-4000), (float) 0, (float) (-4000));
        this.intersectCrater1.transform.position = new UnityEngine.Vector3((float) (-4000), (float) 0, (float) (-4000));
        this.barrage1.transform.position = new UnityEngine.Vector3((float) (-4000), (float) 0, (float) (-4000));
        //spawn all empty streets, intersections, barrages
        //Then place buildings on top depending on streetemptyindex
        PositionStreets();
    }
    
    /// <summary>
    /// Builds the main street first, hangs intersectA1 on its right end, and picks one of three
    /// layouts: the drawn spot gets the barrage and the empty street, and the other two get streetA
    /// and streetB. The main street has to come first because the side streets clone its buildings
    /// and read streetRight2Pos.
    /// </summary>
    public virtual void PositionStreets()
    {
        // Barrage index 0 selects the plain rules: the row starts at left1 and no corner buildings
        // are added.
        PlaceBuildingsPerStreet(this.street, 0, 0);
        // The marker is read after the main street has been built and rescaled, so the
        // intersection meets the shortened street.
        this.intersectA1.transform.position = street.transform.Find("right").position;
        // The integer Range leaves out its upper bound, so this yields 1, 2 or 3; rounding an
        // integer changes nothing.
        this.randomStreetBarrage = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 4)));
        // Spot 1 barrage: the empty street and the barrage go to spot1 turned -90, streetA to
        // spot2 at 0, and streetB to spot3 at 90. Rotate adds to whatever rotation a piece already
        // has.
        if (randomStreetBarrage == 1)
        {
            this.barrage1.transform.position = intersectA1.transform.Find("spot1").position;
            this.barrage1.transform.Rotate((float) 0, (float) (-90), (float) 0);
            this.streetEmpty1.transform.position = intersectA1.transform.Find("spot1").position;
            this.streetEmpty1.transform.Rotate((float) 0, (float) (-90), (float) 0);
            emptyStreet1 = 1;
            this.streetA.transform.position = intersectA1.transform.Find("spot2").position;
            this.streetA.transform.Rotate((float) 0, (float) 0, (float) 0);
            // StreetA is built before StreetB because, with the barrage at spot 1, StreetB starts
            // from StreetA's last left building and from lastBuildingR.
            PlaceBuildingsPerStreet(this.streetA, 1, 1);
            this.streetB.transform.position = intersectA1.transform.Find("spot3").position;
            this.streetB.transform.Rotate((float) 0, (float) 90, (float) 0);
            PlaceBuildingsPerStreet(this.streetB, 1, 2);
            // Range(1, 3) gives 1 or 2, an even coin flip: on 1 the crater caps streetA and the
            // level end caps streetB; otherwise the reverse.
            if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1)
            {
                // In every layout, the extra yaw given to the crater equals the yaw of the street
                // it caps (0, 90 or -90), while the level-end intersection copies that street's
                // angles directly.
                this.intersectCrater1.transform.position = streetA.transform.Find("right").position;
                this.intersectCrater1.transform.Rotate((float) 0, (float) 0, (float) 0);
                this.intersectLevelEnd.transform.position = streetB.transform.Find("right").position;
                // Copying the street's angles also turns the parented end-of-level trigger to
                // match that street.
                this.intersectLevelEnd.transform.eulerAngles = streetB.transform.eulerAngles;
                this.eolStreet = 2;
            }
            else
            {
                this.intersectCrater1.transform.position = streetB.transform.Find("right").position;
                this.intersectCrater1.transform.Rotate((float) 0, (float) 90, (float) 0);
                this.intersectLevelEnd.transform.position = streetA.transform.Find("right").position;
                this.intersectLevelEnd.transform.eulerAngles = streetA.transform.eulerAngles;
                this.eolStreet = 1;
            }
        }
        else if (randomStreetBarrage == 2)
        {
            this.barrage1.transform.position = intersectA1.transform.Find("spot2").position;
            this.barrage1.transform.Rotate((float) 0, (float) 0, (float) 0);
            this.streetEmpty1.transform.position = intersectA1.transform.Find("spot2").position;
            this.streetEmpty1.transform.Rotate((float) 0, (float) 0, (float) 0);
            this.emptyStreet1 = 2;
            this.streetA.transform.position = intersectA1.transform.Find("spot1").position;
            this.streetA.transform.Rotate((float) 0, (float) (-90), (float) 0);
            PlaceBuildingsPerStreet(this.streetA, 2, 1);
            this.streetB.transform.position = intersectA1.transform.Find("spot3").position;
            this.streetB.transform.Rotate((float) 0, (float) 90, (float) 0);
            PlaceBuildingsPerStreet(this.streetB, 2, 2);
            // Same coin flip for crater versus level end, with yaws matching the spot-2 layout.
            if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1)
            {
                this.intersectCrater1.transform.position = this.streetA.transform.Find("right").position;
                this.intersectCrater1.transform.Rotate((float) 0, (float) (-90), (float) 0);
                this.intersectLevelEnd.transform.position = streetB.transform.Find("right").position;
                this.intersectLevelEnd.transform.eulerAngles = streetB.transform.eulerAngles;
                this.eolStreet = 2;
            }
            else
            {
                this.intersectCrater1.transform.position = streetB.transform.Find("right").position;
                this.intersectCrater1.transform.Rotate((float) 0, (float) 90, (float) 0);
                this.intersectLevelEnd.transform.position = streetA.transform.Find("right").position;
                this.intersectLevelEnd.transform.eulerAngles = streetA.transform.eulerAngles;
                this.eolStreet = 1;
            }
        }
        else
        {
            this.barrage1.transform.position = intersectA1.transform.Find("spot3").position;
            this.barrage1.transform.Rotate((float) 0, (float) 90, (float) 0);
            this.streetEmpty1.transform.position = intersectA1.transform.Find("spot3").position;
            this.streetEmpty1.transform.Rotate((float) 0, (float) 90, (float) 0);
            this.emptyStreet1 = 3;
            this.streetA.transform.position = intersectA1.transform.Find("spot1").position;
            this.streetA.transform.Rotate((float) 0, (float) (-90), (float) 0);
            PlaceBuildingsPerStreet(this.streetA, 3, 1);
            this.streetB.transform.position = intersectA1.transform.Find("spot2").position;
            this.streetB.transform.Rotate((float) 0, (float) 0, (float) 0);
            PlaceBuildingsPerStreet(this.streetB, 3, 2);
            if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1)
            {
                this.intersectCrater1.transform.position = streetA.transform.Find("right").position;
                this.intersectCrater1.transform.Rotate((float) 0, (float) (-90), (float) 0);
                this.intersectLevelEnd.transform.position = streetB.transform.Find("right").position;
                this.intersectLevelEnd.transform.eulerAngles = streetB.transform.eulerAngles;
                this.eolStreet = 2;
            }
            else
            {
                this.intersectCrater1.transform.position = streetB.transform.Find("right").position;
                this.intersectCrater1.transform.Rotate((float) 0, (float) 0, (float) 0);
                this.intersectLevelEnd.transform.position = streetA.transform.Find("right").position;
                this.intersectLevelEnd.transform.eulerAngles = streetA.transform.eulerAngles;
                this.eolStreet = 1;
            }
        }
        // Range(2, 7) gives 2..6, so the boss trigger sits on one of the markers carPos2 to
        // carPos6 of the street that leads to the level end; for example, 4 with eolStreet 2 uses
        // StreetB's "carPos4".
        int carPos = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(2, 7)));
        if (eolStreet == 1)
            this.bossHordeTriggerTrans.position = streetA.transform.Find(RuntimeServices.op_Addition("carPos", carPos)).position;
        else
            this.bossHordeTriggerTrans.position = streetB.transform.Find(RuntimeServices.op_Addition("carPos", carPos)).position;
        //Randomly place an item in the street crater as a reward.
        UnityEngine.GameObject crateritem1 = null;
        // Crater reward: a 1 gives ammo, and a 2 reseeds with levelIndex + 20 and flips again for
        // a medkit or adrenaline. In that case the reseed also fixes the later draws for the
        // item's yaw and offsets.
        int checkCrateItem = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)));
        if (checkCrateItem == 1)
            crateritem1 = ((UnityEngine.GameObject) Instantiate(streetItemAmmo, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
        else
        {
            UnityEngine.Random.seed = checked(this.levelIndex + 20);
            checkCrateItem = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)));
            if (checkCrateItem == 1)
                crateritem1 = ((UnityEngine.GameObject) Instantiate(streetItemMedKit, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
            else
                crateritem1 = ((UnityEngine.GameObject) Instantiate(streetItemAdrenaline, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
        }
        // The item sits at the marker's origin, so moving the marker below carries the item with
        // it.
        crateritem1.transform.parent = this.intersectCrater1.transform.Find("streetCraterItem1").transform;
        crateritem1.transform.localPosition = UnityEngine.Vector3.zero;
        crateritem1.transform.eulerAngles = new UnityEngine.Vector3((float) 0, (float) UnityEngine.Random.Range(0, 360), (float) 0);
        // Range(9, 40) gives 9..39, which replaces the marker's local x; the marker's y and z are
        // kept.
        int randomCraterItemX = UnityEngine.Random.Range(9, 40);
        UnityEngine.Vector3 craterItemPos = this.intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition;
        checked
        {
            this.intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition = new UnityEngine.Vector3(randomCraterItemX, craterItemPos.y, craterItemPos.z);
            // Coin flip for the side of the crater: z comes from 60..75 or from the negative band
            // bounded by -60 and -76.
            if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)) == 1)
            {
                int randomCraterItemZ = UnityEngine.Random.Range(60, 76);
                UnityEngine.Vector3 movedCraterItemPos = this.intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition;
                this.intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition = new UnityEngine.Vector3(movedCraterItemPos.x, movedCraterItemPos.y, randomCraterItemZ);
            }
            else
            {
                int randomCraterItemZ = UnityEngine.Random.Range(-60, -76);
                UnityEngine.Vector3 movedCraterItemPos = this.intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition;
                this.intersectCrater1.transform.Find("streetCraterItem1").transform.localPosition = new UnityEngine.Vector3(movedCraterItemPos.x, movedCraterItemPos.y, randomCraterItemZ);
            }
            // The pickup templates are destroyed only here, after all three streets and the crater
            // have cloned them; PlaceBuildingsPerStreet needs them while it places street items.
            UnityEngine.Object.Destroy(streetItemAmmo);
            UnityEngine.Object.Destroy(streetItemBandage);
            UnityEngine.Object.Destroy(streetItemEnergy);
            UnityEngine.Object.Destroy(streetItemMedKit);
            UnityEngine.Object.Destroy(streetItemAdrenaline);
        }
    }
    
    /// <summary>
    /// Fills one street. It chains random buildings along the left side until one would run past
    /// right1, rescales the street to that row, adds corner buildings on side streets, and mirrors
    /// the row from right2. It then removes random tiles and drops eight cars and up to four
    /// pickups. streetBarrageIndex (0 for the main street, otherwise 1..3) and streetP.name select
    /// the corner rules, and streetIndexID only feeds the pickup seeds.
    /// </summary>
    public virtual void PlaceBuildingsPerStreet(UnityEngine.GameObject streetP, int streetBarrageIndex, int streetIndexID)
    {
        UnityEngine.GameObject buildingTemp = null;
        UnityEngine.GameObject buildingTempB = null;
        UnityScript.Lang.Array buildings = new UnityScript.Lang.Array();
        UnityScript.Lang.Array buildingsRight = new UnityScript.Lang.Array();
        UnityScript.Lang.Array buildingsLeft = new UnityScript.Lang.Array();
        UnityScript.Lang.Array buildingsTemp = new UnityScript.Lang.Array();
        UnityScript.Lang.Array buildingReserve = new UnityScript.Lang.Array();
        // Index of the last left-row building, set only when a building overflows; if all 20 fit,
        // it stays 1, the street is not rescaled, and only buildings 0 and 1 are mirrored.
        int numBuildings = 1;
        int zombieTriggerStreetNum = 0;
        string randomBuildingName = String.Empty;
        UnityEngine.Vector3 buildingPosition = new UnityEngine.Vector3((float) 0, (float) 0, (float) 0);
        int y = 0;
        // At most 20 buildings; the loop normally stops early through the break in the overflow
        // branch.
        for (; y < 20; y++)
        {
            // Yields 1..40: each block of ten selects a folder and the remainder selects the
            // prefab number, so 27 loads "prefabs/buildings/talls2/tallapp7p" and 34 loads
            // "prefabs/buildings/shops/shop4p".
            randomInt = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 41)));
            // y / 100 is integer division and is 0 for every y below 20, so this stores randomInt
            // unchanged.
            buildingReserve[y] = checked(randomInt + y / 100);
            print(randomInt);
            if ((randomInt > 0 && randomInt <= 10))
            {
                buildingTemp = ((UnityEngine.GameObject) Instantiate(Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("prefabs/buildings/industrials/ind", randomInt), "p"), typeof(UnityEngine.GameObject))));
                buildings.Add(buildingTemp);
            }
            else if ((randomInt > 10 && randomInt <= 20))
            {
                buildingTemp = ((UnityEngine.GameObject) Instantiate(Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("prefabs/buildings/talls1/tall", checked(randomInt - 10)), "p"), typeof(UnityEngine.GameObject))));
                buildings.Add(buildingTemp);
            }
            else if ((randomInt > 20 && randomInt <= 30))
            {
                buildingTemp = ((UnityEngine.GameObject) Instantiate(Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("prefabs/buildings/talls2/tallapp", checked(randomInt - 20)), "p"), typeof(UnityEngine.GameObject))));
                buildings.Add(buildingTemp);
            }
            else if ((randomInt > 30 && randomInt <= 40))
            {
                buildingTemp = ((UnityEngine.GameObject) Instantiate(Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("prefabs/buildings/shops/shop", checked(randomInt - 30)), "p"), typeof(UnityEngine.GameObject))));
                buildings.Add(buildingTemp);
            }
            // Each building takes the street's yaw and is then turned 180 degrees; copies made
            // later start from this rotation.
            buildingTemp.transform.eulerAngles = streetP.transform.eulerAngles;
            buildingTemp.transform.Rotate((float) 0, (float) 180, (float) 0);
            currentBuilding = ((UnityEngine.GameObject) buildings[y]);
            // The first building records which street it belongs to and where the row begins; on
            // side streets the starting point depends on the barrage spot.
            if (y == 0)
            {
                if ((streetP.name == "Street"))
                {
                    this.slfbuilding = currentBuilding;
                }
                else if ((streetP.name == "StreetA"))
                {
                    alfbuilding = currentBuilding;
                }
                else
                {
                    blfbuilding = currentBuilding;
                }
                // The main street starts its row at its own left1 marker.
                if (streetBarrageIndex == 0)
                    currentBuilding.transform.position = streetP.transform.Find("left1").position;
                else if (streetBarrageIndex == 1)
                {
                    if ((streetP.name == "StreetA"))
                        currentBuilding.transform.position = streetP.transform.Find("left1").position;
                    if ((streetP.name == "StreetB"))
                    {
                        UnityEngine.Object.Destroy(currentBuilding);
                        // buildings[0] is overwritten so that the later steps, which read the list
                        // rather than the field, use the replacement.
                        buildings[0] = UnityEngine.Object.Instantiate(allbuilding);
                        currentBuilding = ((UnityEngine.GameObject) buildings[0]);
                        currentBuilding.transform.position = lastBuildingR.transform.Find("right").position;
                        currentBuilding.transform.eulerAngles = streetP.transform.eulerAngles;
                        currentBuilding.transform.Rotate((float) 0, (float) 180, (float) 0);
                    }
                }
                else if (streetBarrageIndex == 2)
                {
                    if ((streetP.name == "StreetA"))
                    {
                        UnityEngine.Object.Destroy(currentBuilding);
                        buildings[0] = UnityEngine.Object.Instantiate(sllbuilding);
                        currentBuilding = ((UnityEngine.GameObject) buildings[0]);
                        currentBuilding.transform.position = sllbuilding.transform.Find("right").position;
                        currentBuilding.transform.eulerAngles = streetP.transform.eulerAngles;
                        currentBuilding.transform.Rotate((float) 0, (float) 180, (float) 0);
                    }
                    if ((streetP.name == "StreetB"))
                        currentBuilding.transform.position = streetP.transform.Find("left1").position;
                }
                else if (streetBarrageIndex == 3)
                {
                    if ((streetP.name == "StreetA"))
                    {
                        UnityEngine.Object.Destroy(currentBuilding);
                        buildings[0] = UnityEngine.Object.Instantiate(sllbuilding);
                        currentBuilding = ((UnityEngine.GameObject) buildings[0]);
                        currentBuilding.transform.position = sllbuilding.transform.Find("right").position;
                        currentBuilding.transform.eulerAngles = streetP.transform.eulerAngles;
                        currentBuilding.transform.Rotate((float) 0, (float) 180, (float) 0);
                    }
                    if ((streetP.name == "StreetB"))
                    {
                        UnityEngine.Object.Destroy(currentBuilding);
                        buildings[0] = UnityEngine.Object.Instantiate(allbuilding);
                        currentBuilding = ((UnityEngine.GameObject) buildings[0]);
                        currentBuilding.transform.position = lastBuildingR.transform.Find("right").position;
                        currentBuilding.transform.eulerAngles = streetP.transform.eulerAngles;
                        currentBuilding.transform.Rotate((float) 0, (float) 180, (float) 0);
                    }
                }
            }
            else
            {
                // These fields are overwritten at each step, so once the loop breaks they hold the
                // last building kept in that street's left row.
                if ((streetP.name == "Street"))
                    sllbuilding = ((UnityEngine.GameObject) buildings[y]);
                else if ((streetP.name == "StreetA"))
                    allbuilding = ((UnityEngine.GameObject) buildings[y]);
                else
                    bllbuilding = ((UnityEngine.GameObject) buildings[y]);
                // Chaining: each building's pivot goes on the previous building's "right" marker.
                lastBuilding = ((UnityEngine.GameObject) buildings[checked(y - 1)]);
                currentBuilding.transform.position = lastBuilding.transform.Find("right").position;
            }
            // The row ends when dist1 > dist2, meaning the building reaches past right1; for
            // example, a building 20 units wide whose pivot is 15 units from right1 ends the row
            // and is kept as its last member.
            dist1 = UnityEngine.Vector3.Distance(currentBuilding.transform.position, currentBuilding.transform.Find("right").position);
            dist2 = UnityEngine.Vector3.Distance(currentBuilding.transform.position, streetP.transform.Find("right1").position);
            if (!(dist1 <= dist2))
            {
                print("Yes, dist1 is > dist2");
                // Barrage at spot 1 on StreetB: the overflowing building is replaced by a copy of
                // the main street's first building turned a further 90 degrees. A copy of the main
                // street's last building and a copy of StreetA's first building, mirrored, are
                // also added.
                if (streetBarrageIndex == 1)
                {
                    if ((streetP.name == "StreetB"))
                    {
                        UnityEngine.Object.Destroy((UnityEngine.Object) buildings[y]);
                        buildings[y] = UnityEngine.Object.Instantiate(slfbuilding);
                        currentBuilding = ((UnityEngine.GameObject) buildings[y]);
                        currentBuilding.transform.position = lastBuilding.transform.Find("right").position;
                        currentBuilding.transform.Rotate((float) 0, (float) 90, (float) 0);
                        UnityEngine.GameObject sllbuildingTemp = ((UnityEngine.GameObject) Instantiate(sllbuilding));
                        sllbuildingTemp.transform.position = sllbuilding.transform.Find("right").position;
                        sllbuildingTemp.transform.eulerAngles = streetP.transform.eulerAngles;
                        sllbuildingTemp.transform.Rotate((float) 0, (float) 0, (float) 0);
                        UnityEngine.GameObject alfbuildingTemp = ((UnityEngine.GameObject) Instantiate(alfbuilding));
                        alfbuildingTemp.transform.eulerAngles = streetP.transform.eulerAngles;
                        UnityEngine.Vector3 scale = alfbuildingTemp.transform.localScale;
                        // Negating one scale axis mirrors the copy, so the same prefab can face
                        // the other way.
                        scale.z = -scale.z;
                        alfbuildingTemp.transform.localScale = scale;
                    }
                }
                else if (streetBarrageIndex == 2)
                {
                    if ((streetP.name == "StreetA"))
                    {
                        UnityEngine.GameObject allbuildingTemp = ((UnityEngine.GameObject) Instantiate(allbuilding));
                        allbuildingTemp.transform.position = streetP.transform.Find("left2").position;
                        allbuildingTemp.transform.eulerAngles = streetP.transform.eulerAngles;
                        allbuildingTemp.transform.Rotate((float) 0, (float) (-90), (float) 0);
                        UnityEngine.Vector3 localPos = allbuildingTemp.transform.localPosition;
                        localPos.z = checked(localPos.z - 2);
                        allbuildingTemp.transform.localPosition = localPos;
                    }
                    if ((streetP.name == "StreetB"))
                    {
                        UnityEngine.Object.Destroy((UnityEngine.Object) buildings[y]);
                        buildings[y] = UnityEngine.Object.Instantiate(slfbuilding);
                        currentBuilding = ((UnityEngine.GameObject) buildings[y]);
                        currentBuilding.transform.position = lastBuilding.transform.Find("right").position;
                        currentBuilding.transform.Rotate((float) 0, (float) 90, (float) 0);
                        UnityEngine.GameObject blfbuildingTemp = ((UnityEngine.GameObject) Instantiate(blfbuilding));
                        blfbuildingTemp.transform.eulerAngles = streetP.transform.eulerAngles;
                        UnityEngine.Vector3 scale = blfbuildingTemp.transform.localScale;
                        scale.z = -scale.z;
                        blfbuildingTemp.transform.localScale = scale;
                        blfbuildingTemp.transform.Rotate((float) 0, (float) 90, (float) 0);
                    }
                }
                else if (streetBarrageIndex == 3)
                {
                    if ((streetP.name == "StreetB"))
                    {
                        UnityEngine.GameObject bllbuildingTemp = ((UnityEngine.GameObject) Instantiate(bllbuilding));
                        bllbuildingTemp.transform.position = streetP.transform.Find("left2").position;
                        bllbuildingTemp.transform.eulerAngles = streetP.transform.eulerAngles;
                        bllbuildingTemp.transform.Rotate((float) 0, (float) (-90), (float) 0);
                        UnityEngine.Vector3 localPos = bllbuildingTemp.transform.localPosition;
                        localPos.x = checked(localPos.x - 2);
                        bllbuildingTemp.transform.localPosition = localPos;
                        UnityEngine.GameObject slfbuildingTemp = ((UnityEngine.GameObject) Instantiate(slfbuilding));
                        slfbuildingTemp.transform.position = streetRight2Pos;
                        UnityEngine.Vector3 scale = slfbuildingTemp.transform.localScale;
                        scale.z = -scale.z;
                        slfbuildingTemp.transform.localScale = scale;
                        slfbuildingTemp.transform.Rotate((float) 0, (float) 90, (float) 0);
                    }
                }
                // The street is scaled along x so that its length fits the row: new x scale =
                // (left1-to-building-right distance - 4.5) / left-to-right distance * old x scale.
                // For example, a span of 100 at scale 1 with the row ending 80.5 from left1 gives
                // 0.76.
                streetLefttoRight = UnityEngine.Vector3.Distance(streetP.transform.Find("left").position, streetP.transform.Find("right").position);
                streetLeft1toCBuildingRight = UnityEngine.Vector3.Distance(streetP.transform.Find("left1").position, currentBuilding.transform.Find("right").position);
                UnityEngine.Vector3 streetScale = streetP.transform.localScale;
                streetScale.x = (streetLeft1toCBuildingRight - 4.5f) / streetLefttoRight * streetScale.x;
                // Find only returns descendants of streetP, so every marker moves with this scale;
                // right2, carPos and triggerItem read later in this method, and "right" read by
                // PositionStreets, all reflect the fitted street.
                streetP.transform.localScale = streetScale;
                checked
                {
                    // The overflowing building at index y stays in the row as its last member.
                    numBuildings = y;
                    // Side streets only, and every barrage value does the same here: a copy of the
                    // last left building turned -90 goes at that building's right end as a corner
                    // piece, and a mirrored copy of the first building turned 90 goes at right2.
                    if (streetBarrageIndex == 1)
                    {
                        if ((streetP.name == "StreetA"))
                        {
                            UnityEngine.GameObject cornerBuildingTemp = ((UnityEngine.GameObject) Instantiate(allbuilding));
                            cornerBuildingTemp.transform.position = allbuilding.transform.Find("right").position;
                            cornerBuildingTemp.transform.Rotate((float) 0, (float) (-90), (float) 0);
                            UnityEngine.GameObject buildingFlipTemp = ((UnityEngine.GameObject) Instantiate((UnityEngine.Object) buildings[0]));
                            buildingFlipTemp.transform.position = streetP.transform.Find("right2").position;
                            buildingFlipTemp.transform.Rotate((float) 0, (float) 90, (float) 0);
                            UnityEngine.Vector3 scale = buildingFlipTemp.transform.localScale;
                            scale.z = -scale.z;
                            buildingFlipTemp.transform.localScale = scale;
                        }
                        if ((streetP.name == "StreetB"))
                        {
                            // StreetB re-reads buildings[y] because the overflow step may have
                            // replaced that entry.
                            currentBuilding = ((UnityEngine.GameObject) buildings[y]);
                            UnityEngine.GameObject cornerBuildingTemp = ((UnityEngine.GameObject) Instantiate(currentBuilding));
                            cornerBuildingTemp.transform.position = currentBuilding.transform.Find("right").position;
                            cornerBuildingTemp.transform.Rotate((float) 0, (float) (-90), (float) 0);
                            UnityEngine.GameObject buildingFlipTemp = ((UnityEngine.GameObject) Instantiate((UnityEngine.Object) buildings[0]));
                            buildingFlipTemp.transform.position = streetP.transform.Find("right2").position;
                            buildingFlipTemp.transform.Rotate((float) 0, (float) 90, (float) 0);
                            UnityEngine.Vector3 scale = buildingFlipTemp.transform.localScale;
                            scale.z = -scale.z;
                            buildingFlipTemp.transform.localScale = scale;
                        }
                    }
                    else if (streetBarrageIndex == 2)
                    {
                        if ((streetP.name == "StreetA"))
                        {
                            UnityEngine.GameObject cornerBuildingTemp = ((UnityEngine.GameObject) Instantiate(allbuilding));
                            cornerBuildingTemp.transform.position = allbuilding.transform.Find("right").position;
                            cornerBuildingTemp.transform.Rotate((float) 0, (float) (-90), (float) 0);
                            UnityEngine.GameObject buildingFlipTemp = ((UnityEngine.GameObject) Instantiate((UnityEngine.Object) buildings[0]));
                            buildingFlipTemp.transform.position = streetP.transform.Find("right2").position;
                            buildingFlipTemp.transform.Rotate((float) 0, (float) 90, (float) 0);
                            UnityEngine.Vector3 scale = buildingFlipTemp.transform.localScale;
                            scale.z = -scale.z;
                            buildingFlipTemp.transform.localScale = scale;
                        }
                        if ((streetP.name == "StreetB"))
                        {
                            currentBuilding = ((UnityEngine.GameObject) buildings[y]);
                            UnityEngine.GameObject cornerBuildingTemp = ((UnityEngine.GameObject) Instantiate(currentBuilding));
                            cornerBuildingTemp.transform.position = currentBuilding.transform.Find("right").position;
                            cornerBuildingTemp.transform.Rotate((float) 0, (float) (-90), (float) 0);
                            UnityEngine.GameObject buildingFlipTemp = ((UnityEngine.GameObject) Instantiate((UnityEngine.Object) buildings[0]));
                            buildingFlipTemp.transform.position = streetP.transform.Find("right2").position;
                            buildingFlipTemp.transform.Rotate((float) 0, (float) 90, (float) 0);
                            UnityEngine.Vector3 scale = buildingFlipTemp.transform.localScale;
                            scale.z = -scale.z;
                            buildingFlipTemp.transform.localScale = scale;
                        }
                    }
                    else if (streetBarrageIndex == 3)
                    {
                        if ((streetP.name == "StreetA"))
                        {
                            UnityEngine.GameObject cornerBuildingTemp = ((UnityEngine.GameObject) Instantiate(allbuilding));
                            cornerBuildingTemp.transform.position = allbuilding.transform.Find("right").position;
                            cornerBuildingTemp.transform.Rotate((float) 0, (float) (-90), (float) 0);
                            UnityEngine.GameObject buildingFlipTemp = ((UnityEngine.GameObject) Instantiate((UnityEngine.Object) buildings[0]));
                            buildingFlipTemp.transform.position = streetP.transform.Find("right2").position;
                            buildingFlipTemp.transform.Rotate((float) 0, (float) 90, (float) 0);
                            UnityEngine.Vector3 scale = buildingFlipTemp.transform.localScale;
                            scale.z = -scale.z;
                            buildingFlipTemp.transform.localScale = scale;
                        }
                        if ((streetP.name == "StreetB"))
                        {
                            currentBuilding = ((UnityEngine.GameObject) buildings[y]);
                            UnityEngine.GameObject cornerBuildingTemp = ((UnityEngine.GameObject) Instantiate(currentBuilding));
                            cornerBuildingTemp.transform.position = currentBuilding.transform.Find("right").position;
                            cornerBuildingTemp.transform.Rotate((float) 0, (float) (-90), (float) 0);
                            UnityEngine.GameObject buildingFlipTemp = ((UnityEngine.GameObject) Instantiate((UnityEngine.Object) buildings[0]));
                            buildingFlipTemp.transform.position = streetP.transform.Find("right2").position;
                            buildingFlipTemp.transform.Rotate((float) 0, (float) 90, (float) 0);
                            UnityEngine.Vector3 scale = buildingFlipTemp.transform.localScale;
                            scale.z = -scale.z;
                            buildingFlipTemp.transform.localScale = scale;
                        }
                    }
                    // Saved after the rescale, for StreetB's spot-3 corner.
                    if ((streetP.name == "Street"))
                        streetRight2Pos = streetP.transform.Find("right2").position;
                    // Ends the left row; any remaining draws of the 20 are skipped.
                    break;
                }
            }
        }
        checked
        {
            // Right row: each left-row building from 0 to numBuildings is copied and turned a
            // further 180 degrees relative to its original.
            for (int x = 0; x <= numBuildings; x++)
            {
                buildingTempB = ((UnityEngine.GameObject) Instantiate((UnityEngine.Object) buildings[x]));
                buildingTempB.transform.Rotate((float) 0, (float) 180, (float) 0);
                buildingsTemp.Add(buildingTempB);
            }
            // The copies are chained in the same order, starting at right2 instead of left1.
            for (int x = 0; x <= numBuildings; x++)
                if (x == 0)
                {
                    currentBuilding = ((UnityEngine.GameObject) buildingsTemp[x]);
                    currentBuilding.transform.position = streetP.transform.Find("right2").position;
                }
                else
                {
                    currentBuilding = ((UnityEngine.GameObject) buildingsTemp[x]);
                    lastBuildingR = ((UnityEngine.GameObject) buildingsTemp[checked(x - 1)]);
                    currentBuilding.transform.position = lastBuildingR.transform.Find("right").position;
                }
            // Kept for the next call: StreetB starts from StreetA's last right-row building.
            lastBuildingR = ((UnityEngine.GameObject) buildingsTemp[numBuildings]);
            // Reseeding with the same value as Awake makes tile removal, car types and car offsets
            // draw the same sequence on every street of a level, since no other draws come between
            // here and the end of the car loop.
            UnityEngine.Random.seed = checked(this.levelIndex * 2);
            int buildingOrTile = 0;
            // Each of the 12 tile pairs street{e}/streetP{e}, and then each of the 10 tiles
            // streetN{e}, is removed when its coin flip gives 1. The street prefab must contain
            // every one of these children, because Find returning null would make the gameObject
            // access throw.
            for (int e = 1; e <= 12; e++)
            {
                buildingOrTile = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)));
                if (buildingOrTile == 1)
                {
                    UnityEngine.Object.Destroy(streetP.transform.Find(RuntimeServices.op_Addition("street", e)).gameObject);
                    UnityEngine.Object.Destroy(streetP.transform.Find(RuntimeServices.op_Addition("streetP", e)).gameObject);
                }
            }
            for (int e = 1; e <= 10; e++)
            {
                buildingOrTile = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)));
                if (buildingOrTile == 1)
                    UnityEngine.Object.Destroy(streetP.transform.Find(RuntimeServices.op_Addition("streetN", e)).gameObject);
            }
            UnityEngine.GameObject carTemp = null;
            UnityEngine.Vector3 carPos = new UnityEngine.Vector3((float) 0, (float) 0, (float) 0);
            UnityEngine.Vector3 carRot = new UnityEngine.Vector3((float) 0, (float) 0, (float) 0);
            int carYRot = 0;
            // Eight cars, one for each of the markers carPos1..carPos8; Range(1, 7) picks prefab
            // carP1..carP6, and the same number selects the offset range and height below.
            for (int e = 1; e < 9; e++)
            {
                buildingOrTile = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 7)));
                carTemp = ((UnityEngine.GameObject) Instantiate(Resources.Load(RuntimeServices.op_Addition("prefabs/cars/carP", buildingOrTile), typeof(UnityEngine.GameObject))));
                // The marker's own local position is read before the car is parented to it; after
                // one axis gets an offset and y is replaced, it becomes the car's local position
                // under that marker.
                carPos = streetP.transform.Find(RuntimeServices.op_Addition("carPos", e)).transform.localPosition;
                carRot = streetP.transform.Find(RuntimeServices.op_Addition("carPos", e)).transform.eulerAngles;
                carTemp.transform.parent = streetP.transform.Find(RuntimeServices.op_Addition("carPos", e)).transform;
                carYRot = UnityEngine.Random.Range(0, 360);
                // For each type, a coin flip picks the sign, Range gives the offset size (type 1:
                // 0..29, 2: 0..24, 3: 0..29, 4: 0..4, 5: 0..9, 6: 0..34), and y gets a
                // type-specific height. rotation is a quaternion, so rotation.y stays within -1..1
                // and never equals 180; yaw 0 gives 0 and uses z, while yaw 90 gives about 0.707
                // and uses x.
                if (buildingOrTile == 1)
                {
                    // Range(0, 2) yields 0 or 1, so 1 means a positive offset.
                    if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
                        if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                            carPos.x = checked((float) UnityEngine.Random.Range(0, 30));
                        else
                            carPos.z = UnityEngine.Random.Range(0, 30);
                    else if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                        carPos.x = checked(0 - UnityEngine.Random.Range(0, 30));
                    else
                        carPos.z = checked(0 - UnityEngine.Random.Range(0, 30));
                    carPos.y = 3.94f;
                }
                else if (buildingOrTile == 2)
                {
                    if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
                        if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                            carPos.x = checked((float) UnityEngine.Random.Range(0, 25));
                        else
                            carPos.z = UnityEngine.Random.Range(0, 25);
                    else if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                        carPos.x = checked(0 - UnityEngine.Random.Range(0, 25));
                    else
                        carPos.z = checked(0 - UnityEngine.Random.Range(0, 25));
                    carPos.y = 7.2f;
                }
                else if (buildingOrTile == 3)
                {
                    if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
                        if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                            carPos.x = checked((float) UnityEngine.Random.Range(0, 30));
                        else
                            carPos.z = UnityEngine.Random.Range(0, 30);
                    else if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                        carPos.x = checked(0 - UnityEngine.Random.Range(0, 30));
                    else
                        carPos.z = checked(0 - UnityEngine.Random.Range(0, 30));
                    carPos.y = 4.51f;
                }
                else if (buildingOrTile == 4)
                {
                    if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
                        if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                            carPos.x = checked((float) UnityEngine.Random.Range(0, 5));
                        else
                            carPos.z = UnityEngine.Random.Range(0, 5);
                    else if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                        carPos.x = checked(0 - UnityEngine.Random.Range(0, 5));
                    else
                        carPos.z = checked(0 - UnityEngine.Random.Range(0, 5));
                    carPos.y = 10.02f;
                }
                else if (buildingOrTile == 5)
                {
                    if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
                        if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                            carPos.x = checked((float) UnityEngine.Random.Range(0, 10));
                        else
                            carPos.z = UnityEngine.Random.Range(0, 10);
                    else if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                        carPos.x = checked(0 - UnityEngine.Random.Range(0, 10));
                    else
                        carPos.z = checked(0 - UnityEngine.Random.Range(0, 10));
                    carPos.y = 10.11f;
                }
                else
                {
                    if (UnityEngine.Mathf.Round(UnityEngine.Random.Range(0, 2)) == 1)
                        if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                            carPos.x = checked((float) UnityEngine.Random.Range(0, 35));
                        else
                            carPos.z = UnityEngine.Random.Range(0, 35);
                    else if ((streetP.transform.rotation.y != 0) && (streetP.transform.rotation.y != 180))
                        carPos.x = checked(0 - UnityEngine.Random.Range(0, 35));
                    else
                        carPos.z = checked(0 - UnityEngine.Random.Range(0, 35));
                    carPos.y = 4.75f;
                }
                carTemp.transform.localPosition = carPos;
                // Sets a world pitch of 270 with a random yaw of 0..359; eulerAngles is in world
                // space, so the marker's rotation has no effect on it.
                carTemp.transform.eulerAngles = new UnityEngine.Vector3((float) 270, (float) carYRot, (float) 0);
            }
            //Buildings/triggers finish placing
            //Setup to place items in streets
            UnityEngine.GameObject streetItemTemp = null;
            // Pickups use their own seeds, built from levelIndex, streetIndexID and the slot
            // number, so each street gets a repeatable set.
            UnityEngine.Random.seed = checked(levelIndex + (streetIndexID * 2));
            int temprand = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)));
            for (int e = 1; e < 5; e++)
            {
                // Slot e shows an item when a draw with seed levelIndex + streetIndexID + 2e gives
                // 1. Its type then comes from seed ... + e + 2 (ammo on 1), or otherwise from seed
                // ... + e + 4, where 1..4 give adrenaline, energy, medkit or bandage. At e = 2 the
                // first two seeds are equal, so the second draw repeats the first and a slot-2
                // item is always ammo.
                UnityEngine.Random.seed = checked(levelIndex + streetIndexID + (e * 2));
                temprand = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)));
                if (temprand == 1)
                {
                    UnityEngine.Random.seed = checked(levelIndex + streetIndexID + e + 2);
                    temprand = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 3)));
                    if (temprand == 1)
                        streetItemTemp = ((UnityEngine.GameObject) Instantiate(streetItemAmmo, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
                    else
                    {
                        UnityEngine.Random.seed = checked(levelIndex + streetIndexID + e + 4);
                        temprand = checked((int) UnityEngine.Mathf.Round(UnityEngine.Random.Range(1, 5)));
                        if (temprand == 1)
                            streetItemTemp = ((UnityEngine.GameObject) Instantiate(streetItemAdrenaline, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
                        else if (temprand == 2)
                            streetItemTemp = ((UnityEngine.GameObject) Instantiate(streetItemEnergy, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
                        else if (temprand == 3)
                            streetItemTemp = ((UnityEngine.GameObject) Instantiate(streetItemMedKit, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
                        else
                            streetItemTemp = ((UnityEngine.GameObject) Instantiate(streetItemBandage, UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity));
                    }
                    // The item sits at the triggerItem marker's origin. The marker's local z is
                    // then replaced by a random float from -4.5 to 4.5, which moves the item
                    // across the street with it.
                    streetItemTemp.transform.parent = streetP.transform.Find(RuntimeServices.op_Addition("triggerItem", e)).transform;
                    streetItemTemp.transform.localPosition = UnityEngine.Vector3.zero;
                    float randomItemPosZdiff = UnityEngine.Random.Range(-4.5f, 4.5f);
                    UnityEngine.Vector3 itemMarkerPos = streetP.transform.Find(RuntimeServices.op_Addition("triggerItem", e)).transform.localPosition;
                    streetP.transform.Find(RuntimeServices.op_Addition("triggerItem", e)).transform.localPosition = new UnityEngine.Vector3(itemMarkerPos.x, itemMarkerPos.y, randomItemPosZdiff);
                    // The random yaw is drawn from the most recently reseeded sequence.
                    streetItemTemp.transform.eulerAngles = new UnityEngine.Vector3((float) 0, (float) UnityEngine.Random.Range(0, 360), (float) 0);
                }
            }
        }
    }
    
    /// <summary>
    /// Writes the level index back on quit; nothing in this class changes it after loading, so it
    /// stores the value read in Awake, or 1.
    /// </summary>
    public virtual void OnApplicationQuit()
    {
        SaveStreetBuilderState();
    }
    
    /// <summary>
    /// Reads the stored index; an index above 46 switches to scene 5, but Awake still builds with
    /// that index in the current frame.
    /// </summary>
    public virtual void LoadStreetBuilderState()
    {
        levelIndex = PlayerPrefs.GetInt("Level Index");
        if (levelIndex > 46)
            Application.LoadLevel(5);
    }
    
    /// <summary>
    /// Writes the current levelIndex under the same key that Awake checks.
    /// </summary>
    public virtual void SaveStreetBuilderState()
    {
        PlayerPrefs.SetInt("Level Index", levelIndex);
    }
}
