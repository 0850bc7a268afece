/*
 * Runs a timed invulnerability phase. It tints the sprite red and turns off collisions between
 * physics layers 12 and 11 for immortalityTime seconds, then restores both. Start turns those
 * collisions back on.
 */
using System.Collections;
using UnityEngine;

public class PlayerImmortality : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    [SerializeField]
    public float immortalityTime = 5;


    public bool IsImmortal;

    void Start()
    {
        IsImmortal = false;
        Physics2D.IgnoreLayerCollision(12, 11, false);
    }

    public IEnumerator Immortality()
    {
        IsImmortal = true;
        spriteRenderer.color = Color.red;

        Physics2D.IgnoreLayerCollision(12, 11);
        yield return new WaitForSeconds(immortalityTime);

        IsImmortal = false;
        spriteRenderer.color = Color.white;
        Physics2D.IgnoreLayerCollision(12, 11, false);
        
    }

}
