/*
 * Holds references to eleven GameObjects assigned in the Inspector; the class has no behaviour of
 * its own.
 */
using UnityEngine.UI;
using UnityEngine;

public class BonusRewards : MonoBehaviour
{
    public GameObject crateB;
    public GameObject closeSaveB;
    public GameObject linkB;
    public GameObject sadistB;
    public GameObject quickmanB;
    public GameObject pacifistB;
    public GameObject damagelessB;
    public GameObject easyB;
    public GameObject normalB;
    public GameObject hardB;
    public GameObject berzerkB;
}
