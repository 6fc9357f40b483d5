using UnityEngine;

/// <summary>The bus's wheels, as the scene lists them.</summary>
public class Axles : MonoBehaviour
{
    public Wheel[] allWheels;
}
