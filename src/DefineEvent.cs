/*
 * Declares an empty Unity MonoBehaviour named DefineEvent, with no fields or methods.
 */
using System.Runtime.CompilerServices;
using QF.Extensions;
using QF.GraphDesigner;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.Rendering;
using EventType = QFramework.EventType;

public class DefineEvent : UnityEngine.MonoBehaviour
{
    
   
}
