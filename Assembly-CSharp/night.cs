/// <summary>
/// Toggles a light on or off each time the H key is released; Main switches it off.
/// </summary>
[System.Serializable]
public class night : UnityEngine.MonoBehaviour
{
    public UnityEngine.Light fonarik;

    public virtual void Update()
    {
        // Key-up triggers once per release, so holding H does not make the light flicker.
        if (UnityEngine.Input.GetKeyUp("h"))
            if (!this.fonarik.enabled)
                this.fonarik.enabled = true;
            else
                this.fonarik.enabled = false;
    }

    public virtual void Main()
    {
        this.fonarik.enabled = false;
    }
}
