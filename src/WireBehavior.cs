/*
 * Button that activates only after the player has touched the linked CapsuleHolder. Each capsule
 * touch is spent on one button, and each button counts once. CapsuleHolder hides its glass once
 * two buttons have been activated.
 */
using UnityEngine;

public class WireBehavior : MonoBehaviour
{
    [SerializeField] private CapsuleHolder capsule;
    private bool activated;
    public int btnNum;
    [SerializeField] private SpriteRenderer btn1;
    [SerializeField] private SpriteRenderer btn2;
    [SerializeField] private Sprite activatedBtn;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player" && capsule.touched == true && activated == false)
        {
            capsule.touched = false;
            capsule.btnActivated++;
            activated = true;

            // btnNum 1 updates btn1's sprite, and any other value updates btn2's.
            if (btnNum == 1) 
            {
                btn1.sprite = activatedBtn;
            }
            else 
            { 
                btn2.sprite = activatedBtn;
            }
        }
    }
}
