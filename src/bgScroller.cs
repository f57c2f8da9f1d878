/*
 * Scrolls a RawImage texture by shifting its UV rect _x, _y units per second each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class bgScroller : MonoBehaviour
{
    [SerializeField] RawImage background;
    [SerializeField] float _x, _y;

    void Update()
    {
        background.uvRect = new Rect(background.uvRect.position + new Vector2(_x, _y) * Time.deltaTime, background.uvRect.size);

    }
}
