using UnityEngine;

/// <summary>
/// Keeps whose turn it is, and freezes time briefly on impacts.
/// </summary>
public class PaletManager : MonoBehaviour
{
    #region PROPERTIES
    public static PaletManager Instance;

    [SerializeField] private float freezeDuration = 0.1f;
    private int playerTurn = 1;
    private float freezeEnd;
    #endregion

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        // Counted in real time, since scaled time stands still
        if (Time.timeScale == 0 && Time.unscaledTime >= freezeEnd)
            Time.timeScale = 1;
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
        freezeEnd = Time.unscaledTime + freezeDuration;
        Time.timeScale = 0;
    }
}
