/*
 * Drives the player's ship: while the input is held it fires a spread of shots on a frame counter,
 * and trigger contacts with enemy shots, enemy ships and pickups change its HP, shield, power-up
 * levels, coins and star-power timer. Start reads the ship type to set each power-up's cap, then
 * replays the stored item counts through the same Increase methods that pickups call, so saved
 * items and pickups follow one set of clamping rules. Update reads the bullet levels those methods
 * set and counts down the star-power timer that OnTriggerEnter2D starts. GameOver and LeaveScene
 * both strip the physics components and stop firing before handing off to ManagerGame or to a
 * position tween.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class Starship : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, which runs before any Start in the scene, so other scripts can reach the ship
    /// through it from their Start onward; ClickDown and ClickRelease also go through it.
    /// </summary>
    public static Starship Instance { get; private set; }

    /// <summary>
    /// Cached in Awake and used for every spawn position, rotation and parenting below.
    /// </summary>
    private Transform myTransform;

    //Controle
    [HideInInspector]
    public bool isHolding = false;

    //Tiro
    private int CountsToShot = 0;
    /// <summary>
    /// A count of frames, not seconds, that Update waits between shots, so the fire rate follows
    /// the frame rate; only IncreaseItemFastBullets lowers it.
    /// </summary>
    private int CountBetweenShots = 40;
    /// <summary>
    /// Shot picks one of these four prefabs by amountStrongBullets: level 0 uses 01, 1 uses 02, 2
    /// uses 03, and 3 or more uses 04.
    /// </summary>
    public GameObject prefabShot01;
    public GameObject prefabShot02;
    public GameObject prefabShot03;
    public GameObject prefabShot04;

    /// <summary>
    /// Spawn point for every shot; its world position is read at the moment Shot runs, so it moves
    /// with the ship.
    /// </summary>
    public GameObject positionShot;

    //Sistema de HP
    public int HP;

    //Explosão
    public GameObject prefabExplosion;

    //Bola de energia
    public GameObject prefabEnergyBall;
    /// <summary>
    /// Energy ball level from 0 to 3: levels 1 and 2 each spawn a ball, level 3 lets the balls
    /// shoot.
    /// </summary>
    private int amountEnergyBall = 0;

    //Contador de itens
    private int amountFastBullets = 0;
    /// <summary>
    /// Selects the spread in Shot: 0 fires one shot, 1 two side by side 0.2 apart, 2 three fanned
    /// at 0 and plus or minus 30 degrees, 3 five by adding plus or minus 90.
    /// </summary>
    private int amountMoreBullets = 0;
    /// <summary>
    /// Number of hits the shield still absorbs; each absorbed hit lowers it by one and steps the
    /// shield colour down.
    /// </summary>
    private int amountShield = 0;

    //Escudo
    public GameObject shield;
    /// <summary>
    /// Its colour shows the current shield level and is set both when the shield grows and when a
    /// hit weakens it.
    /// </summary>
    public tk2dSprite spriteAnimShield;

    //Tipo de tiro
    public int amountStrongBullets = 0;

    //Star Power
    public int amountStarPowerCounter = 0;
    /// <summary>
    /// Update rewrites this sprite's colour every frame, so a colour set on it elsewhere does not
    /// last.
    /// </summary>
    public tk2dSprite spriteShip;

    //Click
    public BoxCollider colliderButton;
    /// <summary>
    /// Hidden by LeaveScene.
    /// </summary>
    public GameObject buttonHoldGameObj;

    //Leaving
    public TweenPosition scriptTweenPosition;

    //Text Get Item
    public GameObject prefabTextGetItem;

    //Text Get Coin
    public GameObject prefabTextGetCoin;

    //Level FastBullets
    private int maxLevelFastBullets;

    //Level StrongBullets
    private int maxLevelStrongBullets;

    //Level MoreBullets
    private int maxLevelMoreBullets;

    //Level Shield
    private int maxLevelShield;

    //Dynamite Prefab
    public GameObject prefabDynamiteExplosion;

    /// <summary>
    /// Runs before any Start, so Instance and the cached transform are ready when Start and other
    /// scripts use them.
    /// </summary>
    void Awake()
    {
        Instance = this;
        myTransform = transform;
    }

    // Use this for initialization
    void Start()
    {
        //Define os níveis corretos em cada item:
        if (MyUtil.shipType == MyUtil.ShipType.Ship0)
        {
            // Ship0 caps: fast bullets 2 levels (interval 40 down to 24 frames), strong bullets 1
            // (prefab 01 or 02), more bullets 1 (one or two parallel shots), shield 1 hit.
            maxLevelFastBullets = 2;
            maxLevelStrongBullets = 1;
            maxLevelMoreBullets = 1;
            maxLevelShield = 1;
        }
        else if (MyUtil.shipType == MyUtil.ShipType.Ship2)
        {
            // Ship2 caps: strong bullets 3 reaches prefabShot04, more bullets 2 gives the
            // three-way fan, and the shield absorbs 2 hits.
            maxLevelFastBullets = 2;
            maxLevelStrongBullets = 3;
            maxLevelMoreBullets = 2;
            maxLevelShield = 2;
        }
        else if (MyUtil.shipType == MyUtil.ShipType.Ship4)
        {
            // Ship4 is the only type whose caps open the five-shot spread and a three-hit shield.
            maxLevelFastBullets = 3;
            maxLevelStrongBullets = 3;
            maxLevelMoreBullets = 3;
            maxLevelShield = 3;
        }
        else
        {
            // Only Ship0, Ship2 and Ship4 have limits defined; any other ship type stops the scene
            // here rather than play with zero limits.
            throw new System.Exception("!!! ERRO !!! Starship - Tipo de nave incompatível");
        }

        // The caps above must already be set here, since each Increase call clamps against them
        // and with their default of 0 no stored item would apply. Replaying through the pickup
        // methods spawns the same balls, shield colour and fire interval a pickup would; stored
        // counts past a cap have no effect.
        ManagerStorage ms = ManagerStorage.Instance;

        IncreaseItemEnergyBall(ms.GetItemEnergyBall());
        IncreaseItemFastBullets(ms.GetItemFastBullets());
        IncreaseItemMoreBullets(ms.GetItemMoreBullets());
        IncreaseItemShield(ms.GetItemShield());
        IncreaseItemStrongBullets(ms.GetItemStrongBullets());
        // The magnetic field is stored as a flag: only a value of exactly 1 turns it on.
        if (ms.GetItemMagneticField() == 1)
        {
            IncreaseItemMagnetic();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While held, fires once every CountBetweenShots frames, so with the default 40 the first
        // shot comes on the 40th held frame. CountsToShot is not reset on release, so a new hold
        // fires after the remaining frames rather than a full interval. Using >= keeps firing when
        // a fast-bullets pickup drops the interval below the current count, e.g. count 35 and
        // interval now 32 fires on the next frame.
        if (isHolding)
        {
            CountsToShot++;
            if (CountsToShot >= CountBetweenShots)
            {
                CountsToShot = 0;
                Shot();
            }
        }

        // Star-power timer in frames, started at 1000 by the star pickup. The counter is lowered
        // before the test, so values 999 to 100 give 900 frames of random opaque colours, and
        // values 99 to 0 give 100 frames of toggling between fully opaque and fully transparent
        // each frame.
        if(amountStarPowerCounter>0)
        {
            amountStarPowerCounter--;

            if (amountStarPowerCounter < 100)
            {
                if (spriteShip.color.a <= 0.5f)
                {
                    spriteShip.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    spriteShip.color = new Color(1, 1, 1, 0);
                }
            }
            else
            {
                spriteShip.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1);
            }
        }
        else
        {
            // Outside star power the ship is reset to opaque white every frame, which also ends
            // the blink at whatever alpha it stopped on.
            spriteShip.color = new Color(1, 1, 1, 1);
        }        
    }

    /// <summary>
    /// Spawns the current pattern once: the prefab follows amountStrongBullets and the spread
    /// follows amountMoreBullets, as listed at the fields. Side shots are rotated plus or minus 30
    /// and 90 degrees about z from the ship's own rotation, while centre and parallel shots use the
    /// identity rotation whatever the ship's rotation is.
    /// </summary>
    public void Shot()
    {
        if (amountStrongBullets == 0)
        {
            if (amountMoreBullets == 0)
            {
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.identity);
            }
            else if (amountMoreBullets == 1)
            {
                // Two parallel shots 0.1 either side of the spawn point, e.g. a spawn x of 2.0
                // gives shots at 2.1 and 1.9.
                Instantiate(prefabShot01, new Vector3(positionShot.transform.position.x + 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot01, new Vector3(positionShot.transform.position.x - 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
            }
            else if (amountMoreBullets == 2)
            {
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z+30f));
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z-30f));
            }
            else
            {
                // Reached for any spread level above 2, so it is the widest pattern whatever the
                // level.
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 90f));
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 90f));
            }
        }
        else if (amountStrongBullets == 1)
        {
            if (amountMoreBullets == 0)
            {
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.identity);
            }
            else if (amountMoreBullets == 1)
            {
                Instantiate(prefabShot02, new Vector3(positionShot.transform.position.x + 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot02, new Vector3(positionShot.transform.position.x - 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
            }
            else if (amountMoreBullets == 2)
            {
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
            }
            else
            {
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 90f));
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 90f));
            }
        }
        else if (amountStrongBullets == 2)
        {
            if (amountMoreBullets == 0)
            {
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.identity);
            }
            else if (amountMoreBullets == 1)
            {
                Instantiate(prefabShot03, new Vector3(positionShot.transform.position.x + 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot03, new Vector3(positionShot.transform.position.x - 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
            }
            else if (amountMoreBullets == 2)
            {
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
            }
            else
            {
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 90f));
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 90f));
            }
        }
        else
        {
            // Reached for strong-bullet level 3 and any higher value; the caps stop the level at
            // 3.
            if (amountMoreBullets == 0)
            {
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.identity);
            }
            else if (amountMoreBullets == 1)
            {
                Instantiate(prefabShot04, new Vector3(positionShot.transform.position.x + 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot04, new Vector3(positionShot.transform.position.x - 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
            }
            else if (amountMoreBullets == 2)
            {
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
            }
            else
            {
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 90f));
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 90f));
            }
        }        
    }

    /// <summary>
    /// Dispatches on the other collider's tag; each pickup is destroyed first, then its label,
    /// sound and effect follow. The MAX label is chosen by comparing the level before the increase,
    /// so a pickup already at the cap shows MAX and changes nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.tag == "EnemyShot")
        {
            // The enemy shot is removed even under star power, so it cannot trigger again.
            Destroy(coll.gameObject);

            if (amountStarPowerCounter <= 0)
            {
                // Set for any hit outside star power, including one the shield absorbs.
                MyUtil.hasBeenHit = true;

                if (amountShield > 0)
                {
                    ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ShieldDisable);

                    // An absorbed hit steps the shield down one level: 3 to 2 shows
                    // COLOR_SHIELD_2, 2 to 1 shows COLOR_SHIELD_1, and 1 to 0 hides the shield
                    // object.
                    if (amountShield == 3)
                    {
                        shield.SetActive(true);
                        spriteAnimShield.color = MyUtil.COLOR_SHIELD_2;
                        amountShield--;
                    }
                    else if (amountShield == 2)
                    {
                        shield.SetActive(true);
                        spriteAnimShield.color = MyUtil.COLOR_SHIELD_1;
                        amountShield--;
                    }
                    else if (amountShield == 1)
                    {
                        shield.SetActive(false);
                        spriteAnimShield.color = MyUtil.COLOR_SHIELD_1;
                        amountShield--;
                    }
                }
                else
                {
                    // Reached only with no shield left; GameOver runs once HP is 0 or below.
                    HP--;
                    if (HP <= 0)
                    {
                        GameOver();
                    }
                }
            }            
        }
        else if (coll.tag == "EnemyShip")
        {
            // Touching an enemy ship ignores any shield and remaining HP and ends the game at once
            // unless star power is on; the enemy ship itself is not destroyed here.
            if (amountStarPowerCounter <= 0)
            {
                MyUtil.hasBeenHit = true;

                HP = 0;
                GameOver();
            }            
        }
        else if (coll.tag == "ItemCoin")
        {
            Destroy(coll.gameObject);

            // Floating coin label 0.8 above the ship and 0.4 lower on z, removed after 1.5 through
            // ManagerTime's coroutine run on this ship.
            GameObject text = (GameObject)Instantiate(prefabTextGetCoin, new Vector3(myTransform.position.x, myTransform.position.y + 0.8f, myTransform.position.z - 0.4f), Quaternion.identity);
            StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(1.5f, () => { Destroy(text); }));

            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingCoin);

            // The coin total lives on ManagerGame, not on the ship.
            ManagerGame.Instance.amountCoins++;
        }
        else if (coll.tag == "ItemFriend")
        {
            Destroy(coll.gameObject);

            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);
            // Energy balls go up to level 3, where the third pickup lets the balls shoot; as with
            // the other items, MAX is announced once a pickup no longer has an effect.
            if (amountEnergyBall == 3)
            {
                InstantiateNameItem("ENERGY\nBALL\nMAX");
            }
            else
            {
                InstantiateNameItem("ENERGY\nBALL");
            }

            IncreaseItemEnergyBall(1);
        }
        else if (coll.tag == "ItemFastShot")
        {
            Destroy(coll.gameObject);

            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);
            if (amountFastBullets == maxLevelFastBullets)
            {
                InstantiateNameItem("FAST\nBULLETS\nMAX");
            }
            else
            {
                InstantiateNameItem("FAST\nBULLETS");
            }

            IncreaseItemFastBullets(1);
        }
        else if (coll.tag == "ItemMoreShot")
        {
            Destroy(coll.gameObject);

            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);
            if (amountMoreBullets == maxLevelMoreBullets)
            {
                InstantiateNameItem("MORE\nBULLETS\nMAX");
            }
            else
            {
                InstantiateNameItem("MORE\nBULLETS");
            }

            IncreaseItemMoreBullets(1);
        }
        else if (coll.tag == "ItemShield")
        {
            Destroy(coll.gameObject);

            // The enable sound plays even when the shield is already at its cap and the pickup
            // changes nothing.
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ShieldEnable);
            // maxLevelShield decides only this label; the real limit lives in IncreaseItemShield's
            // ship-type branches, so the two must be kept in agreement.
            if (amountShield == maxLevelShield)
            {
                InstantiateNameItem("SHIELD\nMAX");
            }
            else
            {
                InstantiateNameItem("SHIELD");
            }

            IncreaseItemShield(1);
        }
        else if (coll.tag == "ItemMagnetic")
        {
            Destroy(coll.gameObject);

            // No MAX label: the magnetic field is a single flag, and picking it again just sets it
            // again.
            InstantiateNameItem("MAGNETIC\nFIELD");

            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);
            IncreaseItemMagnetic();
        }
        else if (coll.tag == "ItemUltraShot")
        {
            Destroy(coll.gameObject);

            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);
            if (amountStrongBullets == maxLevelStrongBullets)
            {
                InstantiateNameItem("STRONG\nBULLETS\nMAX");
            }
            else
            {
                InstantiateNameItem("STRONG\nBULLETS");
            }

            IncreaseItemStrongBullets(1);
        }
        else if (coll.tag == "ItemDynamite")
        {
            Destroy(coll.gameObject);

            InstantiateNameItem("DYNAMITE");
            // Spawns the explosion effect at the ship, then calls DestroyShip on every active
            // EnemyHP, since FindObjectsOfType skips inactive objects.
            Instantiate(prefabDynamiteExplosion, myTransform.position, Quaternion.identity);

            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);
            EnemyHP[] vetHp = FindObjectsOfType<EnemyHP>();
            for (int i = 0; i < vetHp.Length; i++)
            {
                vetHp[i].DestroyShip();
            }
        }
        else if (coll.tag == "ItemStar")
        {
            Destroy(coll.gameObject);

            InstantiateNameItem("STAR");
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);
            // A second star resets the timer to 1000 frames instead of adding to it.
            amountStarPowerCounter = 1000;
        }
    }

    /// <summary>
    /// Each Increase method applies one level per loop pass and skips levels past the cap, so
    /// amount may exceed what is left; zero or negative amounts do nothing.
    /// </summary>
    public void IncreaseItemFastBullets(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            if(amountFastBullets < maxLevelFastBullets)
            {
                // Each level takes 8 frames off the interval: with the Ship4 maximum of 3 levels
                // it drops from 40 to 16 frames, and with the maximum of 2 on Ship0 and Ship2 it
                // drops to 24.
                amountFastBullets++;
                //Reduz a quantidade de frames necessários para disparar
                CountBetweenShots -= 8;
            }            
        }        
    }

    /// <summary>
    /// Raises the spread level read by Shot, taking effect on the next shot.
    /// </summary>
    public void IncreaseItemMoreBullets(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            if (amountMoreBullets < maxLevelMoreBullets)
            {
                amountMoreBullets++;                
            }
        }
    }

    /// <summary>
    /// Uses its own ship-type branches, not maxLevelShield; each level activates the shield object,
    /// which a hit hides again once the level falls to 0. A ship type outside the three branches
    /// gets no shield.
    /// </summary>
    public void IncreaseItemShield(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            // Shield levels per ship: Ship0 holds 1, Ship2 holds 2, Ship4 holds 3; each level has
            // its own colour, COLOR_SHIELD_1 to COLOR_SHIELD_3.
            if(MyUtil.shipType == MyUtil.ShipType.Ship0)
            {
                if (amountShield==0)
                {
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_1;
                    amountShield++;                    
                }
            }
            else if (MyUtil.shipType == MyUtil.ShipType.Ship2)
            {
                if (amountShield == 0)
                {
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_1;
                    amountShield++;
                }
                else if (amountShield == 1)
                {
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_2;
                    amountShield++;
                }
            }
            else if(MyUtil.shipType == MyUtil.ShipType.Ship4)
            {
                if (amountShield == 0)
                {
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_1;
                    amountShield++;
                }
                else if (amountShield == 1)
                {
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_2;
                    amountShield++;
                }
                else if (amountShield == 2)
                {
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_3;
                    amountShield++;
                }
            }            
        }
    }

    /// <summary>
    /// Levels 1 and 2 spawn a ball 0.6 right, then 0.6 left of the ship; level 3 spawns nothing and
    /// sets canShot on every active Friend in the scene. Calls at level 3 have no effect.
    /// </summary>
    public void IncreaseItemEnergyBall(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            if (amountEnergyBall == 0)
            {
                GameObject energyBall = (GameObject)Instantiate(prefabEnergyBall, new Vector3(myTransform.position.x + 0.6f, myTransform.position.y, myTransform.position.z), Quaternion.identity);
                // Assigning the parent keeps the ball's world offset and moves it with the ship
                // from then on.
                energyBall.transform.parent = myTransform;
                amountEnergyBall++;
            }
            else if (amountEnergyBall == 1)
            {
                GameObject energyBall = (GameObject)Instantiate(prefabEnergyBall, new Vector3(myTransform.position.x - 0.6f, myTransform.position.y, myTransform.position.z), Quaternion.identity);
                energyBall.transform.parent = myTransform;
                amountEnergyBall++;
            }
            else if (amountEnergyBall == 2)
            {
                Friend[] vetFriend = FindObjectsOfType<Friend>();
                for (int k = 0; k < vetFriend.Length; k++)
                {
                    vetFriend[k].canShot = true;
                }
                amountEnergyBall++;
            }

        }
    }

    /// <summary>
    /// Only sets the flag on ManagerGame; nothing on the ship changes and nothing here clears it.
    /// </summary>
    public void IncreaseItemMagnetic()
    {
        ManagerGame.Instance.hasMagnetic = true;
    }

    /// <summary>
    /// Raises the level Shot uses to pick the prefab, taking effect on the next shot.
    /// </summary>
    public void IncreaseItemStrongBullets(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            if (amountStrongBullets < maxLevelStrongBullets)
            {
                amountStrongBullets++;
            }
        }
    }    

    /// <summary>
    /// Plays the explosion at the ship and removes its collider and rigidbody so no further
    /// triggers arrive. It blanks the press and release message names on the parent's tk2dUIItem
    /// and stops firing, then deactivates every child of the parent and reports to ManagerGame by
    /// level type. The ship must have a parent that carries a tk2dUIItem.
    /// </summary>
    public void GameOver()
    {
        Instantiate(prefabExplosion, gameObject.transform.position, Quaternion.identity);

        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GameOver);

        Destroy(GetComponent<BoxCollider2D>());
        Destroy(GetComponent<Rigidbody2D>());

        myTransform.parent.GetComponent<tk2dUIItem>().SendMessageOnDownMethodName = string.Empty;
        myTransform.parent.GetComponent<tk2dUIItem>().SendMessageOnReleaseMethodName = string.Empty;

        isHolding = false;

        // The ship is one of the parent's children, so this deactivates the ship itself as well,
        // and its Update stops with it.
        for (int i = 0; i < myTransform.parent.childCount; i++)
        {
            myTransform.parent.GetChild(i).gameObject.SetActive(false);
        }

        // Infinity levels report through GameOverInfinity; every other level type counts as a lost
        // level.
        if (MyUtil.levelType == MyUtil.LevelType.Infinity)
        {
            ManagerGame.Instance.GameOverInfinity();
        }
        else
        {
            ManagerGame.Instance.GameOverLevelLose();
        }
    }

    /// <summary>
    /// Shuts down physics and input like GameOver but keeps the ship active: it hides the hold
    /// button and tweens the ship's local position up to y 20 over 1.5 with ease-out, keeping x and
    /// z.
    /// </summary>
    public void LeaveScene()
    {
        Destroy(GetComponent<BoxCollider2D>());
        Destroy(GetComponent<Rigidbody2D>());

        myTransform.parent.GetComponent<tk2dUIItem>().SendMessageOnDownMethodName = string.Empty;
        myTransform.parent.GetComponent<tk2dUIItem>().SendMessageOnReleaseMethodName = string.Empty;

        isHolding = false;
        buttonHoldGameObj.SetActive(false);

        scriptTweenPosition.Configure(TweenStatic.TweenType.EaseOut, myTransform.localPosition, new Vector3(myTransform.localPosition.x, 20, myTransform.localPosition.z), 1.5f, false, null);
        scriptTweenPosition.Play(0);

        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GameWin);
    }

    /// <summary>
    /// Shows a floating label at the same offset as the coin text, sets its tk2dTextMesh text and
    /// schedules its removal after 1.5 through ManagerTime.
    /// </summary>
    public void InstantiateNameItem(string nameItem)
    {
        GameObject text = (GameObject)Instantiate(prefabTextGetItem, new Vector3(myTransform.position.x, myTransform.position.y + 0.8f, myTransform.position.z - 0.4f), Quaternion.identity);

        tk2dTextMesh myText = text.GetComponent<tk2dTextMesh>();
        myText.text = nameItem;
        // tk2dTextMesh shows a newly set text only after Commit.
        myText.Commit();

        StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(1.5f, () => { Destroy(text); }));
    }

    /// <summary>
    /// Starts holding fire and, if the round has not started, starts it through ManagerGame; it
    /// acts on Instance, the ship whose Awake ran last.
    /// </summary>
    public void ClickDown()
    {
        Starship.Instance.isHolding = true;
        if (!ManagerGame.Instance.isGameStarted)
        {
            ManagerGame.Instance.StartGame();
        }
    }

    /// <summary>
    /// Stops firing but keeps CountsToShot, so the next hold resumes the count.
    /// </summary>
    public void ClickRelease()
    {
        Starship.Instance.isHolding = false;
    }
}
