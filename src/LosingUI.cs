/*
 * Wires the two buttons of the losing panel. Both hide the panel by scaling it to zero and call
 * vive.GameOver(false). One then shows the main menu; the other runs the Interim transition and
 * loads the same level again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LosingUI : MonoBehaviour
{
    private Button LoadMain;
    private Button NextTime;
    private Vive vive;

    private void Start()
    {
        vive = transform.GetComponentInParent<Vive>();
        LoadMain = transform.Find("LoadMain").GetComponent<Button>();
        LoadMain.onClick.AddListener(()=>
        {
            transform.localScale = Vector3.zero;
            vive.GameOver(false);
            vive.MainBg.transform.localScale = Vector3.one;
        });
        NextTime = transform.Find("NextTime").GetComponent<Button>();
        NextTime.onClick.AddListener(() =>
        {
            Interim.Instance.InterimAnim(true);
            transform.localScale = Vector3.zero;
            vive.GameOver(false);
            // Passing the current LevelIndex restarts the level that was just lost.
            vive.GameLoading(vive.LevelIndex);
        });
    }

}
