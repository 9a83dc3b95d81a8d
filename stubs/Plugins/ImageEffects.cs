// Stand-ins for the camera image effects (Unity's standard assets). Nothing is rendered here, so
// they are plain behaviours that the game switches on or off.
using UnityEngine;

public class DepthOfFieldScatter : MonoBehaviour
{
}

public class BloomAndLensFlares : MonoBehaviour
{
}
