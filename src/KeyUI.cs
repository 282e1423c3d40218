/*
 * Turns the Key button into the exit check. A click looks for an object named Carnet just above
 * the player. When one is found, the button is disabled and VictoryUI is shown two seconds later;
 * otherwise a hint is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class KeyUI : OperationManager
{
    private Button Key;
    private GameObject VictoryUI;
    private void Awake()
    {
        VictoryUI = GameObject.Find("VictoryUI");
        Key = GetComponent<Button>();
        Key.onClick.AddListener(() =>
       {
           Ray2D CarnetRay = new Ray2D(new Vector2(Player.position.x, Player.position.y + 0.5f), Vector2.up);
           RaycastHit2D CarnetHit = Physics2D.Raycast(CarnetRay.origin, CarnetRay.direction, 0.5f);
           if (CarnetHit.collider!=null)
           {
               if (CarnetHit.collider.gameObject.name == "Carnet")
               {
                   Interim.Instance.InterimAnim(false);
                   // Delay is found by its name as a string, so renaming the method stops the
                   // victory panel from appearing.
                   Invoke("Delay", 2f);
                   Key.interactable = false;
               }
               else
               Hint.Instance.HintShow("亲，此处不是出口哦~");
           }
           else
           Hint.Instance.HintShow("亲，此处不是出口哦~");
       });
    }

    public void Delay()
    {
        // The panel is shown by tweening its scale up to one over 0.05 s.
        VictoryUI.transform.DOScale(Vector3.one, 0.05f);
    }
}
