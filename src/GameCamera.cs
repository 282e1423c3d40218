/*
 * Keeps the camera on the object tagged Player, two units above it, at a fixed z of -10.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{

    public Transform Player;
    private Vector3 Coordinate;

    private void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }
    /// <summary>
    /// LateUpdate runs after every Update, so the camera uses where the player ended up this frame.
    /// </summary>
    private void LateUpdate()
    {
        Coordinate = new Vector3(Player.position.x, Player.position.y + 2, -10);
        transform.position = Coordinate;
    }

}
