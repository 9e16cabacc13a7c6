/*
 * Plays game sound effects from an inspector-assigned array of AudioSources. Each public method
 * plays the source at one fixed index, and does nothing while the shared Constant.mute flag is
 * set. The object survives scene loads, so one instance serves every scene. Index 10 is the only
 * looping sound: Gramophone starts it and DisableGramophone stops it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Methods reach sources by position, from 0 to 22, so the array needs at least 23 entries in
    /// that order. A method whose index is past the end throws IndexOutOfRangeException.
    /// </summary>
    public AudioSource[] SoundsArray;

    // Use this for initialization
    void Start()
    {
        // Keeps this GameObject and its AudioSources alive through scene changes, so scripts in
        // later scenes can still call these methods.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MainMenuWaterEffect()
    {
        // Mute is checked only when a sound is requested, so turning it on does not stop a sound
        // that is already playing.
        if (!Constant.mute)
        {
            SoundsArray[0].Play();
        }
    }

    public void Click()
    {
        if (!Constant.mute)
        {
            SoundsArray[1].Play();
        }
    }

    public void Rub()
    {
        if (!Constant.mute)
        {
            SoundsArray[2].Play();
        }
    }

    public void Brush()
    {
        if (!Constant.mute)
        {
            SoundsArray[3].Play();
        }
    }

    public void DressChange()
    {
        if (!Constant.mute)
        {
            SoundsArray[4].Play();
        }
    }

    public void Raser()
    {
        if (!Constant.mute)
        {
            SoundsArray[5].Play();
        }
    }

    public void Spray()
    {
        if (!Constant.mute)
        {
            SoundsArray[6].Play();
        }
    }
    public void Spoon()
    {
        if (!Constant.mute)
        {
            SoundsArray[7].Play();
        }
    }
    public void Dropfall()
    {
        if (!Constant.mute)
        {
            SoundsArray[8].Play();
        }
    }
    public void Globe()
    {
        if (!Constant.mute)
        {
            SoundsArray[9].Play();
        }
    }
    public void Gramophone()
    {
        if (!Constant.mute)
        {
            SoundsArray[10].Play();
            // Looping stays on until DisableGramophone clears it.
            SoundsArray[10].loop = true;
        }
    }
    public void DisableGramophone()
    {
        // While muted this does nothing, so a gramophone loop started before muting keeps playing
        // until this is called again with mute off.
        if (!Constant.mute)
        {
            SoundsArray[10].loop = false;
            SoundsArray[10].Stop();
        }
    }
    public void Stitch()
    {
        if (!Constant.mute)
        {
            SoundsArray[11].Play();
        }
    }
    public void Bandage()
    {
        if (!Constant.mute)
        {
            SoundsArray[12].Play();
        }
    }
    public void Cagein()
    {
        if (!Constant.mute)
        {
            SoundsArray[13].Play();
        }
    }

    public void LevelComplete()
    {
        if (!Constant.mute)
        {
            SoundsArray[14].Play();
        }
    }
    public void ToolIN()
    {
        if (!Constant.mute)
        {
            SoundsArray[15].Play();
        }
    }
    public void hintIN()
    {
        if (!Constant.mute)
        {
            SoundsArray[16].Play();
        }
    }
    public void hintOut()
    {
        if (!Constant.mute)
        {
            SoundsArray[17].Play();
        }
    }
    public void Tick()
    {
        if (!Constant.mute)
        {
            SoundsArray[18].Play();
        }
    }
    public void PrincessSmile()
    {
        if (!Constant.mute)
        {
            SoundsArray[19].Play();
        }
    }
    public void PrinceSmile()
    {
        if (!Constant.mute)
        {
            SoundsArray[20].Play();
        }
    }
    public void BabySmile()
    {
        if (!Constant.mute)
        {
            SoundsArray[21].Play();
        }
    }
    public void HorseSound()
    {
        if (!Constant.mute)
        {
            // Index 22 is the highest one used.
            SoundsArray[22].Play();
        }
    }
   
}
