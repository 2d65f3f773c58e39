/*
 * Runs a turn-based ball launcher with rows of bricks and power-ups under one parent transform.
 * Start fills a per-level table, then either generates the first row or rebuilds bricks and
 * power-ups saved in DataManager. Each frame, Update reads a single touch to aim, draws the aim
 * lines, and on release starts InstantiateBall, which launches ballCount balls and then sets
 * isLoadNextLevel. Once no "ball"-tagged object remains and that flag is set, ChangePos shifts the
 * parent up and LoadNextLevel raises levelId, grants achievements and spawns a new row.
 * OnApplicationQuit writes the scene back into DataManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class GameManager : MonoBehaviour {
    /// <summary>
    /// Number of cells the row being generated fills, drawn from the current level's inclusive
    /// range in levelStats.
    /// </summary>
    private int totalNumberOfBoxesInRow;
    /// <summary>
    /// Spawn position dropped from the candidates of each new row; every position equal to it is
    /// skipped when sixPointsSelected is built.
    /// </summary>
    private Vector3 leftOutPoint;
    public Transform parentOfAllBrick;
    public Transform[] spawnTransform;
    /// <summary>
    /// Filled in Start from spawnTransform by index, so this array needs at least as many slots as
    /// spawnTransform.
    /// </summary>
    public Vector3[] spawningPointsPosition;
    public Transform firePos;
    public List<Vector3> sixPointsSelected;
    /// <summary>
    /// Distinct positions that actually receive a brick or power-up in the current row.
    /// </summary>
    public List<Vector3> finalSpawingPoints;
    public Vector3 camPos2MousePos;
    public Vector2 ballVelocity;
    /// <summary>
    /// Indexed by levelId - 1, so level 1 reads entry 0; Start adds 10000 entries.
    /// </summary>
    public List<mLevelStats> levelStats = new List<mLevelStats>();
    private mLevelStats templevelStats;
    public Vector3 pos = new Vector3(0, -2.823f, 0);
    /// <summary>
    /// Height the brick parent is moved up each time a row is added.
    /// </summary>
    public float increamentInyPos;
    /// <summary>
    /// X of the launch point, used for new balls, firePos and the start of every aim line; it is
    /// replaced by _tempBallPosX when a round ends.
    /// </summary>
    public float ballXsPos;
    public float _tempBallPosX;
    public float ballSpeed;
    public int ballCount = 1;
    public int levelId = 1;
    private float delayTime;
    public bool ballFreez = false;
    /// <summary>
    /// Becomes true 0.1 s after the last ball of a volley is launched; Update advances the level
    /// only while this is true and no ball is found.
    /// </summary>
    public bool isLoadNextLevel = false;
    public GameObject blastingPartical;
    /// <summary>
    /// Refreshed every frame from the "ball" tag; Update sets it to null after advancing a level so
    /// touch input is skipped for the rest of that frame.
    /// </summary>
    private GameObject[] ballsInFlight;
    public GameObject[] trianglesObject;

    /// <summary>
    /// Only the first SpawnBricks call moves the parent itself; later rows rely on ChangePos for
    /// that shift.
    /// </summary>
    private bool gameStartedOnce = true;
    public bool flagOnce = true;

    public Text currentLevelNumber;
    public GameObject ballPreFab;
    public SpriteRenderer _ballPreFab;
    public GameObject[] ballsList;
    public GameObject blasing;
    public Sprite[] _ballsList;
    public GameObject characterImage;
    public Animator characterAnimation;
    public Camera camera;
    public LineRenderer[] line;
    public GUIText level;
    public TextMesh ballCountLabel;
    public BoxCollider2D col;
    GameObject slotPrefab;
    public GameObject _gameState;
    public GameObject _gs;
    public Text top;
    public List<GameObject> threeWayTempList = new List<GameObject>();
    public AudioSource audioSource;

    /// <summary>
    /// Set in Awake; if several instances exist, the last to wake is the one other code reaches.
    /// </summary>
    public static GameManager instance = null;

    Color lineColor;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start () {
        // Bricks and power-ups are parented to this spawned object, so moving it moves the whole
        // board.
        _gs = Instantiate(_gameState, Vector3.zero, Quaternion.identity) as GameObject;
        parentOfAllBrick = _gs.transform;
        parentOfAllBrick.name = "SpritesCell";
        
        // Entry levelNum serves level levelNum + 1; the first constructor argument is 4 up to
        // index 19, 5 for indices 20–29 and 6 from there on.
        for (int levelNum = 0; levelNum < 10000; levelNum++)
        {
            if (levelNum < 10)
            {
                templevelStats = new mLevelStats(4, 6, 20f);
                levelStats.Add(templevelStats);
            }
            else if (levelNum < 20)
            {
                templevelStats = new mLevelStats(4, 6, 20f);
                levelStats.Add(templevelStats);
            }
            else if (levelNum < 30)
            {
                templevelStats = new mLevelStats(5, 6, 20f);
                levelStats.Add(templevelStats);
            }
            else
            {
                templevelStats = new mLevelStats(6, 6, 20f);
                levelStats.Add(templevelStats);
            }
        }
        templevelStats = null;

        for(int i = 0; i < 4; i++)
        {
            // Needs trianglesObject to hold at least four slots; SelectedTriangle later picks
            // among these four.
            trianglesObject[i] = Resources.Load("BrickTriangle" + i) as GameObject;
        }

        for(int i = 0; i < spawnTransform.Length; i++)
        {
            spawningPointsPosition[i] = spawnTransform[i].position;
        }
        // A saved levelCount below 2 is treated as a fresh game and the first row is generated for
        // the current levelId; otherwise the saved board is rebuilt.
        if (DataManager.instance.levelCount < 2)
        {
            ChooseSpawnPoints();
        }
        else
        {
            // The parent is placed before children are added, because saved brick positions are
            // local to it.
            _gs.transform.position = DataManager.instance.parentBrickPosition;
            // Entry i of posOfBricks, healthOfBricks and brickType describes one brick, so the
            // three lists must be the same length; LoadBrick maps ids 1–7 and gives null for
            // anything else.
            for (int i = 0; i < DataManager.instance.posOfBricks.Count; i++)
            {
                GameObject tempGO = Instantiate(LoadBrick(DataManager.instance.brickType[i]));
                tempGO.GetComponent<Brick>().isForceChanged = true;

                tempGO.transform.SetParent(_gs.transform);
                tempGO.transform.localPosition = DataManager.instance.posOfBricks[i];
                tempGO.GetComponent<Brick>().Health = DataManager.instance.healthOfBricks[i];
                tempGO.GetComponent<Brick>().brickType = DataManager.instance.brickType[i];
            }
            // Power-ups pair posOfPowerUp[i] with powerUpType[i] in the same way, using ids 1–5 of
            // LoadPowerUp.
            for(int i = 0; i < DataManager.instance.posOfPowerUp.Count; i++)
            {
                GameObject tempGO = Instantiate(LoadPowerUp(DataManager.instance.powerUpType[i]));

                tempGO.transform.SetParent(_gs.transform);
                tempGO.transform.localPosition = DataManager.instance.posOfPowerUp[i];
                tempGO.GetComponent<PowerUp>().powerUpType = DataManager.instance.powerUpType[i];
            }
            ballCount = DataManager.instance.ballCount;
            levelId = DataManager.instance.levelCount;
            
        }
        // Initial aim from camPos2MousePos to the launch point at y -2.832, scaled to ballSpeed.
        Vector2 aim = new Vector2(camPos2MousePos.x, camPos2MousePos.y) - new Vector2(ballXsPos, -2.832f);
        ballVelocity = aim.normalized * ballSpeed;
        currentLevelNumber.text = levelId.ToString();
        // The "ballNumber" preference, 0 when unset, indexes both ballsList and _ballsList, so the
        // two arrays must line up.
        ballPreFab = ballsList[PlayerPrefs.GetInt("ballNumber")];
        _ballPreFab.sprite = _ballsList[PlayerPrefs.GetInt("ballNumber")];
        // Index 3 turns isThroughBall on and this method never turns it off; index 1 turns
        // isFireBall on and any other choice turns it off.
        if(ballPreFab == ballsList[3])
        {
            SingletonManager.instance.isThroughBall = true;
        }
        if (ballPreFab == ballsList[1])
        {
            SingletonManager.instance.isFireBall = true;
        }
        else
        {
            SingletonManager.instance.isFireBall = false;
        }
        // LoadNextLevel lowers line[1]'s alpha by 0.01 per level, so a game restored past level
        // 100 starts with that line hidden.
        if (levelId > 100)
        {
            Color tempLineColor = line[1].material.color;
            tempLineColor.a = 0;
            line[1].material.color = tempLineColor;
        }
    }

    public void OnApplicationQuit()
    {
        Debug.Log("App Quit");
        
        // Bricks are found by tag and power-ups by layer 11; both searches return only active
        // objects.
        GameObject[] bricks = GameObject.FindGameObjectsWithTag("Brick");
        GameObject[] allGOs = FindObjectsOfType<GameObject>();

        // The brick lists are replaced and posOfPowerUp is cleared, so each quit stores only the
        // current board.
        DataManager.instance.healthOfBricks = new List<int>();
        DataManager.instance.posOfBricks = new List<Vector3>();
        DataManager.instance.brickType = new List<int>();
        DataManager.instance.powerUpType = new List<int>();

        int tempPowerUpNumber = 0;
        DataManager.instance.posOfPowerUp.Clear();
        foreach (GameObject go in allGOs)
        {
            if (go.layer == 11)
            {
                // A power-up whose local position already appears is not stored again, neither its
                // type nor its position, so the two lists stay lined up by index.
                if (!DataManager.instance.posOfPowerUp.Contains(go.transform.localPosition))
                {
                    // Inserting at a counter that grows by one appends, keeping type and position
                    // at the same index.
                    DataManager.instance.powerUpType.Insert(tempPowerUpNumber, go.GetComponent<PowerUp>().powerUpType);
                    DataManager.instance.posOfPowerUp.Insert(tempPowerUpNumber, go.transform.localPosition);
                    tempPowerUpNumber++;
                }
            }
                
        }
        int tempBrickNumber = 0;
        foreach (GameObject brickGO in bricks)
        {
            DataManager.instance.healthOfBricks.Insert(tempBrickNumber, brickGO.GetComponent<Brick>().Health);
            DataManager.instance.posOfBricks.Insert(tempBrickNumber, brickGO.transform.localPosition);
            DataManager.instance.brickType.Insert(tempBrickNumber, brickGO.GetComponent<Brick>().brickType);
            tempBrickNumber++;
        }
        
        // The parent's world position is saved so that the stored local positions can be placed
        // back under it in Start.
        DataManager.instance.parentBrickPosition = instance._gs.transform.position;
        DataManager.instance.ballCount = ballCount;
        DataManager.instance.levelCount = levelId;
        DataManager.instance.SaveGameState();
    }


    // Update is called once per frame  
    void Update () {
        delayTime += Time.deltaTime;
        top.text = PlayerPrefs.GetInt("maxLevel").ToString();
        ballsInFlight = GameObject.FindGameObjectsWithTag("ball");
        // A round ends when no ball is found and the volley has finished launching; both are
        // needed, because between launches the flag is still false.
        if (ballsInFlight!=null && ballsInFlight.Length == 0 && isLoadNextLevel == true )
        {
            if(threeWayTempList.Count>0)
            {
                foreach(GameObject item in threeWayTempList)
                {
                    Destroy(item);
                }
            }
            // Moves the board up and spawns the next row before the launch point is updated.
            ChangePos();
            isLoadNextLevel = false;
            ballXsPos = _tempBallPosX;
            firePos.position = new Vector3(ballXsPos, -2.95f,0);
            flagOnce = true;
            ballsInFlight = null;
        }

        // Aiming works only with exactly one touch and only when no ball was found this frame.
        if (Input.touchCount > 0 && Input.touchCount < 2 && ballsInFlight != null && ballsInFlight.Length == 0)
        {
            // Store touch event in a variable.  Get touch(0) assumes single finger touch.  
            Touch touch = Input.GetTouch(0);
            // Screen touch converted to world space with z 0.
            camPos2MousePos = this.camera.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y , 0));
            // The aim is the touch mirrored through the origin with x scaled by 5, measured from
            // the launch point. Example: touch at world (0.2, -3.5) with ballXsPos 0 gives target
            // (-1.0, 3.5) and aim (-1.0, 6.332), so pulling down aims up.
            Vector2 aim = new Vector2(-camPos2MousePos.x * 5, -camPos2MousePos.y) - new Vector2(ballXsPos, -2.832f);
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    if(!isLoadNextLevel)
                    {
                        // Lines appear only when the touch starts inside col; their end is the
                        // mirrored point and their start is reset at the bottom of Update.
                        if (col.OverlapPoint(camPos2MousePos))
                        {
                            for (int i = 0; i < line.Length; i++)
                            {
                                line[i].gameObject.SetActive(true);
                                line[i].SetPosition(1, new Vector3(-camPos2MousePos.x * 5, -camPos2MousePos.y, 0));
                            }
                        }
                    }
                   
                break;

                case TouchPhase.Moved:
                    // While dragging, lines stay visible only inside col, with no UI flag active
                    // and an aim at least 0.5 upward; otherwise they are hidden.
                    if (!isLoadNextLevel && col.OverlapPoint(camPos2MousePos) && !MainGameUIManager.instance.UIFlagActive() && aim.y > 0.5f)
                    {
                        for (int i = 0; i < line.Length; i++)
                        {
                            line[i].gameObject.SetActive(true);
                        }
                        for (int i = 0; i < line.Length; i++)
                        {
                            line[i].SetPosition(1, new Vector3(-camPos2MousePos.x * 5, -camPos2MousePos.y, 0));
                        }
                    }
                    else
                    {
                        for (int i = 0; i < line.Length; i++)
                        {
                            line[i].gameObject.SetActive(false);
                        }
                    }
                break;

                case TouchPhase.Ended:
                    // Release launches only under the same conditions used while dragging.
                    if (!isLoadNextLevel && col.OverlapPoint(camPos2MousePos) && !MainGameUIManager.instance.UIFlagActive() && aim.y > 0.5f)
                    {
                        if (col.OverlapPoint(camPos2MousePos) && !isLoadNextLevel)
                        {
                            ballFreez = false;
                            // The coroutine runs up to its first wait right away, so the first
                            // ball exists but stays inactive when ballVelocity is updated on the
                            // next line.
                            StartCoroutine(InstantiateBall());
                            ballVelocity = aim.normalized * ballSpeed;
                            for (int i = 0; i < line.Length; i++)
                            {
                                line[i].gameObject.SetActive(false);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < line.Length; i++)
                        {
                            line[i].gameObject.SetActive(false);
                        }
                    }
                    
                break;
            }
        }

        for (int i = 0; i < line.Length; i++)
        {
            // Every line starts at the launch point each frame, including after ballXsPos changes.
            line[i].SetPosition(0, new Vector3(ballXsPos, -2.823f, 0));
        }
        ballCountLabel.text = ballCount.ToString() + "x";
        MainGameUIManager.instance.highScore.text = PlayerPrefs.GetInt("maxLevel").ToString();
        MainGameUIManager.instance.currentSCore.text = levelId.ToString();

    }
    IEnumerator InstantiateBall()
    {
        ClearLog();
        if (!isLoadNextLevel)
        {
            // Both triggers are cleared before firing so a pending trigger from an earlier volley
            // does not play again.
            characterAnimation.ResetTrigger("back");
            characterAnimation.ResetTrigger("fire");
            characterAnimation.SetTrigger("fire");
            // Ball i is created inactive, shown after 0.04 s, so ball i appears 0.04·i s after the
            // start; with 10 balls the last appears at 0.4 s.
            for (int i = 1; i <= ballCount; i++)
            {
                GameObject tempBall = Instantiate(ballPreFab);
                tempBall.SetActive(false);
                tempBall.transform.localPosition = new Vector3(ballXsPos, -2.8f, 0);
                yield return new WaitForSeconds(0.04f);
                tempBall.SetActive(true);
                characterAnimation.SetTrigger("back");
            }
            // The 0.1 s delay is counted from the last launch, so in the 10-ball example
            // isLoadNextLevel turns true at 0.5 s.
            Invoke("ChangeFlagValue", 0.1f);
            flagOnce = true;
        }
    }
    void ChangeFlagValue()
    {
        isLoadNextLevel = true;
    }
    void ChooseSpawnPoints()
    {
        // Random.Range with integers excludes the upper bound, so any index of the array can be
        // picked.
        leftOutPoint = spawningPointsPosition[Random.Range(0, spawningPointsPosition.Length)];
        foreach (Vector3 x in spawningPointsPosition)
        {
            if (x != leftOutPoint)
            {
                // Appends to sixPointsSelected, which LoadNextLevel replaces with an empty list
                // before each new row.
                sixPointsSelected.Add(x);
            }
        }
        SpawingPointForBricksAccoringToCurrentLevel(levelId);
    }
    void SpawingPointForBricksAccoringToCurrentLevel(int currentLevelNum)
    {
        // Adding 1 makes the maximum reachable, so a range of 4 to 6 yields 4, 5 or 6;
        // currentLevelNum must lie between 1 and the number of entries in levelStats.
        totalNumberOfBoxesInRow = Random.Range(levelStats[currentLevelNum - 1].totalBoxMin, levelStats[currentLevelNum - 1].totalBoxMax + 1);
        // Draws until enough distinct candidates are taken, which needs the count to be no larger
        // than the number of distinct candidates; seven spawn points leave six.
        while (finalSpawingPoints.Count < totalNumberOfBoxesInRow)
        {
            Vector3 randPoint = sixPointsSelected[Random.Range(0, sixPointsSelected.Count)];
            if (!finalSpawingPoints.Contains(randPoint))
            {
                finalSpawingPoints.Add(randPoint);
            }
        }
        SpawnBricks();
        
    }
    void SpawnBricks()
    {
        bool isFirstTime = true;
        foreach (Vector3 x in finalSpawingPoints)
        {
            float randomNumberGenerator = Random.Range(0, 100f);
            slotPrefab = null;
            // The first point of every row always gets the plus1 power-up with type 2.
            if (isFirstTime)
            {
                slotPrefab = Resources.Load(Constants.plus1) as GameObject;
                slotPrefab.GetComponent<PowerUp>().powerUpType = 2;
                isFirstTime = false;
                randomNumberGenerator = 90f;
            }
            else if(randomNumberGenerator <= 10)
            {
                slotPrefab = SelectedTriangle(trianglesObject);
            }
            else if (randomNumberGenerator > 20 && randomNumberGenerator <= 85)
            {
                slotPrefab = Resources.Load(Constants.basicBrick) as GameObject;
            }
            else
            {   
                slotPrefab = SelectedPowerUp();
            }
            GameObject spawned = Instantiate(slotPrefab);
            // Placed in world space first, then parented, so it keeps its spawn position relative
            // to the parent's current position.
            spawned.transform.position = x;
            spawned.transform.parent = parentOfAllBrick;
            
        }
        
        // The first row targets a point increamentInyPos higher with 0.75 passed to positionTo;
        // later rows are shifted by ChangePos.
        if(gameStartedOnce)
        {
            parentOfAllBrick.gameObject.transform.positionTo(0.75f, new Vector3(parentOfAllBrick.transform.position.x,
            parentOfAllBrick.transform.position.y + increamentInyPos, parentOfAllBrick.transform.position.z), false);
            gameStartedOnce = false;
        }
    }
    public void ClearLog()
    {
    }
    void ChangePos()
    {
        // The board shift is requested before LoadNextLevel adds the new row.
        parentOfAllBrick.gameObject.transform.positionTo(0.75f, new Vector3(parentOfAllBrick.transform.position.x,parentOfAllBrick.transform.position.y + increamentInyPos,parentOfAllBrick.transform.position.z),false);
        LoadNextLevel();
    }
    void LoadNextLevel()
    {
        levelId++;

        // Reset for the new level.
        SingletonManager.instance.ballstuckDelay = 0;
        lineColor = line[1].material.color;
        // Alpha of line[1] falls by 0.01 per level until it reaches 0; an alpha below 0 is set to
        // 0 on the next level. Example: 0.005 becomes -0.005, then 0.
        if (line[1].material.color.a < 0)
        {
            lineColor.a = 0f;
            line[1].material.color = lineColor;
        }
        else if(line[1].material.color.a != 0)
        {
            lineColor.a -= 0.01f;
            line[1].material.color = lineColor;
        }
        // Three-way and arrow power-ups that have been used once are removed when a level ends.
        GameObject[] threeWay = GameObject.FindGameObjectsWithTag("3way");
        foreach(GameObject item in threeWay)
        {
            if(item.GetComponent<PowerUp>().isUsedOnce == true)
            {
                Destroy(item);
            }
        }
        GameObject[] arrows = GameObject.FindGameObjectsWithTag("arrow");
        foreach(GameObject item in arrows)
        {
            if (item.GetComponent<PowerUp>().isUsedOnce == true)
            {
                Destroy(item);
            }
        }
        // Levels 5, 15, 25, 50, 100, 150, 175 and 250 unlock an achievement each time they are
        // reached, while the coin reward of 50, 75, 100, 200, 500, 600, 750 or 1000 is paid only
        // once, guarded by the matching "ach" preference.
        if (levelId == 5)
        {
            SingletonManager.instance.UnlockScoreAchievement("ACHIEVEMENT_ID_1");
            if(PlayerPrefs.GetInt("ach1")==0)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 50);
                PlayerPrefs.SetInt("ach1", 1);
            }
        }
        else if (levelId == 15)
        {
            SingletonManager.instance.UnlockScoreAchievement("ACHIEVEMENT_ID_2");
            if (PlayerPrefs.GetInt("ach2") == 0)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 75);
                PlayerPrefs.SetInt("ach2", 1);
            }
        }

        if (levelId == 25)
        {
            SingletonManager.instance.UnlockScoreAchievement("ACHIEVEMENT_ID_3");
            if (PlayerPrefs.GetInt("ach3") == 0)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 100);
                PlayerPrefs.SetInt("ach3", 1);
            }
        }
        if (levelId == 50)
        {
            SingletonManager.instance.UnlockScoreAchievement("ACHIEVEMENT_ID_4");
            if (PlayerPrefs.GetInt("ach4") == 0)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                PlayerPrefs.SetInt("ach4", 1);
            }
        }
        if (levelId == 100)
        {
            SingletonManager.instance.UnlockScoreAchievement("ACHIEVEMENT_ID_5");
            if (PlayerPrefs.GetInt("ach5") == 0)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 500);
                PlayerPrefs.SetInt("ach5", 1);
            }
        }
        if(levelId == 150)
        {
            SingletonManager.instance.UnlockScoreAchievement("ACHIEVEMENT_ID_6");
            if (PlayerPrefs.GetInt("ach6") == 0)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 600);
                PlayerPrefs.SetInt("ach6", 1);
            }
        }
        if(levelId == 175)
        {
            SingletonManager.instance.UnlockScoreAchievement("ACHIEVEMENT_ID_7");
            if (PlayerPrefs.GetInt("ach7") == 0)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 750);
                PlayerPrefs.SetInt("ach7", 1);
            }
        }
        if(levelId == 250)
        {
            SingletonManager.instance.UnlockScoreAchievement("ACHIEVEMENT_ID_8");
            if (PlayerPrefs.GetInt("ach8") == 0)
            {
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 1000);
                PlayerPrefs.SetInt("ach8", 1);
            }
        }

        currentLevelNumber.text = levelId.ToString();
        // The best level reached is kept in "maxLevel", which Update shows as the high score.
        if(levelId > PlayerPrefs.GetInt("maxLevel"))
        {
            PlayerPrefs.SetInt("maxLevel", levelId);
        }
        // Fresh lists let ChooseSpawnPoints start from empty candidate and target lists.
        sixPointsSelected.Clear();
        finalSpawingPoints.Clear();
        sixPointsSelected = null;
        finalSpawingPoints = null;
        sixPointsSelected = new List<Vector3>();
        finalSpawingPoints = new List<Vector3>();
        ChooseSpawnPoints();
        
    }
    GameObject SelectBrickType()
    {
        float tempPowerupProbablity = levelStats[levelId - 1].powerUpProbablity;
        return null;
    }
    public GameObject SelectedTriangle(GameObject[] triangles)
    {
        // Each of the four entries is equally likely; values 0–3 cover every case, so the default
        // branch is not reached.
        int tempNum = Random.Range(0, 4);
        switch (tempNum)
        {
            case 0:
                return triangles[0];
            case 1:
                return triangles[1];
            case 2:
                return triangles[2];
            case 3:
                return triangles[3];
            default:
                return null;
        }
    }
    public GameObject SelectedPowerUp()
    {
        // Six equally likely outcomes: dollar, the two arrows and the three-way set a power-up
        // type id, while circle and octagon set a brick type id.
        int tempNum = Random.Range(0, 6);
        switch (tempNum)
        {
            case 0:
                GameObject dollar = Resources.Load(Constants.dollar) as GameObject;
                dollar.GetComponent<PowerUp>().powerUpType = 1;
                return dollar;
            case 1:
                GameObject arrowUpDown = Resources.Load(Constants.arrowUpDown) as GameObject;
                arrowUpDown.GetComponent<PowerUp>().powerUpType = 5;
                return arrowUpDown;
            case 2:
                GameObject arrowLeftRight = Resources.Load(Constants.arrowLeftRight) as GameObject;
                arrowLeftRight.GetComponent<PowerUp>().powerUpType = 4;
                return arrowLeftRight;
            case 3:
                GameObject circle = Resources.Load(Constants.circle) as GameObject;
                circle.GetComponent<Brick>().brickType = 2;
                return circle;
            case 4:
                GameObject octagon = Resources.Load(Constants.octagon) as GameObject;
                octagon.GetComponent<Brick>().brickType = 3;
                return octagon;
            case 5:
                GameObject threeWay = Resources.Load(Constants._3way) as GameObject;
                threeWay.GetComponent<PowerUp>().powerUpType = 3;
                return threeWay;
            default:
                return null;
        }
    }
    /// <summary>
    /// Maps saved brick ids back to prefabs: 1 basic, 2 circle, 3 octagon and 4–7 the four
    /// triangles; other ids give null.
    /// </summary>
    public GameObject LoadBrick(int typeId)
    {
        switch(typeId)
        {
            case 1:
                return Resources.Load(Constants.basicBrick) as GameObject;
            case 2:
                return Resources.Load(Constants.circle) as GameObject;
            case 3:
                return Resources.Load(Constants.octagon) as GameObject;
            case 4:
                return Resources.Load(Constants.brickTriangle0) as GameObject;
            case 5:
                return Resources.Load(Constants.brickTriangle1) as GameObject;
            case 6:
                return Resources.Load(Constants.brickTriangle2) as GameObject;
            case 7:
                return Resources.Load(Constants.brickTriangle3) as GameObject;
            default:
                return null;
        }
    }

    /// <summary>
    /// Maps saved power-up ids back to prefabs, matching the ids set in SpawnBricks and
    /// SelectedPowerUp; other ids give null.
    /// </summary>
    public GameObject LoadPowerUp(int typeId)
    {
        switch(typeId)
        {
            case 1:
                return Resources.Load(Constants.dollar) as GameObject;
            case 2:
                return Resources.Load(Constants.plus1) as GameObject;
            case 3:
                return Resources.Load(Constants._3way) as GameObject;
            case 4:
                return Resources.Load(Constants.arrowLeftRight) as GameObject;
            case 5:
                return Resources.Load(Constants.arrowUpDown) as GameObject;
            default:
                return null;
        }
    }
}
