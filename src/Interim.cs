/*
 * Drives a full-screen black overlay that fades between scenes. Fading out reveals the game and
 * passes the current player's transform, Animator and Rigidbody2D to the operation UI. Fading in
 * hides the combat UI and then has Example load a rewarded ad. Vive's IsGame, Player and
 * PlayerIndex are read only when the fade completes.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Interim : MonoBehaviour {
    public static Interim Instance;
    private GameObject CombatImgBg;
    private GameObject PeopleHint;
    private Vive vive;
    private Example example;
    /// <summary>
    /// GameObject.Find returns only active objects, so CombatImg and PeopleHint have to be looked
    /// up before they are deactivated here.
    /// </summary>
    void Awake () {
        Instance = this;
        CombatImgBg = GameObject.Find("CombatImg");
        CombatImgBg.SetActive(false);
        gameObject.SetActive(false);
        vive = GetComponentInParent<Vive>();
        example = GetComponentInParent<Example>();
        PeopleHint = GameObject.Find("PeopleHint");
        PeopleHint.SetActive(false);
    }
    public void InterimAnim(bool IsGame)
    {
        if (IsGame)
        {
            this.GetComponent<Image>().color = new Color(0, 0, 0, 1);
            this.gameObject.SetActive(true);
            this.GetComponent<Image>().DOColor(new Color(0, 0, 0, 0), 2.5f).OnComplete(() => {
                // When IsGame is 0, the intro PeopleHint dialog is shown. That dialog sets IsGame
                // to 1 when it is dismissed.
                if(vive.IsGame == 0)
                {
                    PeopleHint.SetActive(true);
                }
                CombatImgBg.SetActive(true);
                vive.operationUI.UpdateGame(vive.Player[vive.PlayerIndex].transform, vive.Player[vive.PlayerIndex].GetComponent<Animator>(), vive.Player[vive.PlayerIndex].GetComponent<Rigidbody2D>());
                this.gameObject.SetActive(false);
            });
        }
        else
        {
            CombatImgBg.SetActive(false);
            this.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            this.gameObject.SetActive(true);
            this.GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), 2.5f).OnComplete(() => {
                this.gameObject.SetActive(false);
                example.LoadRewardAD();
            });
        }
    }

}
