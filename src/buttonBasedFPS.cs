/*
 * Declares a component whose only method is an empty Main, so it adds no behaviour to its object.
 */
using System;
using UnityEngine;

[Serializable]
public class buttonBasedFPS : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
