using System;
using UnityEngine;

// Objects of the track that the game code names; the track itself is not part of these scripts.

public class Coin : MonoBehaviour
{
}

public class CarSceneryObjectManager : MonoBehaviour
{
}

public class PowerUpObject : MonoBehaviour
{
    public GameObject mesh;
}

[Serializable]
public class ProTextureAnimation
{
}
