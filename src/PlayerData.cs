/*
 * Asset holding a player's name, score and chosen hat data.
 */
using UnityEngine;

[CreateAssetMenu]
public class PlayerData : ScriptableObject
{
    public string name;
    public int score;
    public HatData hatSelected;
}
