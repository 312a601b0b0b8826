/*
 * Edits the player's settings. init copies the saved volumes, sensitivity and control mode into
 * the widgets. applyOption writes the sliders back and returns through the Menu, and cancelOption
 * returns without saving the sliders.
 */
using UnityEngine;

public class OptionPanel : BaseShopPanel
{
    public UISlider soundVolume, musicVolume, sensitivity;
    public UIButton touchToSteer;
    /// <summary>
    /// Element 0 marks tilt steering and element 1 marks touch steering; the handlers keep exactly
    /// one of them active.
    /// </summary>
    public UISprite[] selectedSprite;

    public void init()
    {
        soundVolume.value = ProfileManager.settings.sfxVolume;
        musicVolume.value = ProfileManager.settings.musicVolume;
        sensitivity.value = ProfileManager.settings.sensitivity;
        if (ProfileManager.settings.touchControl)
        {
            selectedSprite[1].gameObject.SetActive(true);
            selectedSprite[0].gameObject.SetActive(false);
        }
        else
        {
            selectedSprite[0].gameObject.SetActive(true);
            selectedSprite[1].gameObject.SetActive(false);
        }
    }

    public void applyOption()
    {
        menu.soundManager.playClick();
        ProfileManager.settings.sfxVolume.setValue(soundVolume.value);
        ProfileManager.settings.musicVolume.setValue(musicVolume.value);
        ProfileManager.settings.sensitivity.setValue(sensitivity.value);
        // Steering follows the tick shown: selectedSprite[1] marks touch.
        if (selectedSprite[1].gameObject.activeSelf)
        {
            ProfileManager.settings.touchControl.setValue(true);
        }
        else
        {
            ProfileManager.settings.touchControl.setValue(false);
        }

        menu.back();
    }

    public void cancelOption()
    {
        menu.soundManager.playClick();
        menu.back();
    }

    public void feedback()
    {
        menu.soundManager.playClick();
        showFeedBack();
    }

    /// <summary>
    /// The tilt and touch buttons save the control mode at once, so cancelOption does not undo a
    /// change made with them.
    /// </summary>
    public void chooseTilt()
    {
        ProfileManager.settings.touchControl.setValue(false);
        selectedSprite[0].gameObject.SetActive(true);
        selectedSprite[1].gameObject.SetActive(false);
    }
    public void chooseTouch()
    {
        ProfileManager.settings.touchControl.setValue(true);
        selectedSprite[1].gameObject.SetActive(true);
        selectedSprite[0].gameObject.SetActive(false);
    }
}
