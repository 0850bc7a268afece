using UnityEngine;

public class FreezeRotation : MonoBehaviour
{

    public Rigidbody2D rb;
    private float lockPos = 0;

    // Update is called once per frame
    void Update()
    {
        rb.transform.rotation = Quaternion.Euler(lockPos, lockPos, lockPos);
    }
}
