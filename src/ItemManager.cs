using UnityEngine;
using UnityEngine.UI;
using TMPro;
/// <summary>
/// Plain flag holder. Pickups set these flags to true, and nothing in this class resets them.
/// </summary>
public class ItemManager : MonoBehaviour
{
    //This script holds the boolean's of each item called upon in each level, allowing the items
    //to be accessed in any scene in the game.
    public bool Redkey;
    public bool bluekey;
    public bool greenkey;
    public bool purplekey;
    public bool Secretkey;
    public bool normalKey;
    public bool MilleniumEye;
    public bool Plasma;
    public bool Lever;
    public bool Hammer;
    public bool orangeDisk;
    public bool tnt;
}
