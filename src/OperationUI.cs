/*
 * Runs the in-level control panel. It finds the movement, jump, feed and key buttons, gives each
 * one the current player through UpdateGame, and sets the walking speed the movement buttons use.
 * It also counts the level timer down once per second while IsOperation is set. When the timer
 * reaches zero, NowDelay ends the level and shows LosingUI. Pause and resume buttons stop and
 * restart that countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OperationUI : MonoBehaviour
{
    private OperationManager operationManager;

    private FeedUI feedUI;

    private LeftUI leftUI;

    private RightUI rightUI;

    private JumpUI jumpUI;

    private Button SpeedUp;

    private Button Key;

    private Text Timer;

    public float MaxSpeed = 3.5f;

    public float MinSpeed = 2f;
    /// <summary>
    /// Seconds left in the level. It is set to 240 when a level starts and lowered one whole second
    /// at a time.
    /// </summary>
    public float TimerS;

    private float TimeD;

    public bool IsOperation;

    /// <summary>
    /// Holds IsOperation from the moment of pausing, so resuming can restore it.
    /// </summary>
    private bool WasOperation;

    private GameObject LosingUI;

    private Button StartGame;
    private Button NoGame;
    private GameObject GameShade;

    private void Start()
    {
        Init();
    }
    /// <summary>
    /// Also called from UpdateGame, so the pause and resume listeners are cleared before they are
    /// added again on each level load. SpeedUp also holds Vive's listener, so its own is added again.
    /// </summary>
    private void Init()
    {
        LosingUI = GameObject.Find("LosingUI");
        StartGame = transform.Find("StartGame").GetComponent<Button>();
        StartGame.onClick.RemoveAllListeners();
        // The listener reads GameShade and NoGame only when clicked, by which time the lines below
        // have assigned them.
        StartGame.onClick.AddListener(()=> 
        {
            GameShade.SetActive(true);
            NoGame.gameObject.SetActive(true);
            WasOperation = IsOperation;
            IsOperation = false;
        });
        NoGame = transform.Find("NoGame").GetComponent<Button>();
        NoGame.onClick.RemoveAllListeners();
        NoGame.onClick.AddListener(() =>
        {
            GameShade.SetActive(false);
            NoGame.gameObject.SetActive(false);
            IsOperation = WasOperation || IsOperation;
        });
        // Pausing stops the countdown by clearing IsOperation; resuming sets it again only if it was
        // running, or if the intro started it meanwhile, so a stopped or unstarted clock stays still.
        NoGame.gameObject.SetActive(false);
        GameShade = transform.Find("GameShade").gameObject;
        GameShade.SetActive(false);
        operationManager = GetComponent<OperationManager>();
        feedUI = transform.Find("Feed").GetComponent<FeedUI>();
        jumpUI = transform.Find("Jump").GetComponent<JumpUI>();
        leftUI = transform.Find("leftUI").GetComponent<LeftUI>();
        rightUI = transform.Find("RightUI").GetComponent<RightUI>();
        SpeedUp = transform.Find("SpeedUp").GetComponent<Button>();
        // A boost lasts 4 seconds; a new boost stops the earlier one's coroutine so it cannot restore
        // MinSpeed early.
        SpeedUp.onClick.AddListener(() =>
        {
            leftUI.Speed = MaxSpeed;
            rightUI.Speed = MaxSpeed;
            StopCoroutine("SpeedTimeOver");
            StartCoroutine("SpeedTimeOver");
        });
        Key = transform.Find("Key").GetComponent<Button>();
        Timer = transform.Find("TimerImg/Text").GetComponent<Text>();
    }

    private void Update()
    {
        if(IsOperation)
        {
            TimeD += Time.deltaTime;
            // Each tick resets TimeD to 0, so the fraction past one second is dropped. With 240 at
            // the start, the timer reaches 0 after at least 240 seconds of running play.
            if(TimeD >= 1)
            {
                TimerS--;
                Timer.text = TimerS.ToString();
                // TimerS only ever loses whole units from a whole number, so it hits exactly 0.
                if (TimerS == 0)
                {
                    NowDelay();
                }
                TimeD = 0;
            }
        }
        // The M key holds the boost for as long as it is down, independently of the SpeedUp
        // coroutine.
        if(Input.GetKeyDown(KeyCode.M))
        {
            leftUI.Speed = MaxSpeed;
            rightUI.Speed = MaxSpeed;
        }
        if (Input.GetKeyUp(KeyCode.M))
        {
            leftUI.Speed = MinSpeed;
            rightUI.Speed = MinSpeed;
        }
    }

    IEnumerator SpeedTimeOver()
    {
        yield return new WaitForSeconds(4);
        leftUI.Speed = MinSpeed;
        rightUI.Speed = MinSpeed;
    }

    public void NowDelay()
    {
        Interim.Instance.InterimAnim(false);
        // Clearing IsOperation stops the countdown, so NowDelay runs once per level.
        IsOperation = false;
        // InvokeDelay is called by name after 2 s, which leaves time for the Interim transition
        // before LosingUI appears.
        Invoke("InvokeDelay", 2f);
        Key.interactable = false;
        Timer.text = null;
    }

    public void InvokeDelay()
    {
        LosingUI.transform.DOScale(Vector3.one, 0.05f);
    }

    public void CanKey()
    {
        Key.interactable = true;
    }

    public void UpdateGame(Transform Player, Animator PlayerAnim, Rigidbody2D PlayerRig)
    {
        // Init runs again so the lookups and listeners are set up for every level load.
        Init();
        operationManager.UpdateGame(Player, PlayerAnim, PlayerRig);
        leftUI.UpdateGame(Player, PlayerAnim, PlayerRig);
        rightUI.UpdateGame(Player, PlayerAnim, PlayerRig);
        feedUI.UpdateGame(Player, PlayerAnim, PlayerRig);
        jumpUI.UpdateGame(Player, PlayerAnim, PlayerRig);
        Key.GetComponent<KeyUI>().UpdateGame(Player, PlayerAnim, PlayerRig);
        // The timer starts only when vive.IsGame is 1; in any other case PeopleLevel starts it
        // later.
        if (operationManager.vive.IsGame == 1)
        {
            TimerS = 240;
            IsOperation = true;
        }
    }

    public void PeopleLevel()
    {
        TimerS = 240;
        IsOperation = true;
    }
}
