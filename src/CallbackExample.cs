using UnityEngine;

public class CallbackExample : MonoBehaviour
{
    /// <summary>
    /// The volume arrives as text; float.Parse throws on non-numeric text. Needs an AudioSource on
    /// this object.
    /// </summary>
    void PlaySound(string volume)
    {
        Debug.Log("called back");

        //Set AudioSoure's volume to the one given in the argument, and play it
        GetComponent<AudioSource>().volume = float.Parse(volume);
        GetComponent<AudioSource>().Play();
    }

    // Changes the object color to yellow.
    void ChangeToYellow()
    {
        renderer.material.color = Color.yellow;
    }
}
