using UnityEngine;
public class deleteAnim : MonoBehaviour
{
    public float delay;
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).length + delay); //am bad at coding so this is the only sol i can think of unfortunatley it does work as inteded
    }
}
