/*
 * Moves the player while this button is held and turns it to face y = 0 on each press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RightUI : OperationManager
{
    private void Update()
    {
        if(IsGo == true)
        {
            // The step is Speed per second, e.g. 3.5 × 0.02 s = 0.07 units in a 50 fps frame while
            // boosted.
            Player.Translate(Player.TransformDirection(Vector3.right * Time.deltaTime*Speed));
        }
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        Player.eulerAngles = new Vector2(0, 0);
        PlayerAnim.SetBool("Go", true);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        PlayerAnim.SetBool("Go", false);
    }
}
