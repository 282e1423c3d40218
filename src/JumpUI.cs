/*
 * Makes the player jump from either the P key or a press on this button, but only when Barrier
 * ground lies under the player. Releasing either one clears the Jump flag. Neither path calls the
 * base handlers, so IsGo is left unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JumpUI : OperationManager
{
    private bool isGround;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            Ray2D Ray = new Ray2D(new Vector2(Player.position.x, Player.position.y+0.5f), Vector2.down);
            // The ray runs 1 unit down from 0.5 above the pivot, so ground up to 0.5 below the
            // pivot counts. The hit converts to true only when a collider was found.
            isGround = Physics2D.Raycast(Ray.origin, Ray.direction, 1, Barrier);
            if (isGround)
            {
                PlayerAnim.SetBool("Jump", true);
                // Only the vertical speed is replaced, with 5, and horizontal motion is kept.
                PlayerRig.velocity = new Vector2(PlayerRig.velocity.x, 5);
            }
        }
        if(Input.GetKeyUp(KeyCode.P))
        {
            PlayerAnim.SetBool("Jump", false);
        }
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        PlayerAnim.SetBool("Jump", false);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        Ray2D Ray = new Ray2D(new Vector2(Player.position.x, Player.position.y + 0.5f), Vector2.down);
        isGround = Physics2D.Raycast(Ray.origin, Ray.direction, 1, Barrier);
        if (isGround)
        {
            PlayerAnim.SetBool("Jump", true);
            PlayerRig.velocity = new Vector2(PlayerRig.velocity.x, 5);
        }
    }
}
