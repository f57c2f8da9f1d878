/*
 * Public hooks that switch a radius hitbox on, and later off together with this object.
 */
using UnityEngine;

public class WifflerEvents : MonoBehaviour
{
    [SerializeField]
    GameObject radiusHitbox;

    public void enableHitbox() {
        radiusHitbox.SetActive(true);
    }

    public void disableHitbox()
    {
        radiusHitbox.SetActive(false);
        gameObject.SetActive(false);
    }
}
