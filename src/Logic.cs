/*
 * Runs one level of a block-rolling grid puzzle. LoadLevel turns the integer codes in
 * linkLevelsData.landData[currentLevel] into tile objects in createdLand and spawns the hero, and
 * Update turns each directional input into a new stand, new grid coordinates and a pending
 * HeroAnimation. UpdateAnimation starts that clip once, and HitCompleteDelegate, run when it ends,
 * snaps the hero to its cell and calls CheckGameOver, then CheckWin. CheckGameOver fires the tiles
 * under the hero (stars, YB, YT, GB and glass) before ending the attempt if any covered cell is
 * off the grid or empty, and CheckIf reads tile object names as the shared tile state.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class Logic : MonoBehaviour
{

    /// <summary>
    /// Counts the moves made in the current attempt. Each directional input adds one, RestartLevel
    /// and LoadLevel reset it to 0, and GetCollectedStars compares it with the level's move limits.
    /// </summary>
    public int steps;

    public LevelsData linkLevelsData;
    public Tools linkTools;
    public BackgroundWallpaper bgWall;
    public GameObject prefabLevelWinMenu;
    public GameObject prefabStarsBoom;
    public GameObject prefabLandBlock;
    public GameObject prefabLandBlockStar;
    public GameObject prefabLandBlockStart;
    public GameObject prefabLandBlockFinish;
    public GameObject prefabLandBlockYellowButton;
    public GameObject prefabLandBlockYellowBridge;
    public GameObject prefabLandBlockYellowTeleport;
    public GameObject prefabLandBlockGreenButton;
    public GameObject prefabLandBlockGreenBridge;
    public GameObject prefabLandGlass;
    public GameObject prefabHero;

    public InGameMenu linkMenu;

    /// <summary>
    /// Grid of spawned tiles, indexed [x, y] like landData. A null slot is a hole the hero falls
    /// through, and each tile's name ("Star", "StarOff", "YB", "YT", "GB", "GS", "land..." and so
    /// on) is what CheckIf matches, so these names also serve as tile state.
    /// </summary>
    public GameObject[,] createdLand;
    public GameObject createdHero;
    /// <summary>
    /// The hero's anchor cell, with x as the first grid index. Which cells are covered depends on
    /// currentHeroStand: Stand covers (x, y) and (x, y+1), XRotated covers (x-1, y) and (x, y), and
    /// Flat covers the 2x2 block from (x-1, y) to (x, y+1), as CheckGameOver tests them.
    /// </summary>
    public int currentHeroX;
    public int currentHeroY;
    /// <summary>
    /// A value of -1 makes the first LoadLevel ask saveload which level to open; any other value is
    /// loaded as it is.
    /// </summary>
    public int currentLevel = -1;
    public int longX = 10;
    public int longY = 10;

    /// <summary>
    /// Set by CheckWin. HitCompleteDelegate switches the menu to GameWin only when the win clip
    /// ends with this still true.
    /// </summary>
    public bool GameWin = false;
    /// <summary>
    /// Set when an attempt is lost. The game-over branches of HitCompleteDelegate call RestartLevel
    /// only while it is true, and RestartLevel clears it.
    /// </summary>
    public bool Restart = false;

    /// <summary>
    /// The hero's pose. It selects both the footprint that CheckGameOver tests and the row of the
    /// move table in Update.
    /// </summary>
    public HeroStand currentHeroStand = HeroStand.Stand;
    public HeroAnimation currentAnimation;
    private float currentFPSTime = 0;
    private int indexAnimation = 0;
    public int fpsAnimation = 12;

    /// <summary>
    /// These stay -1 until LoadLevel finds the first cell coded 2 (start) and the first coded 3
    /// (finish), scanning x then y. CheckWin compares the hero anchor with finishX and finishY.
    /// </summary>
    public int startX = -1;
    public int startY = -1;
    public int finishX = -1;
    public int finishY = -1;

    public float restartTimer = 2.5f;

    /// <summary>
    /// Holds up to two star tiles picked up in this attempt. ActivateStarBoom fills them,
    /// GetCollectedSpecialStars counts them, and Awake allocates the two slots.
    /// </summary>
    public GameObject[] SpesialStars;

    /// <summary>
    /// Marks a game over caused by FallOffGlass, so that when the GameOverFlat clip ends,
    /// EndFallGlass also puts the raised glass tiles back.
    /// </summary>
    private bool upcandyGameOver=false;

    public HippoComment hippoComment;

    public AudioClip[] pickStar;
    public AudioClip[] walkGum;
    public AudioClip[] boomGum;
    public AudioClip[] pressBlueButton;
    public AudioClip[] pressYellowButton;
    public AudioClip[] pressGreenButton;
    public AudioClip[] pressCandyUp;
    public AudioClip[] blowGum;

    /// <summary>
    /// Plays one clip picked at random from the array for soundType. Random.Range with int bounds
    /// excludes the upper bound, so an array of 3 yields index 0, 1 or 2. Each array needs at least
    /// one clip, because an empty one gives index 0 and the lookup throws.
    /// </summary>
    public void SoundPlay(SoundType soundType)
    {
        switch (soundType)
        {
            case SoundType.Star:
                // Only star pickups pass a random float from 0.9 to 2.0 as the second argument;
                // every other sound passes 1.
                linkTools.PlayAudioAtPoint(pickStar[UnityEngine.Random.Range(0, pickStar.Length)], UnityEngine.Random.Range(0.9f, 2.0f));
                break;
            case SoundType.Walk:
                linkTools.PlayAudioAtPoint(walkGum[UnityEngine.Random.Range(0, walkGum.Length)], 1);
                break;
            case SoundType.Boom:
                linkTools.PlayAudioAtPoint(boomGum[UnityEngine.Random.Range(0, boomGum.Length)], 1);
                break;
            case SoundType.BlueButton:
                linkTools.PlayAudioAtPoint(pressBlueButton[UnityEngine.Random.Range(0, pressBlueButton.Length)], 1);
                break;
            case SoundType.GreenButton:
                linkTools.PlayAudioAtPoint(pressYellowButton[UnityEngine.Random.Range(0, pressYellowButton.Length)], 1);
                break;
            case SoundType.YellowButton:
                linkTools.PlayAudioAtPoint(pressGreenButton[UnityEngine.Random.Range(0, pressGreenButton.Length)], 1);
                break;
            case SoundType.CandyUp:
                linkTools.PlayAudioAtPoint(pressCandyUp[UnityEngine.Random.Range(0, pressCandyUp.Length)], 1);
                break;
            case SoundType.BlowGum:
                linkTools.PlayAudioAtPoint(blowGum[UnityEngine.Random.Range(0, blowGum.Length)], 1);
                break;
        }
    }




    /// <summary>
    /// Awake runs before Start, so SpesialStars already exists when Start calls LoadLevel, which
    /// clears both slots.
    /// </summary>
    void Awake()
    {
        // Seconds per frame at fpsAnimation; with the default of 12 this is 1/12, about 0.083.
        currentFPSTime = 1f / fpsAnimation;
        SpesialStars = new GameObject[2];
    }

    // Use this for initialization
    void Start()
    {
        // Looks up the object named Tools and replaces whatever linkTools held, before LoadLevel
        // reads linkTools.saveload. If no such object exists, Find returns null and the
        // GetComponent call throws.
        linkTools = GameObject.Find("Tools").GetComponent<Tools>();
        LoadLevel();
    }

    /// <summary>
    /// levelTime counts the seconds the level has been unpaused in this attempt. Update derives
    /// levelScore from it every frame, and CheckWin saves the score.
    /// </summary>
    public float levelTime;
    public int levelScore;

    /// <summary>
    /// A guard shared by UpdateAnimation, NormalizeCube and HitCompleteDelegate. While it is true,
    /// the per-frame UpdateAnimation call from Update does nothing.
    /// </summary>
    bool clipStarted = false;

    /// <summary>
    /// LoadLevel sets this from the spawned hero; all move, teleport, intro and end clips are
    /// played on it.
    /// </summary>
    public tk2dAnimatedSprite heroA;

    // Update is called once per frame
    void Update()
    {


        // Any menu state other than InActive, such as Tutorial or GameWin, freezes the level: the
        // timer, input and the start of a pending clip all wait until menuState returns to
        // InActive.
        if (linkMenu.menuState != MenuState.InActive)
            return;

        levelTime += Time.deltaTime;
        // The score counts down one point per whole second from 300. After 42.7 s it is 300 - 42 =
        // 258, and from 300 s on it stays at 0.
        levelScore = 300 - (int)levelTime;
        if (levelScore < 0)
            levelScore = 0;

        // Input is read only while no animation is pending, so a new move cannot start until
        // HitCompleteDelegate has finished the previous one and reset currentAnimation to None.
        if (currentAnimation == HeroAnimation.None)
        {

            // Each direction has one case per stand, and down and up form inverse pairs. Down from
            // Stand at x = 4 gives Flat at x = 6, covering rows 5 and 6, and up from that Flat
            // subtracts 2 to return to Stand at 4. Down from Flat adds 1 and up from Stand
            // subtracts 1. XRotated moves 2 either way and keeps its stand.
            if (linkTools.input.down)
            {
                SoundPlay(SoundType.Walk);
                steps++;
                switch (currentHeroStand)
                {
                    case HeroStand.Flat:
                        {
                            currentHeroStand = HeroStand.Stand;
                            currentAnimation = HeroAnimation.Flat2StandDown;
                            currentHeroX += 1;
                        }
                        break;
                    case HeroStand.Stand:
                        {
                            currentHeroStand = HeroStand.Flat;
                            currentAnimation = HeroAnimation.Stand2Flat;
                            currentHeroX += 2;
                        }
                        break;
                    case HeroStand.XRotated:
                        {
                            currentHeroStand = HeroStand.XRotated;
                            currentAnimation = HeroAnimation.XRotated2XRotatedDown;
                            currentHeroX += 2;
                            // Cases that call NormalizeCube at once move the hero transform onto
                            // the destination cell before the clip plays. The other cases leave
                            // the hero on the old cell until HitCompleteDelegate calls
                            // NormalizeCube after the clip.
                            NormalizeCube();
                        }
                        break;
                }


            }

            if (linkTools.input.up)
            {
                SoundPlay(SoundType.Walk);
                steps++;
                switch (currentHeroStand)
                {
                    case HeroStand.Flat:
                        {
                            currentHeroStand = HeroStand.Stand;
                            currentHeroX -= 2;
                            // NormalizeCube runs here while currentAnimation is still None, so it
                            // also starts the idle clip for the new stand before the next line
                            // sets the move animation.
                            NormalizeCube();
                            currentAnimation = HeroAnimation.Flat2Stand;

                        }
                        break;
                    case HeroStand.Stand:
                        {
                            currentHeroStand = HeroStand.Flat;
                            currentAnimation = HeroAnimation.Stand2FlatUp;
                            currentHeroX -= 1;
                            NormalizeCube();

                        }
                        break;
                    case HeroStand.XRotated:
                        {
                            currentHeroStand = HeroStand.XRotated;
                            currentAnimation = HeroAnimation.XRotated2XRotatedUp;
                            currentHeroX -= 2;
                        }
                        break;
                }


            }

            // Right and left change y. Right from Flat adds 2 and becomes XRotated, which left
            // from XRotated undoes by subtracting 2 back to Flat. Right from XRotated adds 1 and
            // becomes Flat, which left from Flat undoes by subtracting 1. Stand moves 2 either way
            // and stays Stand.
            if (linkTools.input.right)
            {
                SoundPlay(SoundType.Walk);
                steps++;
                switch (currentHeroStand)
                {
                    case HeroStand.Flat:
                        {
                            currentHeroStand = HeroStand.XRotated;
                            currentAnimation = HeroAnimation.Flat2XRotated;
                            currentHeroY += 2;
                            NormalizeCube();
                        }
                        break;
                    case HeroStand.Stand:
                        {
                            currentHeroStand = HeroStand.Stand;
                            currentAnimation = HeroAnimation.Stand2StandRight;
                            currentHeroY += 2;
                        }
                        break;
                    case HeroStand.XRotated:
                        {
                            currentHeroStand = HeroStand.Flat;
                            currentAnimation = HeroAnimation.XRotated2FlatRight;
                            currentHeroY += 1;
                            NormalizeCube();
                        }
                        break;
                }

            }

            if (linkTools.input.left)
            {
                SoundPlay(SoundType.Walk);
                steps++;
                switch (currentHeroStand)
                {
                    case HeroStand.Flat:
                        {
                            currentHeroStand = HeroStand.XRotated;
                            currentAnimation = HeroAnimation.XRotated2FlatLeft;
                            currentHeroY -= 1;
                        }
                        break;
                    case HeroStand.Stand:
                        {
                            currentHeroStand = HeroStand.Stand;
                            currentAnimation = HeroAnimation.Stand2StandLeft;
                            currentHeroY -= 2;
                            NormalizeCube();
                        }
                        break;
                    case HeroStand.XRotated:
                        {
                            currentHeroStand = HeroStand.Flat;
                            currentAnimation = HeroAnimation.XRotated2Flat;
                            currentHeroY -= 2;
                        }
                        break;
                }
            }

        }
        {
            // This runs in the same frame as a move, so the chosen clip starts at once. It also
            // starts animations set outside Update, such as the level intro from LoadLevel or a
            // teleport or game over set by CheckGameOver.
            if (currentAnimation != HeroAnimation.None)
            {
                UpdateAnimation();
            }
        }
    }


    /// <summary>
    /// The tk2d sprite calls this when a clip ends. Win clips (while GameWin is set) and
    /// teleport-in clips return early and keep a non-None animation. Every other clip falls through
    /// to the shared tail, which clears the animation and re-runs the position, loss and win checks
    /// for the resting pose.
    /// </summary>
    private void HitCompleteDelegate(tk2dAnimatedSprite sprite, int clipId)
    {
        switch (currentAnimation)
        {
            case HeroAnimation.LevelWinStand:
                {
                    // Returning here leaves currentAnimation at the win value and clipStarted
                    // true, so Update accepts no input and starts no clip while the win menu is
                    // up. The hero object stays in the scene and is passed to OnOffRender with
                    // false.
                    if (GameWin == true)
                    {
                        linkMenu.menuState = MenuState.GameWin;
                        linkTools.OnOffRender(createdHero, false);
                        return;
                    }
                }
                break;
            case HeroAnimation.LevelWinXRotated:
                {
                    if (GameWin == true)
                    {
                        linkMenu.menuState = MenuState.GameWin;
                        linkTools.OnOffRender(createdHero, false);
                        return;
                    }
                }
                break;
            case HeroAnimation.GameOverFlat:
                {

                    // The flag is cleared before EndFallGlass runs. EndFallGlass must run before
                    // RestartLevel because it uses the hero coordinates that RestartLevel resets
                    // to the start cell.
                    if(upcandyGameOver==true)
                    {
                        upcandyGameOver=false;
                        EndFallGlass();
                    }

                    if (Restart == true)
                    {
                        RestartLevel();
                    }

                }
                break;
            case HeroAnimation.GameOverStand:
                {
                    // Replays the game-over clip. When Restart is set, RestartLevel stops that
                    // clip, and after the break the shared tail runs its checks at the start cell.
                    heroA.Play("19GameOverStand");
                    if (Restart == true)
                    {
                        RestartLevel();
                    }
                }
                break;
            case HeroAnimation.GameOverXRotated:
                {
                    heroA.Play("20GameOverXRotated");
                    if (Restart == true)
                    {
                        RestartLevel();
                    }
                }
                break;
            // A teleport is two clips. This one plays at the old cell, then the Out clip plays
            // after NormalizeCube has moved the hero to the coordinates ActivateTeleportator
            // already wrote. The checks then fire whatever lies under the destination footprint.
            case HeroAnimation.TeleportFlat:
                {
                    currentAnimation = HeroAnimation.TeleportFlatOut;
                    NormalizeCube();
                    CheckGameOver();
                    CheckWin();
                    // Clearing clipStarted lets UpdateAnimation start the next clip on the following
                    // frame.
                    clipStarted = false;
                    return;
                }
            case HeroAnimation.TeleportStand:
                {
                    currentAnimation = HeroAnimation.TeleportStandOut;
                    NormalizeCube();
                    CheckGameOver();
                    CheckWin();
                    clipStarted = false;
                    return;
                }
            case HeroAnimation.TeleportXRotated:
                {
                    currentAnimation = HeroAnimation.TeleportXRotatedOut;
                    NormalizeCube();
                    CheckGameOver();
                    CheckWin();
                    clipStarted = false;
                    return;
                }

        }
        // The shared tail. Resetting to None first lets NormalizeCube play the idle clip for the
        // stand. Any trigger, loss or win found by the checks sets a new animation, which Update
        // starts on the next frame.
        currentAnimation = HeroAnimation.None;
        NormalizeCube();
        CheckGameOver();
        CheckWin();
        clipStarted = false;
    }

    /// <summary>
    /// This starts the clip for currentAnimation only once, because clipStarted stays true until
    /// the completion callback or NormalizeCube clears it.
    /// </summary>
    private void UpdateAnimation()
    {
        if (clipStarted == true)
            return;
        switch (currentAnimation)
        {
            case HeroAnimation.Stand2Flat:
                {
                    heroA.Play("00Stand2Flat");
                }
                break;
            case HeroAnimation.Flat2Stand:
                {
                    heroA.Play("01Flat2Stand");
                }
                break;
            case HeroAnimation.Stand2StandRight:
                {
                    heroA.Play("02Stand2StandRight");
                }
                break;
            case HeroAnimation.Stand2StandLeft:
                {
                    heroA.Play("03Stand2StandLeft");
                }
                break;
            case HeroAnimation.Flat2XRotated:
                {
                    heroA.Play("04Flat2XRotated");
                }
                break;
            case HeroAnimation.XRotated2Flat:
                {
                    heroA.Play("05XRotated2Flat");
                }
                break;
            case HeroAnimation.XRotated2XRotatedUp:
                {
                    heroA.Play("06XRotated2XRotated");
                }
                break;
            case HeroAnimation.XRotated2XRotatedDown:
                {
                    heroA.Play("07XRotated2XRotatedDown");
                }
                break;
            case HeroAnimation.Flat2StandDown:
                {
                    heroA.Play("08Flat2StandDown");
                }
                break;
            case HeroAnimation.Stand2FlatUp:
                {
                    heroA.Play("09Stand2FlatUp");
                }
                break;
            case HeroAnimation.XRotated2FlatRight:
                {
                    heroA.Play("10XRotated2FlatRight");
                }
                break;
            case HeroAnimation.XRotated2FlatLeft:
                {
                    heroA.Play("11XRotated2FlatLeft");
                }
                break;
            case HeroAnimation.TeleportFlat:
                {
                    heroA.Play("12TeleportFlat");
                }
                break;
            case HeroAnimation.TeleportStand:
                {
                    heroA.Play("13TeleportStand");
                }
                break;
            case HeroAnimation.TeleportXRotated:
                {
                    heroA.Play("14TeleportXRotated");
                }
                break;
            case HeroAnimation.TeleportFlatOut:
                {
                    heroA.Play("15TeleportFlatOut");
                }
                break;
            case HeroAnimation.TeleportStandOut:
                {
                    heroA.Play("16TeleportStandOut");
                }
                break;
            case HeroAnimation.TeleportXRotatedOut:
                {
                    heroA.Play("17TeleportXRotatedOut");
                }
                break;
            case HeroAnimation.GameOverFlat:
                {
                    heroA.Play("18GameOverFlat");
                }
                break;
            case HeroAnimation.GameOverStand:
                {
                    heroA.Play("19GameOverStand");
                }
                break;
            case HeroAnimation.GameOverXRotated:
                {
                    heroA.Play("20GameOverXRotated");
                }
                break;
            // The level-intro animations reuse the win clips. When one ends, HitCompleteDelegate
            // takes the shared tail, which hands control to input.
            case HeroAnimation.InGameStand:
                {
                    heroA.Play("21GameWinStand");
                }
                break;
            case HeroAnimation.InGameXRotated:
                {
                    heroA.Play("22GameWinXRotated");
                }
                break;
            case HeroAnimation.LevelWinStand:
                {
                    heroA.Play("21GameWinStand");
                }
                break;
            case HeroAnimation.LevelWinXRotated:
                {
                    heroA.Play("22GameWinXRotated");
                }
                break;
            default: break;
        }
        // Every start reassigns the completion callback, so all end-of-clip handling goes through
        // HitCompleteDelegate. A value with no case, None included, starts no clip but still sets
        // clipStarted.
        heroA.animationCompleteDelegate = HitCompleteDelegate;
        clipStarted = true;
    }

    /// <summary>
    /// Snaps the hero to the world position of its anchor cell and clears clipStarted. It plays the
    /// idle clip for the stand only when no animation is pending, which leaves any pending clip to
    /// UpdateAnimation.
    /// </summary>
    private void NormalizeCube()
    {
        clipStarted = false;
        // Uses the same placement formula as the tiles, this object's position plus GetOffset of
        // the anchor cell, so the hero lines up with createdLand[currentHeroX, currentHeroY].
        createdHero.transform.position = transform.position + GetOffset(currentHeroX, currentHeroY);
        switch (currentHeroStand)
        {
            case HeroStand.Stand:
                {
                    if (currentAnimation == HeroAnimation.None)
                    {
                        createdHero.GetComponentInChildren<tk2dAnimatedSprite>().Play("Stand");
                    }
                }
                break;
            case HeroStand.Flat:
                {
                    if (currentAnimation == HeroAnimation.None)
                    {
                        createdHero.GetComponentInChildren<tk2dAnimatedSprite>().Play("Flat");
                    }
                }
                break;
            case HeroStand.XRotated:
                {
                    if (currentAnimation == HeroAnimation.None)
                    {
                        createdHero.GetComponentInChildren<tk2dAnimatedSprite>().Play("XRotated");
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Runs after each clip that ends a move. The first switch fires the triggers under the current
    /// footprint, and the second ends the attempt when any covered cell is outside the grid or
    /// null. Triggers run first, so a bridge created by a button under the hero already holds it,
    /// and a bridge removed by ActivateBlueBridge already lets it fall.
    /// </summary>
    private void CheckGameOver()
    {
        switch (currentHeroStand)
        {
            case HeroStand.Stand:
                {
                    // A YB tile fires only when every covered cell is YB. The bridge index is the
                    // negated code of the anchor cell, so a button coded 12 affects the cells
                    // coded -12.
                    if (CheckIf(currentHeroX, currentHeroY, "YB") && CheckIf(currentHeroX, currentHeroY + 1, "YB"))
                    {
                        ActivateGreenBridge(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY]);
                    }

                    if (CheckIf(currentHeroX, currentHeroY, "Star"))
                    {
                        ActivateStarBoom(createdLand[currentHeroX, currentHeroY]);
                    }
                    if (CheckIf(currentHeroX, currentHeroY + 1, "Star"))
                    {
                        ActivateStarBoom(createdLand[currentHeroX, currentHeroY + 1]);
                    }
                    // The offset passed with each teleport cell keeps the same part of the
                    // footprint on the destination: a hit on (x, y+1) passes (0, -1), so that cell
                    // of the footprint lands on the matching destination cell.
                    // ActivateTeleportator rewrites currentHeroX and currentHeroY, and every later
                    // CheckIf in this method reads the new values.
                    if (CheckIf(currentHeroX, currentHeroY, "YT"))
                    {
                        ActivateTeleportator(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY], 0, 0);
                    }
                    if (CheckIf(currentHeroX, currentHeroY + 1, "YT"))
                    {
                        ActivateTeleportator(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY + 1], 0, -1);
                    }
                    if (CheckIf(currentHeroX, currentHeroY, "GB"))
                    {
                        ActivateBlueBridge(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY]);
                    }
                    if (CheckIf(currentHeroX, currentHeroY + 1, "GB"))
                    {
                        ActivateBlueBridge(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY + 1]);
                    }

                }
                break;
            case HeroStand.Flat:
                {

                    // A Flat hero needs all four covered cells to be YB, and the index comes from
                    // the anchor cell alone.
                    if (CheckIf(currentHeroX, currentHeroY, "YB") && CheckIf(currentHeroX - 1, currentHeroY, "YB") && CheckIf(currentHeroX - 1, currentHeroY + 1, "YB") && CheckIf(currentHeroX, currentHeroY + 1, "YB"))
                    {
                        ActivateGreenBridge(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY]);
                    }

                    if (CheckIf(currentHeroX, currentHeroY, "Star"))
                    {
                        ActivateStarBoom(createdLand[currentHeroX, currentHeroY]);
                    }
                    if (CheckIf(currentHeroX - 1, currentHeroY, "Star"))
                    {
                        ActivateStarBoom(createdLand[currentHeroX - 1, currentHeroY]);
                    }
                    if (CheckIf(currentHeroX - 1, currentHeroY + 1, "Star"))
                    {
                        ActivateStarBoom(createdLand[currentHeroX - 1, currentHeroY + 1]);
                    }
                    if (CheckIf(currentHeroX, currentHeroY + 1, "Star"))
                    {
                        ActivateStarBoom(createdLand[currentHeroX, currentHeroY + 1]);
                    }

                    if (CheckIf(currentHeroX, currentHeroY, "YT"))
                    {
                        ActivateTeleportator(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY], 0, 0);
                    }
                    if (CheckIf(currentHeroX - 1, currentHeroY, "YT"))
                    {
                        ActivateTeleportator(-linkLevelsData.landData[currentLevel][currentHeroX - 1, currentHeroY], 1, 0);
                    }
                    if (CheckIf(currentHeroX - 1, currentHeroY + 1, "YT"))
                    {
                        // A worked case: a Flat anchor at (5, 3) touching YT code 21 at (4, 4),
                        // with -21 at (2, 7), moves the anchor to (3, 6). The footprint (2..3,
                        // 6..7) then puts the touched corner (x-1, y+1) on (2, 7).
                        ActivateTeleportator(-linkLevelsData.landData[currentLevel][currentHeroX - 1, currentHeroY + 1], +1, -1);
                    }
                    if (CheckIf(currentHeroX, currentHeroY + 1, "YT"))
                    {
                        ActivateTeleportator(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY + 1], 0, -1);
                    }

                    if (CheckIf(currentHeroX, currentHeroY, "GB"))
                    {
                        ActivateBlueBridge(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY]);
                    }
                    if (CheckIf(currentHeroX - 1, currentHeroY, "GB"))
                    {
                        ActivateBlueBridge(-linkLevelsData.landData[currentLevel][currentHeroX - 1, currentHeroY]);
                    }
                    if (CheckIf(currentHeroX - 1, currentHeroY + 1, "GB"))
                    {
                        ActivateBlueBridge(-linkLevelsData.landData[currentLevel][currentHeroX - 1, currentHeroY + 1]);
                    }
                    if (CheckIf(currentHeroX, currentHeroY + 1, "GB"))
                    {
                        ActivateBlueBridge(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY + 1]);
                    }


                    // A Flat hero with all four cells on glass starts a loss. FallOffGlass sets
                    // Restart and GameOverFlat, and the fall test below adds nothing, because all
                    // four cells exist.
                    if (CheckIf(currentHeroX, currentHeroY, "GS")
                    && CheckIf(currentHeroX - 1, currentHeroY, "GS")
                    && CheckIf(currentHeroX - 1, currentHeroY + 1, "GS")
                    && CheckIf(currentHeroX, currentHeroY + 1, "GS"))
                    {
                        FallOffGlass(currentHeroX, currentHeroY);
                    }




                }
                break;
            case HeroStand.XRotated:
                {
                    if (CheckIf(currentHeroX, currentHeroY, "YB") && CheckIf(currentHeroX - 1, currentHeroY, "YB"))
                    {
                        ActivateGreenBridge(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY]);
                    }

                    if (CheckIf(currentHeroX, currentHeroY, "Star"))
                    {
                        ActivateStarBoom(createdLand[currentHeroX, currentHeroY]);
                    }
                    if (CheckIf(currentHeroX - 1, currentHeroY, "Star"))
                    {
                        ActivateStarBoom(createdLand[currentHeroX - 1, currentHeroY]);
                    }

                    if (CheckIf(currentHeroX, currentHeroY, "YT"))
                    {
                        ActivateTeleportator(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY], 0, 0);
                    }
                    if (CheckIf(currentHeroX - 1, currentHeroY, "YT"))
                    {
                        ActivateTeleportator(-linkLevelsData.landData[currentLevel][currentHeroX - 1, currentHeroY], 1, 0);
                    }
                    if (CheckIf(currentHeroX, currentHeroY, "GB"))
                    {
                        ActivateBlueBridge(-linkLevelsData.landData[currentLevel][currentHeroX, currentHeroY]);
                    }
                    if (CheckIf(currentHeroX - 1, currentHeroY, "GB"))
                    {
                        ActivateBlueBridge(-linkLevelsData.landData[currentLevel][currentHeroX - 1, currentHeroY]);
                    }

                }
                break;
        }


        // Every loss branch sets the stand's game-over animation and Restart, plays the Boom sound
        // and returns, so at most one loss is registered per check.
        switch (currentHeroStand)
        {
            case HeroStand.Flat:
                {
                    // Flat covers x-1..x and y..y+1, so x must be 1 to longX-1 and y must be 0 to
                    // longY-2; on a 10 by 10 grid, x = 0 or y = 9 fails. The bounds test comes
                    // first so the createdLand reads below stay in range.
                    if (currentHeroX <= 0 || currentHeroX > (longX - 1) || currentHeroY < 0 || currentHeroY >= (longY - 1))
                    {
                        currentAnimation = HeroAnimation.GameOverFlat;
                        Restart = true;
                        SoundPlay(SoundType.Boom);
                        return;
                    }

                    if (createdLand[currentHeroX, currentHeroY] == null || createdLand[currentHeroX - 1, currentHeroY] == null || createdLand[currentHeroX - 1, currentHeroY + 1] == null || createdLand[currentHeroX, currentHeroY + 1] == null)
                    {
                        currentAnimation = HeroAnimation.GameOverFlat;
                        Restart = true;
                        SoundPlay(SoundType.Boom);
                        return;
                    }

                }
                break;

            case HeroStand.Stand:
                {
                    // Stand covers x and y..y+1, so x may be 0 to longX-1 but y only 0 to longY-2.
                    if (currentHeroX < 0 || currentHeroX >= longX || currentHeroY < 0 || currentHeroY >= (longY - 1))
                    {
                        currentAnimation = HeroAnimation.GameOverStand;
                        Restart = true;
                        SoundPlay(SoundType.Boom);
                        return;
                    }

                    // A destroyed Unity object compares equal to null, so a cell whose tile has
                    // been destroyed counts as a hole once that destruction has taken effect.
                    if (createdLand[currentHeroX, currentHeroY] == null || createdLand[currentHeroX, currentHeroY + 1] == null)
                    {
                        currentAnimation = HeroAnimation.GameOverStand;
                        Restart = true;
                        SoundPlay(SoundType.Boom);
                        return;
                    }

                }
                break;
            case HeroStand.XRotated:
                {
                    // XRotated covers x-1..x in one row, so x runs from 1 to longX-1 and y over
                    // the full 0 to longY-1.
                    if (currentHeroX <= 0 || currentHeroX >= longX || currentHeroY < 0 || currentHeroY >= longY)
                    {
                        currentAnimation = HeroAnimation.GameOverXRotated;
                        Restart = true;
                        SoundPlay(SoundType.Boom);
                        return;
                    }

                    if (createdLand[currentHeroX, currentHeroY] == null || createdLand[currentHeroX - 1, currentHeroY] == null)
                    {
                        currentAnimation = HeroAnimation.GameOverXRotated;
                        Restart = true;
                        SoundPlay(SoundType.Boom);
                        return;
                    }
                }
                break;
        }


    }

    /// <summary>
    /// Returns true only when (x, y) is inside the grid, holds a tile, and that tile's name is
    /// exactly sname. Out-of-range coordinates give false instead of an index exception, so callers
    /// can probe x-1 or y+1 without their own bounds checks.
    /// </summary>
    private bool CheckIf(int x, int y, string sname)
    {
        if (x < 0 || x >= longX || y < 0 || y >= longY)
            return false;
        if (createdLand[x, y] == null)
        {
            return false;
        }

        if (createdLand[x, y].name == sname)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Lifts the hero and the four glass tiles under it by 0.1 over 0.4 s with iTween MoveBy and
    /// marks the attempt lost with GameOverFlat. The tiles stay in createdLand, and EndFallGlass
    /// puts them back when the clip ends.
    /// </summary>
    private void FallOffGlass(int x, int y)
    {
        SoundPlay(SoundType.CandyUp);
        Restart = true;

        {
            Hashtable heroMove = new Hashtable();
            heroMove.Add("y", 0.1f);
            heroMove.Add("time", 0.4f);
            // MoveBy with a y amount is relative, so the hero rises 0.1 units from wherever it
            // stands.
            iTween.MoveBy(createdHero, heroMove);
        }

        {
            Hashtable glassMove = new Hashtable();
            upcandyGameOver=true;
            currentAnimation = HeroAnimation.GameOverFlat;
            SoundPlay(SoundType.Boom);
            glassMove.Add("y", 0.1f);
            glassMove.Add("time", 0.4f);
            // The same Hashtable is passed to all four tiles, giving each the same rise and
            // duration.
            iTween.MoveBy(createdLand[x, y], glassMove);
            iTween.MoveBy(createdLand[x - 1, y], glassMove);
            iTween.MoveBy(createdLand[x - 1, y + 1], glassMove);
            iTween.MoveBy(createdLand[x, y + 1], glassMove);
        }
    }

    /// <summary>
    /// Undoes FallOffGlass for the footprint at the current anchor. For each of the four tiles it
    /// destroys the iTween component, so the tween stops moving it, then resets the tile to this
    /// object's position plus GetOffset, the same formula LoadLevel used.
    /// </summary>
    private void EndFallGlass()
    {
        Destroy(createdLand[currentHeroX, currentHeroY].GetComponent<iTween>());
        createdLand[currentHeroX, currentHeroY].transform.position = transform.position;
        createdLand[currentHeroX, currentHeroY].transform.position += GetOffset(currentHeroX, currentHeroY);

        Destroy(createdLand[currentHeroX - 1, currentHeroY].GetComponent<iTween>());
        createdLand[currentHeroX - 1, currentHeroY].transform.position = transform.position;
        createdLand[currentHeroX - 1, currentHeroY].transform.position += GetOffset(currentHeroX - 1, currentHeroY);

        Destroy(createdLand[currentHeroX - 1, currentHeroY + 1].GetComponent<iTween>());
        createdLand[currentHeroX - 1, currentHeroY + 1].transform.position = transform.position;
        createdLand[currentHeroX - 1, currentHeroY + 1].transform.position += GetOffset(currentHeroX - 1, currentHeroY + 1);

        Destroy(createdLand[currentHeroX, currentHeroY + 1].GetComponent<iTween>());
        createdLand[currentHeroX, currentHeroY + 1].transform.position = transform.position;
        createdLand[currentHeroX, currentHeroY + 1].transform.position += GetOffset(currentHeroX, currentHeroY + 1);
    }

    /// <summary>
    /// Toggles every cell whose landData code equals index: empty cells get a new bridge tile and
    /// filled ones are removed, with one sound per cell. If two covered GB cells share a code, the
    /// second call undoes the first, so those cells end as they were.
    /// </summary>
    private void ActivateBlueBridge(int index)
    {
        for (int i = 0; i < longX; i++)
        {
            for (int j = 0; j < longY; j++)
            {
                if (linkLevelsData.landData[currentLevel][i, j] == index)
                {

                    if (createdLand[i, j] == null)
                    {

                        SoundPlay(SoundType.BlueButton);
                        GameObject bridge = (GameObject)Instantiate(prefabLandBlockGreenBridge, transform.position, Quaternion.identity);

                        bridge.transform.position += GetOffset(i, j);
                        // The name is "landB" plus the two-digit x and y, for example landB0703
                        // for (7, 3). RestartLevel finds created bridges by the "landB" prefix,
                        // and the name matches none of the trigger names CheckIf looks for.
                        bridge.name = "landB" + i.ToString("#00") + j.ToString("#00");
                        bridge.transform.parent = transform;
                        createdLand[i, j] = bridge;

                    }
                    else
                    {

                        SoundPlay(SoundType.BlueButton);
                        // DestroyImmediate makes the slot compare equal to null at once, so the
                        // fall test later in the same CheckGameOver call already sees the hole.
                        DestroyImmediate(createdLand[i, j]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// This method only adds tiles. Cells coded index that are still empty get a bridge named
    /// "landG" plus the two-digit coordinates, and cells that already hold a tile are left alone,
    /// so pressing again changes nothing.
    /// </summary>
    private void ActivateGreenBridge(int index)
    {

        for (int i = 0; i < longX; i++)
        {
            for (int j = 0; j < longY; j++)
            {
                if (linkLevelsData.landData[currentLevel][i, j] == index && createdLand[i, j] == null)
                {

                    SoundPlay(SoundType.GreenButton);
                    GameObject bridge = (GameObject)Instantiate(prefabLandBlockYellowBridge, transform.position, Quaternion.identity);
                    bridge.transform.position += GetOffset(i, j);

                    bridge.name = "landG" + i.ToString("#00") + j.ToString("#00");
                    bridge.transform.parent = transform;
                    createdLand[i, j] = bridge;

                }
            }
        }

    }

    /// <summary>
    /// Finds the first cell, scanning x then y, whose code equals index, sets the teleport
    /// animation for the current stand, and moves the anchor to that cell plus the offset. The hero
    /// object is not moved here: HitCompleteDelegate moves it with NormalizeCube when the
    /// teleport-in clip ends. With no matching cell, nothing changes.
    /// </summary>
    private void ActivateTeleportator(int index, int offsetx, int offsety)
    {
        for (int i = 0; i < longX; i++)
        {
            for (int j = 0; j < longY; j++)
            {
                if (linkLevelsData.landData[currentLevel][i, j] == index)
                {
                    SoundPlay(SoundType.YellowButton);
                    switch (currentHeroStand)
                    {
                        case HeroStand.Stand: currentAnimation = HeroAnimation.TeleportStand; break;
                        case HeroStand.Flat: currentAnimation = HeroAnimation.TeleportFlat; break;
                        case HeroStand.XRotated: currentAnimation = HeroAnimation.TeleportXRotated; break;
                    }
                    currentHeroX = (i + offsetx);
                    currentHeroY = (j + offsety);

                    return;
                }

            }
        }
    }

    /// <summary>
    /// Consumes a star tile. Renaming it StarOff stops CheckIf from matching "Star", so the tile
    /// cannot fire twice, and the sprite swap shows it as used. A StarBoom effect is spawned at the
    /// tile's position with z reduced by 1 and parented to this object.
    /// </summary>
    private void ActivateStarBoom(GameObject atPoint)
    {

        hippoComment.SayHello("YUMMI");

        SoundPlay(SoundType.Star);

        atPoint.name = "StarOff";
        tk2dSprite starSprite = atPoint.GetComponent<tk2dSprite>();
        starSprite.spriteId = starSprite.GetSpriteIdByName("FlorStarOff");

        GameObject starBoom = Instantiate(prefabStarsBoom, (atPoint.transform.position + new Vector3(0, 0, -1)), Quaternion.identity) as GameObject;
        starBoom.name = "StarBoom";
        starBoom.transform.parent = transform;

        // Records the tile in the first free slot. A repeat tile is skipped, and once both slots
        // are taken any other tile overwrites slot 1, so the count stays at most two.
        if (SpesialStars[0] != atPoint && SpesialStars[1] != atPoint)
        {
            if (SpesialStars[0] == null)
            {
                SpesialStars[0] = atPoint;
            }
            else
            {
                SpesialStars[1] = atPoint;
            }

        }

    }

    /// <summary>
    /// Rates the attempt by moves. With movesToStar3 = 12 and movesToStar2 = 18, 10 steps give 3
    /// stars, 15 give 2 and 25 give 1; the result is never below 1.
    /// </summary>
    public int GetCollectedStars()
    {
        if (steps <= linkLevelsData.movesToStar3[currentLevel])
            return 3;
        if (steps <= linkLevelsData.movesToStar2[currentLevel])
            return 2;

        return 1;
    }

    /// <summary>
    /// Counts the filled slots of SpesialStars: 2 when both are set, 1 when only slot 0 is set,
    /// otherwise 0. ActivateStarBoom fills slot 0 first.
    /// </summary>
    public int GetCollectedSpecialStars()
    {
        int count = 0;
        if (SpesialStars[0] != null && SpesialStars[1] != null)
            count = 2;
        else if (SpesialStars[0] != null && SpesialStars[1] == null)
            count = 1;

        return count;
    }

    /// <summary>
    /// Wins when the anchor equals the finish cell and the stand equals standFinish for the level;
    /// a matching cell with a different stand does nothing. On a win it saves, grants achievements,
    /// starts the win clip and opens the win menu, in that order.
    /// </summary>
    private void CheckWin()
    {
        if (currentHeroX == finishX && currentHeroY == finishY && currentHeroStand == linkLevelsData.standFinish[currentLevel])
        {
            GameWin = true;


            // The level result is saved before any achievement test, because several of the tests
            // below read saved data back.
            linkTools.saveload.Save(currentLevel, GetCollectedStars(), GetCollectedSpecialStars(), levelScore);

            if (currentLevel == 0)
            {
                linkTools.saveload.SaveAchievement(0);
            }
            // Saved data for this level summing to exactly 5 grants achievement 1.
            // GetCollectedStars plus GetCollectedSpecialStars reaches at most 3 + 2 = 5.
            if (linkTools.saveload.Load(currentLevel).Sum() == 5)
            {
                linkTools.saveload.SaveAchievement(1);
            }
            if (currentLevel == 9)
            {
                linkTools.saveload.SaveAchievement(2);
            }
            if (currentLevel == 24)
            {
                linkTools.saveload.SaveAchievement(3);
            }
            if (currentLevel == 49)
            {
                linkTools.saveload.SaveAchievement(4);
            }
            if (currentLevel == 74)
            {
                linkTools.saveload.SaveAchievement(5);
            }
            if (currentLevel == 99)
            {
                linkTools.saveload.SaveAchievement(6);
            }
            // Achievement 7 is granted when any one of episodes 0 to 3 holds exactly 125 stars.
            if (linkTools.saveload.GetCountAllStarsInEpisode(0) == 125 || linkTools.saveload.GetCountAllStarsInEpisode(1) == 125 || linkTools.saveload.GetCountAllStarsInEpisode(2) == 125 || linkTools.saveload.GetCountAllStarsInEpisode(3) == 125)
            {
                linkTools.saveload.SaveAchievement(7);
            }


            // The total-star thresholds are tested independently, so a player at 120 stars
            // re-saves achievements 8, 9 and 10 on every win.
            if (linkTools.saveload.LoadQuickCountAllStars() >= 10)
            {
                linkTools.saveload.SaveAchievement(8);
            }
            if (linkTools.saveload.LoadQuickCountAllStars() >= 50)
            {
                linkTools.saveload.SaveAchievement(9);
            }
            if (linkTools.saveload.LoadQuickCountAllStars() >= 100)
            {
                linkTools.saveload.SaveAchievement(10);
            }
            if (linkTools.saveload.LoadQuickCountAllStars() >= 500)
            {
                linkTools.saveload.SaveAchievement(11);
            }
            linkTools.saveload.SyncAllToGameCenter();
            // Only a Stand finish gets the stand win clip; Flat and XRotated finishes both use the
            // XRotated one.
            if (currentHeroStand == HeroStand.Stand)
            {
                currentAnimation = HeroAnimation.LevelWinStand;
            }
            else
            {
                currentAnimation = HeroAnimation.LevelWinXRotated;
            }

            // The main menu buttons stay disabled while the win menu is up, until RestartLevel or
            // LoadLevel turns them back on.
            linkMenu.mmAllButtons.SetActiveRecursively(false);

            GameObject menu = Instantiate(prefabLevelWinMenu, new Vector3(-0.6f, -0.5f, -10), Quaternion.Euler(0, -0.1f, 0)) as GameObject;
            GameWin winmenu = menu.GetComponent<GameWin>();
            // The win menu receives move stars plus special stars (up to 5), together with the
            // level index and levelScore.
            winmenu.SetMaxStars(GetCollectedStars() + GetCollectedSpecialStars(),
                                      currentLevel,
                                      levelScore);
            linkMenu.createdmenu = winmenu.gameObject;
            winmenu.linkLogic = this;
        }

    }

    /// <summary>
    /// Puts the current level back to its loaded state without rebuilding it. It zeroes the timer
    /// and steps, returns the hero to the start cell and start stand, clears the flags and special
    /// stars, restores used stars and destroys created bridges. On the glass path, EndFallGlass has
    /// already reset the glass tiles before this runs.
    /// </summary>
    public void RestartLevel()
    {
        linkMenu.mmAllButtons.SetActiveRecursively(true);
        linkMenu.GoToClosePauseMenu();
        heroA.Stop();

        levelTime = 0;
        steps = 0;
        // The hero is first set to the start tile's position; NormalizeCube then places it again
        // with GetOffset once the stand and anchor are reset.
        createdHero.transform.position = createdLand[startX, startY].transform.position;
        currentHeroStand = linkLevelsData.standStart[currentLevel];
        currentHeroX = startX;
        currentHeroY = startY;
        NormalizeCube();
        Restart = false;
        GameWin = false;

        SpesialStars[0] = null;
        SpesialStars[1] = null;

        // Used stars are renamed back to Star and given their original sprite, so CheckIf can fire
        // them again.
        for (int i = 0; i < longX; i++)
        {
            for (int j = 0; j < longY; j++)
            {
                if (createdLand[i, j] != null)
                {
                    if (createdLand[i, j].name == "StarOff")
                    {
                        createdLand[i, j].name = "Star";
                        tk2dSprite starSprite = createdLand[i, j].GetComponent<tk2dSprite>();
                        starSprite.spriteId = starSprite.GetSpriteIdByName("FlorStar");
                    }

                    // Bridges are removed by name prefix. LoadLevel creates no tile for codes -10
                    // to -19 or -30 to -39, so every bridge cell starts empty, and destroying all
                    // landG and landB tiles returns those cells to that state.
                    if (createdLand[i, j].name.Contains("landG") || createdLand[i, j].name.Contains("landB"))
                        Destroy(createdLand[i, j]);

                }
            }
        }


    }

    /// <summary>
    /// Builds the level in currentLevel from scratch. It resets counters, picks the wallpaper,
    /// destroys any previous tiles and hero, and creates one tile per recognised code. It then
    /// spawns the hero at the start cell with an intro animation, sets the music, and opens a
    /// tutorial for some levels.
    /// </summary>
    public void LoadLevel()
    {
        linkMenu.mmAllButtons.SetActiveRecursively(true);
        linkMenu.GoToClosePauseMenu();

        levelTime = 0;
        SpesialStars[0] = null;
        SpesialStars[1] = null;
        steps = 0;

        if (currentLevel == -1)
            currentLevel = linkTools.saveload.GetLevelToLoad();

        // Integer division groups levels in blocks of 25 for the wallpaper: level 30 gives 1 and
        // level 74 gives 2.
        bgWall.BuildWallpaper(TypeBuildWallpaper.RandomizeSprite, currentLevel / 25, 0);

        // On a reload, the old grid, hero and markers are cleared. Start and finish must return to
        // -1, or the scan below would keep the previous level's cells.
        if (createdLand != null)
        {
            for (int i = 0; i < longX; i++)
            {
                for (int j = 0; j < longY; j++)
                {
                    Destroy(createdLand[i, j]);
                }
            }

            Destroy(createdHero);
            longX = 0;
            longY = 0;
            startX = -1;
            startY = -1;
            finishX = -1;
            finishY = -1;

            GameWin = false;
            Restart = false;


        }

        // The grid size comes from the level data and must be set before any GetOffset call,
        // because GetOffset centres the grid on it.
        longX = linkLevelsData.landData[currentLevel].GetLength(0);
        longY = linkLevelsData.landData[currentLevel].GetLength(1);



        createdLand = new GameObject[longX, longY];

        for (int i = 0; i < longX; i++)
        {
            for (int j = 0; j < longY; j++)
            {


                // Tile codes: 1 is plain land, 6 a star, 2 or -2 a start tile, 3 or -3 a finish
                // tile, 10 to 19 YB, 20 to 29 YT, -20 to -29 plain land used as teleport
                // destinations, 30 to 39 GB, and 4 or 5 glass. Any other code, including 0, leaves
                // the slot null.
                if (linkLevelsData.landData[currentLevel][i, j] == 1)
                {
                    GameObject tile = (GameObject)Instantiate(prefabLandBlock, transform.position, Quaternion.identity);
                    tile.transform.position += GetOffset(i, j);
                    tile.name = "land" + i.ToString("#00") + j.ToString("#00");
                    tile.transform.parent = transform;
                    createdLand[i, j] = tile;
                }


                if (linkLevelsData.landData[currentLevel][i, j] == 6)
                {
                    GameObject tile = (GameObject)Instantiate(prefabLandBlockStar, transform.position, Quaternion.identity);

                    tile.transform.position += GetOffset(i, j);

                    tile.name = "Star";
                    tile.transform.parent = transform;
                    createdLand[i, j] = tile;
                }


                // Only code 2 can become the start, and only the first one found scanning x then
                // y; -2 draws the start tile without moving the start.
                if (linkLevelsData.landData[currentLevel][i, j] == 2 || linkLevelsData.landData[currentLevel][i, j] == -2)
                {
                    if (startX < 0 && linkLevelsData.landData[currentLevel][i, j] == 2)
                    {
                        startX = i;
                        startY = j;
                    }

                    GameObject tile = (GameObject)Instantiate(prefabLandBlockStart, transform.position, Quaternion.identity);

                    tile.transform.position += GetOffset(i, j);

                    tile.name = "land" + i.ToString("#00") + j.ToString("#00");
                    tile.transform.parent = transform;
                    createdLand[i, j] = tile;
                }

                if (linkLevelsData.landData[currentLevel][i, j] == 3 || linkLevelsData.landData[currentLevel][i, j] == -3)
                {
                    if (finishX < 0 && linkLevelsData.landData[currentLevel][i, j] == 3)
                    {
                        finishX = i;
                        finishY = j;
                    }

                    GameObject tile = (GameObject)Instantiate(prefabLandBlockFinish, transform.position, Quaternion.identity);

                    tile.transform.position += GetOffset(i, j);
                    tile.name = "land" + i.ToString("#00") + j.ToString("#00");
                    tile.transform.parent = transform;
                    createdLand[i, j] = tile;
                }

                // Button tiles do not carry their code in the name; the code is read again from
                // landData when the button fires.
                if (linkLevelsData.landData[currentLevel][i, j] > 9 && linkLevelsData.landData[currentLevel][i, j] < 20)
                {
                    GameObject tile = (GameObject)Instantiate(prefabLandBlockYellowButton, transform.position, Quaternion.identity);
                    tile.transform.position += GetOffset(i, j);


                    tile.name = "YB";
                    tile.transform.parent = transform;
                    createdLand[i, j] = tile;
                }

                if (linkLevelsData.landData[currentLevel][i, j] > 19 && linkLevelsData.landData[currentLevel][i, j] < 30)
                {
                    GameObject tile = (GameObject)Instantiate(prefabLandBlockYellowTeleport, transform.position, Quaternion.identity);

                    tile.transform.position += GetOffset(i, j);
                    tile.name = "YT";
                    tile.transform.parent = transform;
                    createdLand[i, j] = tile;
                }

                // These teleport destinations are plain land with coordinate names, so landing on
                // one does not trigger another teleport.
                if (linkLevelsData.landData[currentLevel][i, j] < -19 && linkLevelsData.landData[currentLevel][i, j] > -30)
                {
                    GameObject tile = (GameObject)Instantiate(prefabLandBlock, transform.position, Quaternion.identity);
                    tile.transform.position += GetOffset(i, j);


                    tile.name = "land" + i.ToString("#00") + j.ToString("#00");
                    tile.transform.parent = transform;
                    createdLand[i, j] = tile;
                }

                if (linkLevelsData.landData[currentLevel][i, j] > 29 && linkLevelsData.landData[currentLevel][i, j] < 40)
                {
                    GameObject tile = (GameObject)Instantiate(prefabLandBlockGreenButton, transform.position, Quaternion.identity);


                    tile.transform.position += GetOffset(i, j);
                    tile.name = "GB";
                    tile.transform.parent = transform;
                    createdLand[i, j] = tile;
                }

                // Codes 4 and 5 both become glass named GS; only a Flat hero covering four GS
                // cells reacts to them.
                if (linkLevelsData.landData[currentLevel][i, j] == 4 || linkLevelsData.landData[currentLevel][i, j] == 5)
                {
                    GameObject tile = (GameObject)Instantiate(prefabLandGlass, transform.position, Quaternion.identity);
                    tile.transform.position += GetOffset(i, j);

                    tile.name = "GS";

                    tile.transform.parent = transform;
                    createdLand[i, j] = tile;
                }



            }
        }
        // The anchor starts on the start cell. If the level has no code 2, startX stays -1.
        currentHeroX = startX;
        currentHeroY = startY;
        createdHero = (GameObject)Instantiate(prefabHero, transform.position, Quaternion.identity);
        // heroA must be taken from the new hero before UpdateAnimation runs, since every clip and
        // the completion callback go through it.
        heroA = createdHero.GetComponentInChildren<tk2dAnimatedSprite>();
        currentHeroStand = linkLevelsData.standStart[currentLevel];
        NormalizeCube();
        // Only a Stand start gets the stand intro clip; Flat and XRotated starts both use the
        // XRotated one. UpdateAnimation starts it once the menu is InActive.
        if (currentHeroStand == HeroStand.Stand)
        {
            currentAnimation = HeroAnimation.InGameStand;
        }
        else
        {
            currentAnimation = HeroAnimation.InGameXRotated;
        }


        hippoComment.SayHello(linkLevelsData.levelName[currentLevel]);




        // Even levels set currentSongInPlaylist to -1 and odd levels set it to 0, before
        // ChangePlayList(1) is called.
        if (currentLevel % 2 == 0)
        {
            linkTools.backgroundmusic.currentSongInPlaylist = -1;
        }
        else
        {
            linkTools.backgroundmusic.currentSongInPlaylist = 0;
        }

        linkTools.backgroundmusic.ChangePlayList(1);

        // Levels 0, 6, 18, 41 and 46 open tutorials 0 to 4 and leave menuState at Tutorial. That
        // holds back Update's timer, input and intro clip until the menu returns to InActive.
        // Every other level starts active.
        switch (currentLevel)
        {
            case 0:
                {
                    linkMenu.menuState = MenuState.Tutorial;
                    linkMenu.one = true;
                    linkMenu.currentTutorial = 0;
                    linkMenu.lastTutorial = 0;
                    // SendMessage calls GoToOpenOneTutorial by name on the components of the
                    // menu's GameObject.
                    linkMenu.SendMessage("GoToOpenOneTutorial");
                }
                break;
            case 6:
                {
                    linkMenu.menuState = MenuState.Tutorial;
                    linkMenu.one = true;
                    linkMenu.currentTutorial = 1;
                    linkMenu.lastTutorial = 1;
                    linkMenu.SendMessage("GoToOpenOneTutorial");
                }
                break;
            case 18:
                {
                    linkMenu.menuState = MenuState.Tutorial;
                    linkMenu.one = true;
                    linkMenu.currentTutorial = 2;
                    linkMenu.lastTutorial = 2;
                    linkMenu.SendMessage("GoToOpenOneTutorial");
                }
                break;
            case 41:
                {
                    linkMenu.menuState = MenuState.Tutorial;
                    linkMenu.one = true;
                    linkMenu.currentTutorial = 3;
                    linkMenu.lastTutorial = 3;
                    linkMenu.SendMessage("GoToOpenOneTutorial");
                }
                break;
            case 46:
                {
                    linkMenu.menuState = MenuState.Tutorial;
                    linkMenu.one = true;
                    linkMenu.currentTutorial = 4;
                    linkMenu.lastTutorial = 4;
                    linkMenu.SendMessage("GoToOpenOneTutorial");
                }
                break;
            default:
                {
                    linkMenu.menuState = MenuState.InActive;
                }
                break;
        }


    }

    /// <summary>
    /// Maps grid cell (i, j) to a local offset centred on cell (longX/2, longY/2). On a 10 by 10
    /// grid, (7, 3) is 2 steps in i and -2 in j: (0.09625, -0.1815, -0.0055) + (-0.286, -0.05225,
    /// 0) = (-0.18975, -0.23375, -0.0055).
    /// </summary>
    private Vector3 GetOffset(int i, int j)
    {
        Vector3 offset = Vector3.zero;

        // Each step in i moves +0.048125 in x, -0.09075 in y and -0.00275 in z, so later rows sit
        // slightly lower in z. Each step in j moves +0.143 in x and +0.026125 in y at the same z.
        offset -= new Vector3(-0.04375f, 0.0825f, 0.0025f) * 1.1f * (i - longX / 2);
        offset += new Vector3(0.13f, 0.02375f, 0) * 1.1f * (j - longY / 2);
        return offset;
    }

}
