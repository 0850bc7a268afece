/*
 * Holds the player's experience total and the threshold for the next level, and pushes both to the
 * ExpBar found by name. Player performs the actual level-up once currentExp reaches toLevelUp.
 */
using UnityEngine;

public class LevelUping : MonoBehaviour
{
    public GameObject expBar;
    public int currentExp;
    public int toLevelUp = 50;
    public float timeToGone;
    public float timer = 1f;
    public ExpBallScript ExpBallScript;
    public ExpBar ExpBar;

    public bool expGaintrigger;
    public Player_Skills player_Skills;

    void Awake()
    {
        ExpBar = GameObject.Find("ExpBar").GetComponent<ExpBar>();
        
    }

    // Start is called before the first frame update
    void Start()
    {
        ExpBar = GameObject.Find("ExpBar").GetComponent<ExpBar>();
        
        currentExp = 0;
        ExpBar.SetMaxExp(toLevelUp);

        expGaintrigger = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Sent every frame so that the threshold increases Player applies show on the bar without
        // any extra call.
        ExpBar.SetMaxExp(toLevelUp);
        ExpBar.AddExponBar(currentExp);
        
    }
}
