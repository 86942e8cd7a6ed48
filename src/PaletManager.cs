using UnityEngine;

/// <summary>
/// Keeps whose turn it is, 1 or 2, and freezes time briefly when palets hit each other.
/// </summary>
public class PaletManager : MonoBehaviour
{
    #region PROPERTIES
    public static PaletManager Instance;

    [Tooltip("Real seconds that time stays frozen on an impact")]
    [SerializeField] private float freezeDuration = 0.1f;
    private int playerTurn = 1;
    private bool frozen;
    private float freezeEnd;
    #endregion

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        // Counted in real time, since scaled time stands still
        if (frozen && Time.unscaledTime >= freezeEnd)
        {
            frozen = false;
            Time.timeScale = 1;
        }
    }

    public int GetPlayerTurn()
    {
        return playerTurn;
    }

    // Called when the launched palet has come to rest
    public void NextTurn()
    {
        playerTurn = playerTurn == 1 ? 2 : 1;
    }

    public void FreezeFrame()
    {
        frozen = true;
        freezeEnd = Time.unscaledTime + freezeDuration;
        Time.timeScale = 0;
    }
}
