/*
 * Fills the hat info panel with a hat's sprite, name and description, then shows it. A static
 * instance, set in Awake, lets the hats reach it without a direct reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class HatInfo : MonoBehaviour
{
    [SerializeField]
    private Image hatSprite;

    [SerializeField]
    private Text hatName;

    [SerializeField]
    private Text hatDescription;

    [SerializeField]
    private GameObject hatInfoPanel;

    public static HatInfo instance;

    private void Awake()
    {
        instance = this;
    }

    public void SelecteHat(HatData hatSelected)
    {
        hatSprite.sprite = hatSelected.visual;

        hatName.text = hatSelected.name;
        hatDescription.text = hatSelected.description;

        hatInfoPanel.SetActive(true);

    }
}
