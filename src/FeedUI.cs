/*
 * Handles the feed button: while it is held the player's Feed animation flag stays on, and each
 * press looks just above the player for a pickup. The item is chosen by its GameObject name. A key
 * sets vive.PickUpKey and enables the exit Key button through OperationUI.CanKey; a speed or
 * shield item is passed on to vive.controller.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FeedUI : OperationManager
{
    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        PlayerAnim.SetBool("Feed", true);
        Ray2D FeedRay = new Ray2D(new Vector2(Player.position.x, Player.position.y + 0.5f), Vector2.up);
        // The ray starts 0.5 above the player's pivot and reaches 0.5 further, so only a collider
        // 0.5 to 1.0 units above the pivot is found. With no layer mask, only the first collider
        // hit is tested by name.
        RaycastHit2D FeedHit = Physics2D.Raycast(FeedRay.origin, FeedRay.direction, 0.5f);
        if (FeedHit.collider!=null)
        {
            if (FeedHit.collider.gameObject.name == "GameKey")
            {
                // The item is destroyed 0.25 s after the press.
                Destroy(FeedHit.collider.gameObject, 0.25f);
                Hint.Instance.HintShow("恭喜您获取出口钥匙~");
                vive.PickUpKey = true;
                operationUI.CanKey();
            }
            if (FeedHit.collider.gameObject.name == "SpeedUp")
            {
                Destroy(FeedHit.collider.gameObject, 0.25f);
                Hint.Instance.HintShow("恭喜您获取火箭飞速~");
                vive.controller.SpeedBtn(vive.SpeedBtn, true, 0);
            }
            if (FeedHit.collider.gameObject.name == "Shield")
            {
                Destroy(FeedHit.collider.gameObject, 0.25f);
                Hint.Instance.HintShow("恭喜您获取防御护盾~");
                vive.controller.PhysicsBtn(vive.PhysicsBtns, true, 0);
            }
        }
    }
    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        PlayerAnim.SetBool("Feed", false);
    }
}
