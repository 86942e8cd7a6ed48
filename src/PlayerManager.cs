using UnityEngine;

public class PlayerManager : MonoBehaviour
{

    public PlayerData player1;
    public PlayerData player2;

    // Start is called before the first frame update
    void Start()
    {
        // Resets the assets on scene start, since edits to ScriptableObject assets persist beyond
        // the scene.
        player1.name = "Player 1";
        player1.score = 0;
        player2.name = "Player 2";
        player2.score = 0;
    }
}
