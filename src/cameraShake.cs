using UnityEngine;

public class cameraShake : MonoBehaviour
{
    //shakes the screen when a bomb goes off
    private Animator camAnim;

    private void Awake()
    {
        camAnim = GetComponent<Animator>();
    }

    public void CamShake()
    {
        camAnim.SetTrigger("shake");
    }
}
