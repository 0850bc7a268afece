/*
 * Hands the player's Player_Skills to the skill tree in Start, after every Awake has run, so the
 * tree's cached label exists when it first updates.
 */
using UnityEngine;

public class Testing : MonoBehaviour
{
    [SerializeField]
    public Player player;
    [SerializeField]
    public Skilltree_Script skilltree_Script;
    [SerializeField]
    public LevelUping levelUping;

    //Pass the player's skills to the skill tree
    private void Start()
    {
        skilltree_Script.SetPlayerSkills(player.GetPlayer_Skills());
    }

    //Pass a respawned player's skills to the skill tree
    private void Update()
    {
        if (player == null && GameObject.FindWithTag("Player"))
        {
            player = GameObject.FindWithTag("Player").GetComponent<Player>();
            skilltree_Script.SetPlayerSkills(player.GetPlayer_Skills());
        }
    }
}
