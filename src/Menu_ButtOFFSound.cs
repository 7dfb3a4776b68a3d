/*
 * Toggles Manager_Sound between on and off on a press then release, swaps the sprite to match and
 * saves through SaveLoad.SetFSave.
 */
using UnityEngine;

public class Menu_ButtOFFSound : MonoBehaviour
{
    public Sprite TextureOFF;
    public Sprite TextureON;
    public SpriteRenderer MySprite;

    private bool F_TouchMe;

    void Start()
    {
    }

    private void OnMouseDown()
    {
        F_TouchMe = true;
        Manager_Sound.play_Sound(14);
    }

    private void OnMouseUp()
    {
        if (F_TouchMe)
        {
            // The sprite is only changed here, so it shows the state left by the last tap.
            if(Manager_Sound.F_ONSounds)
            {
                Manager_Sound.F_Sound(false);
                MySprite.sprite = TextureOFF;
            }
            else
            {
                Manager_Sound.F_Sound(true);
                MySprite.sprite = TextureON;
            }
            SaveLoad.SetFSave();
        }
    }
}
