/*
 * Runs a sliding text banner. HintShow sets the text and slides the object to local y 255, and the
 * Hide coroutine slides it back to 500 after 2.5 seconds. IsShow records whether the banner is
 * out.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Hint : MonoBehaviour {
    public static Hint Instance;
    private bool IsShow=false;
    void Start () {
        Instance = this;
	}
    public void HintShow(string Content)
    {
        // While the banner is out, only the text changes. The timer is not restarted, so the
        // banner still hides on the first call's schedule.
        if (IsShow == true)
        {
            this.GetComponent<Text>().text = Content;
        }
        else
        {
            IsShow = true;
            this.GetComponent<Text>().text = Content;
            this.transform.DOLocalMoveY(255,0.3f);
            StartCoroutine("Hide");
        }
    }
    IEnumerator Hide()
    {
        yield return new WaitForSeconds(2.5f);
        this.transform.DOLocalMoveY(500, 0.3f);
        IsShow = false;
    }
}
