/*
 * Drives the race HUD and its menus through one UIState. P pauses during play, Space or Return
 * resumes, leaves the tutorial or moves on from the results, and R restarts. Pause and Resume
 * switch HUD pieces, the blur effect and Time.timeScale together. Pass fills the results panel,
 * stores a higher score and unlocks the next level when at least one star is earned. The results
 * appear in stages, each begun by a public SettleXShowUp call. Next and Home then load the
 * Transition scene toward the chosen destination.
 */
using UnityEngine;
using System.Collections;

public class GameUIManager : MonoBehaviour
{
	public enum UIState
	{
		Teach,
		Pause,
		InGame,
		Settlement,
		Countdown,
	}

    /// <summary>
    /// Update's keyboard handling acts only on the state stored here, so a method that opens a
    /// screen must set it.
    /// </summary>
    public UIState state = UIState.InGame;

    public GameObject pauseIcon;
    public GameObject pauseMenu;
    public GameObject passMenu;
    public GameObject passSubMenu;
    public GameObject speedProgress;
    public GameObject score;
    public GameObject timer;
    public GameObject gold;
    public GameObject teach;
    public GameObject[] starContents;

    public GameObject settlementTime;
    public GameObject settlementGold;
    public GameObject settlementScore;

    public SpriteText textPauseTimer;
    public SpriteText textTime;
    public SpriteText textTimeScore;
    public SpriteText textGoldNum;
    public SpriteText textGoldScore;
    public SpriteText textTotalScore;
    public SpriteText textCountdown;
    public UIStateToggleBtn audioToggle;

    private LevelManager ptrLevelManager;
    /// <summary>
    /// Set by UnLockLevel during Pass; it decides whether Next and Home advance the selected level.
    /// </summary>
    private bool canPlayNextLevel;

    private int timeScore;
    private int goldScore;
    private int totalScore;
    private int starNum = 0;

    private int goldCollectNum;

    void Start()
    {
        GameObject ptrGameObject = GameObject.Find("LevelManager");
        if (ptrGameObject != null)
            ptrLevelManager = ptrGameObject.GetComponent<LevelManager>();

        float orthographicSize = GameObject.Find("UICamera").GetComponent<Camera>().orthographicSize;
        float screenWidthToSize = orthographicSize * Screen.width / Screen.height;

        // Places HUD items from the UICamera's half-extents: gold and score at the top-left, the
        // timer centred, and the audio toggle and pause icon on the same top-right spot. They can
        // share it because Pause and Resume show only one of the two at a time.
        gold.transform.localPosition = new Vector3(-screenWidthToSize + 15, orthographicSize - 11, 100);
        score.transform.localPosition = new Vector3(-screenWidthToSize + 30, orthographicSize - 10, 90);
        timer.transform.localPosition = new Vector3(0, orthographicSize - 10, 90);
        audioToggle.transform.localPosition = new Vector3(screenWidthToSize - 15, orthographicSize - 11, 100);
        pauseIcon.transform.localPosition = new Vector3(screenWidthToSize - 15, orthographicSize - 11, 100);
    }

    /// <summary>
    /// Puts the HUD back in its play layout with every menu hidden, and stops any star reveal still
    /// running. State and Time.timeScale are left unchanged.
    /// </summary>
    public void Init()
    {
        pauseIcon.active = true;
        score.active = true;
        timer.active = true;
        gold.active = true;
        audioToggle.active = false;

        pauseMenu.SetActiveRecursively(false);
        passMenu.SetActiveRecursively(false);
        passSubMenu.SetActiveRecursively(false);
        speedProgress.SetActiveRecursively(true);
        teach.SetActiveRecursively(false);

        StopCoroutine("ShowNextStar");
    }

    void Pause()
    {
        state = UIState.Pause;

        pauseMenu.SetActiveRecursively(true);
        UIButton[] buttons = pauseMenu.GetComponentsInChildren<UIButton>();
        foreach (UIButton button in buttons)
            button.transform.localScale = new Vector3(1, 1, 1);

        // Copies the running time to the pause screen before the timer object is hidden.
        textPauseTimer.Text = timer.GetComponent<Timer>().GetTimeText();

        pauseIcon.transform.localScale = new Vector3(1, 1, 1);
        pauseIcon.active = false;
        score.active = false;
        timer.active = false;
        gold.active = false;
        audioToggle.gameObject.active = true;

        // The toggle shows On only at full volume; any other volume shows Off, matching
        // ToggleAudio's switch between 0 and 1.
        if (AudioListener.volume == 1)
            audioToggle.SetToggleState("On");
        else
            audioToggle.SetToggleState("Off");

        speedProgress.SetActiveRecursively(false);

        Camera.main.GetComponent<BlurEffect>().enabled = true;
        // A timeScale of 0 freezes scaled time, and Resume sets it back to 1.
        Time.timeScale = 0;
    }

    void Resume()
    {
        state = UIState.InGame;

        pauseIcon.active = true;
        score.active = true;
        timer.active = true;
        gold.active = true;
        audioToggle.gameObject.active = false;
        pauseMenu.SetActiveRecursively(false);
        speedProgress.SetActiveRecursively(true);

        Camera.main.GetComponent<BlurEffect>().enabled = false;
        Time.timeScale = 1;
    }

    public void Teach()
    {
        state = UIState.Teach;

        teach.SetActiveRecursively(true);

        // The pause button is disabled here; in the code shown, only EndCountdown sets it back to
        // normal.
        UIButton uiButton = pauseIcon.GetComponent<UIButton>();
        uiButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
    }

    void TeachResume()
    {
        state = UIState.InGame;

        teach.SetActiveRecursively(false);

        // The countdown coroutine comes from LevelManager but runs on this component, so disabling
        // this object would stop it.
        StartCoroutine(ptrLevelManager.Countdown());
    }

    void Retry()
    {
        starNum = 0;

        // A hidden pause icon means a menu is up (pause, results or failure). Resume then restores
        // the HUD, timeScale 1 and InGame before LevelManager retries.
        if (!pauseIcon.active)
            Resume();

        ptrLevelManager.Retry();
    }

    void Restart()
    {
        starNum = 0;

        if (!pauseIcon.active)
            Resume();

        ptrLevelManager.Restart();
    }

    void Next()
    {
        // Time.timeScale carries over into the next scene, so it is reset before leaving.
        Time.timeScale = 1;

        if (canPlayNextLevel)
        {
            int last = Controller.GetCurSelectedLevel();
            Controller.SetCurSelectedLevel(++last);

            // The scene index is the level number plus 2: moving from level 3 to 4 sends
            // Transition to scene 6.
            int destScene = Controller.GetCurSelectedLevel() + 2;
            Transition.SetNextScene(destScene);
            Application.LoadLevel("Transition");
        }
        else
        {
            UIPlusScript.enterLevel = true;
            UIPlusScript.enterTitle = false;
            Transition.SetNextScene("newMenuMain");
            Application.LoadLevel("Transition");
        }
    }

    void Home()
    {
        Time.timeScale = 1;
        
        // When the pass earned the unlock, the selected level advances as in Next before returning
        // to the menu.
        if (canPlayNextLevel)
        {
            int last = Controller.GetCurSelectedLevel();
            Controller.SetCurSelectedLevel(++last);            
        }

        UIPlusScript.enterLevel = false;
        UIPlusScript.enterTitle = true;
        Transition.SetNextScene("newMenuMain");
        Application.LoadLevel("Transition");
    }

    private void UnLockLevel()
    {
        int xStarLevel = 1;

        // At least one star unlocks the next level.
        if(starNum >= xStarLevel) //Unlock next level when meeting requirements
        {
            Controller.UnLockLevel();
            canPlayNextLevel = true;
        }
        else
        {
            canPlayNextLevel = false;
        }
    }

    public void Pass(int goldNum, int goldWeight, int timeReward, int timeWeight, string timeText)
    {
        state = UIState.Settlement;

        pauseIcon.active = false;
        score.active = false;
        timer.active = false;
        gold.active = false;
        speedProgress.SetActiveRecursively(false);
        pauseMenu.SetActiveRecursively(false);
        passMenu.SetActiveRecursively(true);
        UIButton[] buttons = passMenu.GetComponentsInChildren<UIButton>();
        foreach (UIButton button in buttons)
            button.transform.localScale = new Vector3(1, 1, 1);


        goldCollectNum = goldNum;
        // For example, timeReward 20 with timeWeight 10, and 5 gold with goldWeight 50, give 200 +
        // 250 = 450.
        timeScore = timeReward * timeWeight;
        goldScore = goldCollectNum * goldWeight;
        totalScore = timeScore + goldScore;

        int curLevel = Controller.GetCurSelectedLevel();
        // Controller gives the star count for this level and total. It drives both the unlock and
        // how many stars ShowNextStar reveals.
        starNum = Controller.GetLevelStar(curLevel, totalScore);

        settlementTime.SetActiveRecursively(true);
        settlementTime.animation.Play();

        textTime.Text = timeText;
        textTimeScore.Text = string.Empty + timeScore;

        // Only a new best total is stored.
        if (totalScore > Controller.GetLevelScore(curLevel))
            Controller.SetLevelScore(totalScore);

        UnLockLevel();
    }

    public void SettleTimeShowUp()
    {
        settlementGold.SetActiveRecursively(true);
        settlementGold.animation.Play();

        textGoldNum.Text = string.Empty + goldCollectNum;
        textGoldScore.Text = string.Empty + goldScore;
    }

    public void SettleGoldShowUp()
    {
        settlementScore.SetActiveRecursively(true);
        settlementScore.animation.Play();

        textTotalScore.Text = string.Empty + totalScore;
    }

    public void SettleScoreShowUp()
    {
        starContents[0].active = true;
        // Started by name so that Init's StopCoroutine by name can cancel it.
        StartCoroutine("ShowNextStar");
    }

    /// <summary>
    /// SettleScoreShowUp shows the first star itself. This shows the second after half a second if
    /// starNum is at least 2, and the third after another half second if it is at least 3. It waits
    /// in scaled time.
    /// </summary>
    IEnumerator ShowNextStar()
    {
        if (starNum > 1)
        {
            yield return new WaitForSeconds(0.5f);
            starContents[1].active = true;

            if (starNum > 2)
            {
                yield return new WaitForSeconds(0.5f);
                starContents[2].active = true;
            }
        }
    }

    public void Fail()
    {
        pauseIcon.active = false;
        score.active = false;
        timer.active = false;
        gold.active = false;
        pauseMenu.SetActiveRecursively(false);
        speedProgress.SetActiveRecursively(false);

        // Retry finds the pause icon hidden and so runs Resume, which shows the HUD again before
        // LevelManager retries.
        Retry();
    }

    IEnumerator FailToRetry()
    {
        // Waits two seconds of scaled time before retrying.
        yield return new WaitForSeconds(2.0f);

        Retry();
    }

    public void StartCountdown()
    {
        state = UIState.Countdown;
        UIButton uiButton = pauseIcon.GetComponent<UIButton>();
        uiButton.SetControlState(UIButton.CONTROL_STATE.DISABLED);
    }

    public void EndCountdown()
    {
        // Returns to play and re-enables the pause button disabled by Teach or StartCountdown.
        state = UIState.InGame;
        UIButton uiButton = pauseIcon.GetComponent<UIButton>();
        uiButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
    }

    void ToggleAudio()
    {
        // Any volume other than 1 counts as muted and is set back to full.
        if (AudioListener.volume == 1)
            AudioListener.volume = 0;
        else
            AudioListener.volume = 1;
    }

    public void SetGoldNum(string goldNum)
    {
        // The gold count is written to the score object's SpriteText.
        SpriteText text = score.GetComponent<SpriteText>();
        text.Text = goldNum;
    }

    public void SetCountdown(string countdown)
    {
        textCountdown.Text = countdown;
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.P))
        {
            if (state == UIState.InGame)
                Pause();
        }

        // The checks run one after another on the same key press. Resume and TeachResume both set
        // InGame, which matches none of the later checks, so one press acts once.
        if (Input.GetKeyUp(KeyCode.Space) || Input.GetKeyUp(KeyCode.Return))
        {
            if (state == UIState.Pause)
                Resume();

            if (state == UIState.Teach)
                TeachResume();

            if (state == UIState.Settlement)
                Next();
        }

        if (Input.GetKeyUp(KeyCode.R))
        {
            // R restarts during play or on the results screen, but not while paused or in the
            // tutorial.
            if (state == UIState.InGame || state == UIState.Settlement)
                Restart();
        }
    }
}
