/*
 * Moves the player while this button is held and turns it to face y = -180 on each press.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LeftUI : OperationManager
{
    private void Update()
    {
        if (IsGo == true)
        {
            // The step is Speed per second, e.g. 2 × 0.02 s = 0.04 units in a 50 fps frame.
            Player.Translate(Player.TransformDirection(Vector3.left * Time.deltaTime * Speed));
        }
    }
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        Player.eulerAngles = new Vector2(0, -180);
        PlayerAnim.SetBool("Go", true);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        PlayerAnim.SetBool("Go", false);
    }
}
