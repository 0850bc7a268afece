/*
 * Experience pickup. When the player touches it, it sets the gain flag on the player's LevelUping
 * and plays a sound. It then adds ExpFill to currentExp, sends the new total to the ExpBar, and
 * destroys itself.
 */
using UnityEngine;

public class ExpBallScript : MonoBehaviour
{
    public int ExpFill;
    public AudioClip coinSound;
    public LevelUping LevelUping;
    public ExpBar ExpBar;

    private void Awake()
    {
        LevelUping = GameObject.FindWithTag("Player").GetComponent<LevelUping>();
        ExpBar =  GameObject.Find("ExpBar").GetComponent<ExpBar>();
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Replaces the reference found in Awake with the LevelUping on the colliding object
            // itself.
            LevelUping = other.GetComponent<LevelUping>();
            LevelUping.expGaintrigger = true;
            AudioSource.PlayClipAtPoint(coinSound, transform.position);
            AddExp();
            Destroy(gameObject, 0.1f);
        }
    }

    public void AddExp()
    {
        LevelUping.expBar.SetActive(true);
        LevelUping.currentExp +=ExpFill;
        ExpBar.AddExponBar(LevelUping.currentExp);
    }

}
