/*
 * Base class for the on-screen control buttons. It receives pointer down and up events and keeps
 * IsGo true while the button is held. It also holds the player's Transform, Animator and
 * Rigidbody2D that the subclasses move and animate. On Start it looks up Vive on Canvas, the
 * Barrier layer mask and the OperationUI object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OperationManager : MonoBehaviour,IPointerUpHandler, IPointerDownHandler
{
    public Vive vive;
    public float Speed = 2f;
    protected bool IsGo;
    protected OperationUI operationUI;
    public Transform Player;
    public Animator PlayerAnim;
    public Rigidbody2D PlayerRig;
    protected LayerMask Barrier;

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        vive = GameObject.Find("Canvas").GetComponent<Vive>();
        // Used by JumpUI's ground ray, so only colliders on the Barrier layer count as ground.
        Barrier = LayerMask.GetMask("Barrier");
        operationUI = GameObject.Find("OperationUI").GetComponent<OperationUI>();
    }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        IsGo = true;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        IsGo = false;
    }

    /// <summary>
    /// Called for each loaded level to point the control at the new player objects.
    /// </summary>
    public void UpdateGame(Transform Player, Animator PlayerAnim, Rigidbody2D PlayerRig)
    {
        vive = GameObject.Find("Canvas").GetComponent<Vive>();
        this.Player = Player;
        this.PlayerAnim = PlayerAnim;
        this.PlayerRig = PlayerRig;
        // Clearing IsGo means a button held during the switch does not keep moving the new player.
        IsGo = false;
    }
}
