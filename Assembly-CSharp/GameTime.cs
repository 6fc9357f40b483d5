using UnityEngine;

/// <summary>The hour of the day, from the scene's starting hour, advancing with game time.</summary>
public class GameTime : MonoBehaviour
{
    public float timeInHours;

    void Update()
    {
        timeInHours = (timeInHours + Time.deltaTime / 3600f) % 24f;
    }
}
