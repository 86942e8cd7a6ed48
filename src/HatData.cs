/*
 * Asset holding one hat's sprite, display name, description and number.
 */
using UnityEngine;

[CreateAssetMenu]
public class HatData : ScriptableObject
{
    public Sprite visual;
    public string name;
    public string description;
    public int number;
}
