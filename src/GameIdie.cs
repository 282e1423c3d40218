/*
 * A trigger entry from any collider calls NowDelay on the Canvas's Vive operation UI.
 */
using UnityEngine;

public class GameIdie : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        GameObject.Find("Canvas").GetComponent<Vive>().operationUI.NowDelay();
    }
}
