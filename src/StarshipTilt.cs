/*
 * Drives the player's ship. On each unpaused frame it advances a fire counter and spawns a bullet
 * volley when the counter reaches the current interval, then moves the ship from the device
 * accelerometer inside a fixed box. Start sets upgrade caps for the ship type, then replays stored
 * item levels through the same Increase methods that pickups use, so the caps must exist before
 * any level is raised. OnTriggerEnter2D switches on the other collider's tag to handle damage,
 * shield, coins, power-ups and the start point. The star counter it sets blocks damage and drives
 * the sprite color in Update. GameOver and LeaveScene both strip the ship's collider and rigidbody
 * before handing off to ManagerGame or a tween.
 */
using UnityEngine;

/// <summary>
/// Awake overwrites the static Instance property, so with several instances Instance returns the
/// one whose Awake ran last.
/// </summary>
public class StarshipTilt : MonoBehaviour
{
    //Self-reference
    public static StarshipTilt Instance { get; private set; }

    //Atributos
    Transform myTransform;

    /// <summary>
    /// Frames counted since the last volley; it only advances while the game is not paused and
    /// resets to 0 when a volley fires.
    /// </summary>
    int CountsToShot;
    /// <summary>
    /// Number of unpaused frames between volleys; it starts at 40 and each fast-bullet level
    /// subtracts 10, giving 30 at the Ship1 cap of 1 and 10 at the Ship3 cap of 3.
    /// </summary>
    int CountBetweenShots = 40;

    /// <summary>
    /// Shot chooses among the four prefabs by amountStrongBullets: level 0 uses this one, 1 uses
    /// prefabShot02, 2 uses prefabShot03, and 3 or more uses prefabShot04.
    /// </summary>
    public GameObject prefabShot01;
    public GameObject prefabShot02;
    public GameObject prefabShot03;
    public GameObject prefabShot04;

    /// <summary>
    /// Spawn point for every bullet; Shot reads its world position, places the rear shot 0.75 below
    /// it and offsets side-by-side shots 0.1 left and right.
    /// </summary>
    public GameObject positionShot;

    //Vida
    public int HP;

    //Prefabs efeito
    public GameObject prefabExplosion;
    /// <summary>
    /// IncreaseItemEnergyBall instantiates this as a child of the ship for the first two
    /// energy-ball levels, first 0.6 to the right and then 0.6 to the left.
    /// </summary>
    public GameObject prefabEnergyBall;

    //Controla os niveis atuais dos itens
    int amountEnergyBall;
    /// <summary>
    /// Energy-ball level from 0 to 3; it has no cap field and stops at 3 only because
    /// IncreaseItemEnergyBall has no branch for higher values.
    /// </summary>
    int amountFastBullets;
    int amountMoreBullets;
    /// <summary>
    /// Shield layers left; each enemy shot absorbed in OnTriggerEnter2D lowers it by one, and
    /// IncreaseItemShield raises it, stopping at 2 for Ship1 and 3 for Ship3.
    /// </summary>
    int amountShield;

    /// <summary>
    /// Active while amountShield is above 0 and hidden when the last layer is lost; the color of
    /// spriteAnimShield marks the current layer count.
    /// </summary>
    public GameObject shield;
    public tk2dSprite spriteAnimShield;

    /// <summary>
    /// Public, so other code can set it directly; through IncreaseItemStrongBullets it stays
    /// between 0 and maxLevelStrongBullets.
    /// </summary>
    public int amountStrongBullets;
    /// <summary>
    /// Frames of star power left; the star pickup sets it to 1000 and Update decrements it every
    /// frame, paused or not. While it is above 0, enemy shots and ship contacts do no damage.
    /// </summary>
    public int amountStarPowerCounter;

    /// <summary>
    /// Update rewrites this sprite's color every frame, so a color set elsewhere lasts at most one
    /// frame.
    /// </summary>
    public tk2dSprite spriteShip;
    /// <summary>
    /// Only LeaveScene uses it, to move the ship off screen.
    /// </summary>
    public TweenPosition scriptTweenPosition;
    /// <summary>
    /// Label prefabs spawned above the ship on pickups; each copy is destroyed through a callback
    /// passed to ManagerTime's WaitSomeSeconds with 1.5.
    /// </summary>
    public GameObject prefabTextGetItem;
    public GameObject prefabTextGetCoin;

    public Rigidbody2D starshipRigidbody;

    //Controla os niveis maximos dos itens que determinada nave pode chegar
    int maxLevelFastBullets;
    /// <summary>
    /// These caps stay 0 until Start assigns them by ship type. Fast, more and strong bullet
    /// Increase calls never raise a level while their cap is 0.
    /// </summary>
    int maxLevelStrongBullets;
    int maxLevelMoreBullets;
    int maxLevelShield;

    /// <summary>
    /// The dynamite pickup spawns this at the ship's position, along with the loop that calls
    /// DestroyShip on every EnemyHP found.
    /// </summary>
    public GameObject prefabDynamiteExplosion;

    //Awake -> executado antes do Start()
    void Awake()
    {
        //Referência a instância
        Instance = this;

        //Aponta Transform
        myTransform = transform;
    }

    /// <summary>
    /// Caps are assigned first because the Increase calls below test against them. A ship type
    /// other than Ship1 or Ship3 throws before any stored item is applied, leaving every level at
    /// 0.
    /// </summary>
    void Start()
    {
        //Verificando o tipo da nave
        if (MyUtil.shipType == MyUtil.ShipType.Ship1)
        {
            // Ship1 caps: one fast level (interval 40 down to 30) and two levels each of strong
            // bullets, more bullets and shield.
            maxLevelFastBullets = 1;
            maxLevelStrongBullets = 2;
            maxLevelMoreBullets = 2;
            maxLevelShield = 2;
        }
        else if (MyUtil.shipType == MyUtil.ShipType.Ship3)
        {
            // Ship3 caps every upgrade at 3, which makes prefabShot04 and the widest spread
            // reachable through the Increase methods.
            maxLevelFastBullets = 3;
            maxLevelStrongBullets = 3;
            maxLevelMoreBullets = 3;
            maxLevelShield = 3;
        }
        else
        {
            throw new System.Exception("!!! ERRO !!! Starship - Tipo de nave incompatível");
        }

        //Recupera os itens do Storage
        ManagerStorage managerStorage = ManagerStorage.Instance;

        // Stored values are passed as counts, so each Increase method steps its level that many
        // times and clips at the cap. For example, a stored fast-bullet value of 5 on Ship1 gives
        // level 1 and an interval of 30; a zero or negative count changes nothing.
        IncreaseItemEnergyBall(managerStorage.GetItemEnergyBall());
        IncreaseItemFastBullets(managerStorage.GetItemFastBullets());
        IncreaseItemMoreBullets(managerStorage.GetItemMoreBullets());
        IncreaseItemShield(managerStorage.GetItemShield());
        IncreaseItemStrongBullets(managerStorage.GetItemStrongBullets());

        // The magnetic field is stored as a flag: only the value 1 turns it on, and any other
        // value leaves ManagerGame.hasMagnetic untouched.
        if (managerStorage.GetItemMagneticField() == 1)
        {
            IncreaseItemMagnetic();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Firing and movement stop while ManagerTime reports a pause, but the star-power countdown
        // below keeps running.
        if (!ManagerTime.Instance.isPaused)
        {
            //Atira se o contator chegar no numero necessario
            CountsToShot++;
            // Using >= means a volley still fires on the next frame if a fast-bullet pickup lowers
            // CountBetweenShots below the current count (say count 35, interval now 30); with ==
            // the counter would pass the interval and never match it.
            if (CountsToShot >= CountBetweenShots)
            {
                CountsToShot = 0;
                Shot();
            }

            //Movimentacao da nave a partir da inclinacao do device
            float sX = Input.acceleration.x * 0.3f;
            // Tilt is scaled by 0.3 into a step applied once per frame. Because of the 0.14
            // offset, vertical motion is zero when acceleration.y is about -0.467 (0.14 / 0.3); a
            // reading of -0.3 still moves the ship up by 0.05 per frame.
            float sY = Input.acceleration.y * 0.3f + 0.14f;

            // Each axis is zeroed only when it would push further past its edge (x at ±3, y at
            // ±4.3), so moving back toward the center is always allowed. A component of exactly 0
            // falls into the else branch with no effect. The ship can pass a bound by up to one
            // step before it is stopped.
            if (sX > 0)
            {
                //Direita
                if (myTransform.position.x >= 3f)
                {
                    sX = 0f;
                }
            }
            else
            {
                //Esquerda
                if (myTransform.position.x <= -3f)
                {
                    sX = 0f;
                }
            }

            if (sY > 0)
            {
                //Cima
                if (myTransform.position.y >= 4.3f)
                {
                    sY = 0f;
                }
            }
            else
            {
                //Baixo
                if (myTransform.position.y <= -4.3f)
                {
                    sY = 0f;
                }
            }

            // Translate without a Space argument moves along the ship's local axes, so the tilt
            // directions follow any rotation on this transform.
            transform.Translate(sX, sY, 0);
        }


        //Verifica se a estrela está ativa
        if (amountStarPowerCounter > 0)
        {
            // With the 1000 set by a star pickup, values 999 down to 100 give random colors for
            // 900 frames, and values 99 down to 0 blink for 100 frames; the next frame, at 0,
            // restores white.
            amountStarPowerCounter--;

            //Deixa a nave piscando
            if (amountStarPowerCounter < 100)
            {
                // Alpha flips every frame: at or below 0.5 it becomes fully opaque, otherwise
                // fully transparent, so the ship flashes at half the frame rate.
                if (spriteShip.color.a <= 0.5f)
                {
                    spriteShip.color = new Color(1f, 1f, 1f, 1f);
                }
                else
                {
                    spriteShip.color = new Color(1f, 1f, 1f, 0f);
                }
            }

            //Deixa a nave colorida
            else
            {
                // Random RGB with the Color constructor's default alpha of 1, rerolled every
                // frame.
                spriteShip.color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
            }
        }
        else
        {
            // Once the counter is 0, each frame resets the sprite to opaque white, which also
            // clears any transparency left by the blink.
            spriteShip.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Chooses the prefab by amountStrongBullets (0, 1, 2, else) and the pattern by
    /// amountMoreBullets (0, 1, 2, else). Every pattern includes one shot 0.75 below the muzzle,
    /// turned 180 degrees from the ship. Straight-ahead shots use Quaternion.identity and ignore
    /// the ship's rotation, while angled shots add their offset to the ship's z angle. It is public
    /// and does not touch the fire counter.
    /// </summary>
    public void Shot()
    {
        //Tiros normais
        if (amountStrongBullets == 0)
        {
            //Tiro reto
            if (amountMoreBullets == 0)
            {
                // More-bullets level 0: one forward shot plus the rear shot, two bullets per
                // volley.
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot01, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro duplo
            else if (amountMoreBullets == 1)
            {
                // Level 1: two parallel forward shots 0.2 apart (x ±0.1) plus the rear shot.
                Instantiate(prefabShot01, new Vector3(positionShot.transform.position.x + 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot01, new Vector3(positionShot.transform.position.x - 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot01, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro triplo
            else if (amountMoreBullets == 2)
            {
                // Level 2: forward plus ±30 degrees, plus the rear shot, four bullets per volley.
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot01, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro quadruplo
            else
            {
                // Widest spread, reached through IncreaseItemMoreBullets only on Ship3: forward,
                // ±30 and ±90 degrees, plus the rear shot, six bullets.
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 90f));
                Instantiate(prefabShot01, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 90f));
                Instantiate(prefabShot01, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

        }

        //Tiros medios
        else if (amountStrongBullets == 1)
        {
            //Tiro reto
            if (amountMoreBullets == 0)
            {
                // Same four patterns as the first branch, built from prefabShot02.
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot02, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro duplo
            else if (amountMoreBullets == 1)
            {
                Instantiate(prefabShot02, new Vector3(positionShot.transform.position.x + 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot02, new Vector3(positionShot.transform.position.x - 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot02, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro triplo
            else if (amountMoreBullets == 2)
            {
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot02, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro quadruplo
            else
            {
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 90f));
                Instantiate(prefabShot02, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 90f));
                Instantiate(prefabShot02, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }
        }

        //Tiros fortes
        else if (amountStrongBullets == 2)
        {
            //Tiro reto
            if (amountMoreBullets == 0)
            {
                // Same four patterns again with prefabShot03, the top strong level for Ship1.
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot03, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro duplo
            else if (amountMoreBullets == 1)
            {
                Instantiate(prefabShot03, new Vector3(positionShot.transform.position.x + 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot03, new Vector3(positionShot.transform.position.x - 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot03, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro triplo
            else if (amountMoreBullets == 2)
            {
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot03, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro quadruplo
            else
            {
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 90f));
                Instantiate(prefabShot03, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 90f));
                Instantiate(prefabShot03, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }
        }
        
        //Tiros ultra
        else
        {
            //Tiro reto
            if (amountMoreBullets == 0)
            {
                // prefabShot04 is used for any strong level of 3 or more, which
                // IncreaseItemStrongBullets only allows on Ship3.
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot04, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro duplo
            else if (amountMoreBullets == 1)
            {
                Instantiate(prefabShot04, new Vector3(positionShot.transform.position.x + 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot04, new Vector3(positionShot.transform.position.x - 0.1f, positionShot.transform.position.y, positionShot.transform.position.z), Quaternion.identity);
                Instantiate(prefabShot04, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro triplo
            else if (amountMoreBullets == 2)
            {
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot04, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }

            //Tiro quadruplo
            else
            {
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.identity);
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 30f));
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 30f));
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 90f));
                Instantiate(prefabShot04, positionShot.transform.position, Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z - 90f));
                Instantiate(prefabShot04, new Vector3(positionShot.transform.position.x, positionShot.transform.position.y - 0.75f, positionShot.transform.position.z), Quaternion.Euler(myTransform.rotation.eulerAngles.x, myTransform.rotation.eulerAngles.y, myTransform.rotation.eulerAngles.z + 180));
            }
        }
    }

    /// <summary>
    /// Switches on the other collider's tag and ignores tags not listed. Pickups destroy the item
    /// object first; an EnemyShip contact leaves the enemy in place, and StartPoint only notifies
    /// ManagerGame.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
    {
        //Acertou um inimigo ou tiro do mesmo
        if (coll.tag == "EnemyShot")
        {
            // The enemy shot is removed even while star power is active, so it cannot trigger
            // again.
            Destroy(coll.gameObject);

            //Errou se a estrela está ativa
            if (amountStarPowerCounter <= 0)
            {
                // Set on any damaging hit, including one the shield absorbs; nothing here clears
                // it.
                MyUtil.hasBeenHit = true;

                //Se escudo disponivel
                if (amountShield > 0)
                {
                    //som do escudo
                    ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ShieldDisable);

                    //Decrementamos no shield, a transição entre os graphics(shields)
                    if (amountShield == 3)
                    {
                        // Each absorbed shot removes one layer and recolors the shield to the next
                        // lower layer's color; at 1 layer the shield object is hidden instead.
                        // Example: Ship3 with 3 layers takes three shots before HP is touched,
                        // going COLOR_SHIELD_2, then COLOR_SHIELD_1, then hidden.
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

                //Se Shield nao disponivel, perde HP normalmente
                else
                {
                    // HP drops only once the shield is at 0, and GameOver runs when HP reaches 0
                    // or less.
                    HP--;

                    //se acabou HP
                    if (HP <= 0)
                    {
                        GameOver();
                    }
                }
            }
        }
        else if (coll.tag == "EnemyShip")
        {
            //Errou se a estrela está ativa
            if (amountStarPowerCounter <= 0)
            {
                // Touching an enemy ship ignores shield and HP and ends the game at once; while
                // star power is active the contact does nothing at all.
                MyUtil.hasBeenHit = true;
                HP = 0;
                GameOver();
            }
        }
        else if (coll.tag == "ItemCoin")
        {
            //Mensagem
            Destroy(coll.gameObject);
            // The label spawns 0.8 above the ship and 0.4 lower on z; the lambda captures this
            // text object, so the callback destroys this copy.
            GameObject text = (GameObject)Instantiate(prefabTextGetCoin, new Vector3(myTransform.position.x, myTransform.position.y + 0.8f, myTransform.position.z - 0.4f), Quaternion.identity);
            StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(1.5f, () =>
            {
                Destroy(text);
            }
));

            //Som
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingCoin);

            //adiciona um coin
            ManagerGame.Instance.amountCoins++;
        }
        else if (coll.tag == "ItemFriend")
        {
            //som
            Destroy(coll.gameObject);
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);

            //Mensagem
            if (amountEnergyBall == 3)
            {
                // MAX shows only when the level was already 3 before this pickup; the pickup that
                // reaches 3 still shows the plain name, and the increase below then changes
                // nothing.
                InstantiateNameItem("ENERGY\nBALL\nMAX");
            }
            else
            {
                InstantiateNameItem("ENERGY\nBALL");
            }

            //aumenta a energia da nave
            IncreaseItemEnergyBall(1);
        }
        else if (coll.tag == "ItemFastShot")
        {
            //som
            Destroy(coll.gameObject);
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);

            //Mensagem
            if (amountFastBullets == maxLevelFastBullets)
            {
                // Same check for fast bullets against the ship's cap; at the cap,
                // IncreaseItemFastBullets leaves both the level and the interval unchanged.
                InstantiateNameItem("FAST\nBULLETS\nMAX");
            }
            else
            {
                InstantiateNameItem("FAST\nBULLETS");
            }

            //aumenta a cadencia de tiros
            IncreaseItemFastBullets(1);
        }
        else if (coll.tag == "ItemMoreShot")
        {
            //som
            Destroy(coll.gameObject);
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);

            //Mensagem
            if (amountMoreBullets == maxLevelMoreBullets)
            {
                // Same check for the spread level, so the label matches whether Shot's pattern can
                // still widen.
                InstantiateNameItem("MORE\nBULLETS\nMAX");
            }
            else
            {
                InstantiateNameItem("MORE\nBULLETS");
            }

            //aumenta o ataque da nave
            IncreaseItemMoreBullets(1);
        }
        else if (coll.tag == "ItemShield")
        {
            //Som
            Destroy(coll.gameObject);
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.ShieldEnable);

            //Mensagem
            if (amountShield == maxLevelShield)
            {
                // The label compares with maxLevelShield, while IncreaseItemShield stops by ship
                // type; both give 2 for Ship1 and 3 for Ship3.
                InstantiateNameItem("SHIELD\nMAX");
            }
            else
            {
                InstantiateNameItem("SHIELD");
            }

            //aumenta shield da nave
            IncreaseItemShield(1);
        }
        else if (coll.tag == "ItemMagnetic")
        {
            //Remove e cria mensagem
            Destroy(coll.gameObject);
            // No MAX variant here, since the pickup only sets a flag and repeats set the same
            // flag.
            InstantiateNameItem("MAGNETIC\nFIELD");

            //Som
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);

            //Aumenta o alcance da nave
            IncreaseItemMagnetic();
        }
        else if (coll.tag == "ItemUltraShot")
        {
            //Som
            Destroy(coll.gameObject);
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);

            //Mensagem
            if (amountStrongBullets == maxLevelStrongBullets)
            {
                // Same MAX check for strong bullets, which select the shot prefab in Shot.
                InstantiateNameItem("STRONG\nBULLETS\nMAX");
            }
            else
            {
                InstantiateNameItem("STRONG\nBULLETS");
            }

            //Aumenta a força dos tiros
            IncreaseItemStrongBullets(1);
        }
        else if (coll.tag == "ItemDynamite")
        {
            Destroy(coll.gameObject);
            InstantiateNameItem("DYNAMITE");

            //Bomba
            Instantiate(prefabDynamiteExplosion, myTransform.position, Quaternion.identity);

            //Som
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);

            //Destrói todos os inimigos
            EnemyHP[] arrayEnemyHP = FindObjectsOfType<EnemyHP>();

            // Calls DestroyShip on every EnemyHP found, wherever it is on screen;
            // FindObjectsOfType returns only active objects.
            foreach (EnemyHP enemyHP in arrayEnemyHP)
            {
                enemyHP.DestroyShip();
            }
        }
        else if (coll.tag == "ItemStar")
        {
            Destroy(coll.gameObject);
            InstantiateNameItem("STAR");

            //Som
            ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GettingItem);

            // Starts 1000 frames of invulnerability counted down in Update; another star restarts
            // the count from 1000 rather than adding to it.
            amountStarPowerCounter = 1000;
        }
        else if (coll.tag == "StartPoint")
        {
            //avisa que a nave saiu
            ManagerGame.Instance.StartGame();
        }
    }

    //Grab a fast shot
    public void IncreaseItemFastBullets(int amount)
    {
        // Steps once per unit of amount, so 0 or less does nothing. Each step below the cap raises
        // the level and shortens the fire interval by 10 frames; steps at the cap are skipped.
        for (int i = 0; i < amount; i++)
        {
            if (amountFastBullets < maxLevelFastBullets)
            {
                amountFastBullets++;
                CountBetweenShots -= 10;
            }
        }
    }

    //grab a more shot
    public void IncreaseItemMoreBullets(int amount)
    {
        // The level chooses the spread pattern in Shot; steps beyond maxLevelMoreBullets are
        // skipped.
        for (int i = 0; i < amount; i++)
        {
            if (amountMoreBullets < maxLevelMoreBullets)
            {
                amountMoreBullets++;
            }
        }
    }

    //Grab a shield
    public void IncreaseItemShield(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            // Each ship type has its own ladder: Ship1 stops at 2 layers, Ship3 at 3, and any
            // other type adds nothing. Every step re-activates the shield and sets the color for
            // the new layer count, matching the colors OnTriggerEnter2D restores as layers are
            // lost.
            if (MyUtil.shipType == MyUtil.ShipType.Ship1)
            {
                if (amountShield == 0)
                {
                    //Habilita o shield
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_1;
                    amountShield++;
                }
                else if (amountShield == 1)
                {
                    //Habilita uma extensao do shield
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_2;
                    amountShield++;
                }
            }

            else if (MyUtil.shipType == MyUtil.ShipType.Ship3)
            {
                if (amountShield == 0)
                {
                    //Habilita o shield
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_1;
                    amountShield++;
                }
                else if (amountShield == 1)
                {
                    //Habilita uma extensao do shield
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_2;
                    amountShield++;
                }
                else if (amountShield == 2)
                {
                    //Habilita uma extensao do shield
                    shield.SetActive(true);
                    spriteAnimShield.color = MyUtil.COLOR_SHIELD_3;
                    amountShield++;
                }
            }
        }
    }

    //Grab energy ball
    public void IncreaseItemEnergyBall(int amount)
    {
        // The first two steps create energy balls as children of the ship, right then left, so
        // they follow its movement. The third step adds no ball and instead sets canShot on Friend
        // components; steps past 3 do nothing.
        for (int i = 0; i < amount; i++)
        {
            if (amountEnergyBall == 0)
            {
                //Estrutura Friend
                GameObject energyBall = (GameObject)Instantiate(prefabEnergyBall, new Vector3(myTransform.position.x + 0.6f, myTransform.position.y, myTransform.position.z), Quaternion.identity);
                energyBall.transform.parent = myTransform;
                amountEnergyBall++;
            }
            else if (amountEnergyBall == 1)
            {
                //Estrutura Friend
                GameObject energyBall = (GameObject)Instantiate(prefabEnergyBall, new Vector3(myTransform.position.x - 0.6f, myTransform.position.y, myTransform.position.z), Quaternion.identity);
                energyBall.transform.parent = myTransform;
                amountEnergyBall++;
            }
            else if (amountEnergyBall == 2)
            {
                //Estrutura Friend
                Friend[] friendArray = FindObjectsOfType<Friend>();

                // Enables canShot on every active Friend found in the scene, not only the balls
                // created above.
                foreach (Friend friend in friendArray)
                {
                    friend.canShot = true;
                }

                amountEnergyBall++;
            }
        }
    }

    //Get the Magnetic field
    public void IncreaseItemMagnetic()
    {
        // Only sets a flag on ManagerGame; nothing on this ship reads it.
        ManagerGame.Instance.hasMagnetic = true;
    }

    //Grab more strong bullets
    public void IncreaseItemStrongBullets(int amount)
    {
        // Same capped stepping as the other Increase methods; the resulting level selects
        // prefabShot01 to prefabShot04 in Shot.
        for (int i = 0; i < amount; i++)
        {
            if (amountStrongBullets < maxLevelStrongBullets)
            {
                amountStrongBullets++;
            }
        }
    }

    /// <summary>
    /// Plays the explosion and sound, removes physics, reports to ManagerGame, then deactivates the
    /// parent object. That last step needs the ship to have a parent transform, and it also stops
    /// this component's Update.
    /// </summary>
    public void GameOver()
    {
        //Explosão
        Instantiate(prefabExplosion, gameObject.transform.position, Quaternion.identity);

        //Som
        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GameOver);

        //Game Over
        Destroy(GetComponent<BoxCollider2D>());
        // Once the collider and rigidbody are gone, later frames deliver no more triggers, so
        // later hits cannot call GameOver again.
        Destroy(GetComponent<Rigidbody2D>());

        // Infinity levels report to GameOverInfinity; every other level type is reported as a
        // loss.
        if (MyUtil.levelType == MyUtil.LevelType.Infinity)
        {
            ManagerGame.Instance.GameOverInfinity();
        }
        else
        {
            ManagerGame.Instance.GameOverLevelLose();
        }

        //Disable
        myTransform.parent.gameObject.SetActive(false);
    }

    public void LeaveScene()
    {
        // Called on a win: the ship loses its collider and rigidbody so nothing can hit it while
        // it flies off.
        Destroy(GetComponent<BoxCollider2D>());
        Destroy(GetComponent<Rigidbody2D>());

        // Tweens localPosition from the current point to y = 20, keeping x and z, over 1.5 with
        // EaseOut; Play then starts the configured tween.
        scriptTweenPosition.Configure(TweenStatic.TweenType.EaseOut, myTransform.localPosition, new Vector3(myTransform.localPosition.x, 20, myTransform.localPosition.z), 1.5f, false);
        scriptTweenPosition.Play();

        ManagerAudio.Instance.PlaySound(ManagerAudio.SoundEffectTypes.GameWin);
    }

    /// <summary>
    /// Spawns a label from prefabTextGetItem 0.8 above the ship, sets its text, and calls Commit so
    /// the tk2dTextMesh rebuilds with the new string. It then hands ManagerTime a 1.5 wait with a
    /// callback that destroys the label. The prefab must carry a tk2dTextMesh, or GetComponent
    /// returns null and setting the text throws.
    /// </summary>
    public void InstantiateNameItem(string nameItem)
    {
        GameObject text = (GameObject)Instantiate(prefabTextGetItem, new Vector3(myTransform.position.x, myTransform.position.y + 0.8f, myTransform.position.z - 0.4f), Quaternion.identity);
        tk2dTextMesh myText = text.GetComponent<tk2dTextMesh>();
        myText.text = nameItem;
        myText.Commit();

        StartCoroutine(ManagerTime.Instance.WaitSomeSeconds(1.5f, () =>
        {
            Destroy(text);
        }
));
    }
}
