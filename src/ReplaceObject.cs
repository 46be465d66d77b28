using System;using System.Collections.Generic;
using UnityEngine;

public class ReplaceObject : MonoBehaviour
{
    public ReplaceObject()
    {
    }
    void Update()
    {
    }
}
