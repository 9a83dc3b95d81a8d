/*
 * Empty MonoBehaviour: attaching it adds no fields and no behaviour.
 */
using UnityEngine;

public class iAdController : MonoBehaviour 
{
}
