/*
 * Shows an intro dialog with typewriter text when Interim finds Vive's IsGame at 0. Vive's
 * LanguageIndex picks a block of three lines in ContentList. The Hint coroutine reveals the
 * current line one character at a time and then shows the continue button. NextHint either moves
 * to the next line or, after the block's third line, closes the dialog, calls PeopleLevel and sets
 * vive.IsGame to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PeopleHint : MonoBehaviour {
    private Text HintText;
    /// <summary>
    /// Holds nine lines, three per language, at indexes 0-2, 3-5 and 6-8.
    /// </summary>
    private string[] ContentList;
    /// <summary>
    /// Index of the current line. It starts at 0, 3 or 6 depending on the language.
    /// </summary>
    private int Present;
    private string Content;
    private int ContentIndex;
    private string Show;
    private Vive vive;
    private Button NextBtn;
    private Text NextBtnText;
	// Use this for initialization
	void Start () {
        vive = GetComponentInParent<Vive>();
        HintText = transform.Find("HintText").GetComponent<Text>();
        NextBtn = HintText.transform.Find("NextBtn").GetComponent<Button>();
        NextBtn.onClick.AddListener(NextHint);
        NextBtn.gameObject.SetActive(false);
        NextBtnText = NextBtn.transform.GetComponentInChildren<Text>();
        // A LanguageIndex other than 0, 1 or 2 leaves Present at 0 and the button caption
        // unchanged.
        if (vive.LanguageIndex == 0)
        {
            Present = 0;
            NextBtnText.text = "继续...";
        }
        else if (vive.LanguageIndex == 1)
        {
            Present = 3;
            NextBtnText.text = "Continue...";
        }
        else if(vive.LanguageIndex == 2)
        {
            Present = 6;
            NextBtnText.text = "続き...";
        }
        ContentList = new string[9] {"您好，小蓝虫，欢迎来到虫庄", "这里危机重重，您需要找到钥匙打开出口", "在有限的时间内走出去，不然就会被永远囚禁",
            "Hello, little Blue bug, welcome to The Insect farm","You need to find the key to open the exit","Have a limited time to get out, or you'll be locked up forever",
            "こんにちは、藍虫さん、虫荘へようこそ","ここは危機に瀕しており,鍵を見つけて出口を開ける必要がある","限られた時間内に出ていかなければ、永遠に囚われてしまう"};
        Content = ContentList[Present];
        StartCoroutine("Hint");
    }
    /// <summary>
    /// Each run waits 0.05 s, appends one character and starts a fresh copy of itself by name until
    /// the line is complete. A 20-character line therefore takes about one second.
    /// </summary>
    IEnumerator Hint()
    {
        yield return new WaitForSeconds(0.05f);
        Show += Content[ContentIndex];
        HintText.text = Show;
        ContentIndex++;
        if(ContentIndex == Content.Length)
        {
            NextBtn.gameObject.SetActive(true);
            yield break;
        }
        else
        {
            StartCoroutine("Hint");
        }
        
    }
    public void NextHint()
    {
        if(Present == 2)
        {
            this.gameObject.SetActive(false);
            vive.operationUI.PeopleLevel();
            vive.IsGame = 1;
            
            return;
        }else if(Present == 5)
        {
            this.gameObject.SetActive(false);
            vive.operationUI.PeopleLevel();
            vive.IsGame = 1;
            return;
        }else if(Present == 8)
        {
            this.gameObject.SetActive(false);
            vive.operationUI.PeopleLevel();
            vive.IsGame = 1;
            return;
        }
        NextBtn.gameObject.SetActive(false);
        Present++;
        ContentIndex = 0;
        Content = ContentList[Present];
        // Setting Show to null restarts the text, because appending a char to a null string gives
        // just that char.
        Show = null;
        StartCoroutine("Hint");
    }
}
