/*
 * Declares a Utility.Behaviour subclass whose Start method has an empty body.
 */
using System;
using UnityEngine;
using System.IO.Pipes;

using Object = UnityEngine.Object;

using Utility;
public class CustomPipeRequest : Utility.Behaviour
{
  private void Start()
  {
  }
}
